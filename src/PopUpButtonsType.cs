/// <summary>
/// buttonType values of PopUpUI.SetPopUI: OK shows the OK button only.
/// </summary>
public static class PopUpButtonsType
{
    public const int OK = 1;
}

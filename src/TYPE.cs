/// <summary>
/// buttonType values of PopUpUI.SetPopUI: DIRECT_OK_ONLY shows the OK button only.
/// </summary>
public static class TYPE
{
    public const int DIRECT_OK_ONLY = 1;
}

/// <summary>
/// buttonType values of PopUpUI.SetPopUI: 1 shows OK only, 2 both buttons.
/// </summary>
public static class POP_UP_MODEL
{
    public const int HAVE_CHOOSE = 1;
    public const int HAVE_TWO_BUTTON = 2;
}

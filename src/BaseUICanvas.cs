/// <summary>
/// Holds the PopUpType buttonType values of PopUpUI.SetPopUI.
/// </summary>
public static class BaseUICanvas
{
    /// <summary>
    /// YES_NO shows both buttons (close and OK).
    /// </summary>
    public static class PopUpType
    {
        public const int YES_NO = 2;
    }
}

/// <summary>
/// Marks a page pushed over MainUI: MainUI stays shown under it, hides its home foreground and
/// shows the page's titleStr.
/// </summary>
public interface IPushPanel
{
}

/// <summary>
/// Marks a screen that UIManager puts on the Forward layer, over the others.
/// </summary>
public interface IForward
{
}

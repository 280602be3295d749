/// <summary>
/// Marks a screen that opens without the open animation.
/// </summary>
public interface ITransitionNone
{
}

/// <summary>
/// Marks a dialog: UIManager shows it over the shared mask and leaves the screen under it shown.
/// </summary>
public interface IModal
{
}

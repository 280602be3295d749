/// <summary>
/// Anything shown as a card in a package, list or tip: name, icon, id, count, stars and the new
/// badge.
/// </summary>
public interface IPackageData
{
    string GetName();
    string GetDesc();
    string GetIcon();
    int GetID();
    int GetNumber();
    int GetStar();
    bool IsNew();
}

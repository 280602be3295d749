/// <summary>
/// SceneMapInfoDataBase.refreshRule. No rule is named anywhere in the code.
/// </summary>
public enum GroupRefreshRule
{
}

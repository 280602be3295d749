/// <summary>
/// SceneInfoDataBase.winRule. No rule is named anywhere in the code.
/// </summary>
public enum WinRule
{
}

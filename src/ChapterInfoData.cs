/// <summary>
/// A chapter of the campaign. It is open once one of its normal stages is.
/// </summary>
public class ChapterInfoData : ChapterInfoDataBase
{
    public string GetIcon()
    {
        return icon;
    }

    /// <summary>
    /// The locked chapter's tab sprite: its icon's "_lock" variant.
    /// </summary>
    public string GetLockIcon()
    {
        return icon + "_lock";
    }

    public bool IsUnLock()
    {
        foreach (StageInfoData stage in StaticData.Instance.StageInfoDataDictionary.Values)
        {
            if (stage.chapterId == id && stage.GetStageType() == StageInfoType.NORMAL && stage.IsUnlock())
            {
                return true;
            }
        }
        return false;
    }
}

/// <summary>
/// A chapter of the campaign. It is open once one of its normal stages is.
/// </summary>
public class ChapterInfoData : ChapterInfoDataBase
{
    public string GetIcon()
    {
        return icon;
    }

    public string GetLockIcon()
    {
        throw new System.NotImplementedException();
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

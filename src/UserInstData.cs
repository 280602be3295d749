/// <summary>
/// Instance record that looks up its stage template by stageId in StaticData.
/// </summary>
public class UserInstData : UserInstDataBase
{
  public StageInfoData GetStageInfo()
  {
    return StaticData.Instance.StageInfoDataDictionary[this.stageId];
  }
}

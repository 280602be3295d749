
public partial class SigninInfoData : SigninInfoDataBase
{
    /// <summary>
    /// Sign-in reward row with extra display-state fields; the reward is built as a UserItemData on
    /// request.
    /// </summary>
    public SIGNAWARDITEMSTATE state;
    public bool last;
    public bool next;
    public int day;

    public UserItemData GetUserItemData()
    {
        return UserItemData.CreateFrom(itemType, itemId, itemNum);
    }
}

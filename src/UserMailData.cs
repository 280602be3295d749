/// <summary>
/// A mail. Its first item triple is the award; mails that give friendship points are the
/// friendship mails.
/// </summary>
public class UserMailData : UserMailDataBase
{
    public UserItemData getAward()
    {
        return UserItemData.CreateFrom(itemType, itemId, itemNum);
    }

    public bool isFriendShip()
    {
        return itemType == UserItemDataBase.CATEGORY_USER && itemId == UserItemDataBase.USER_FRIENDSHIP;
    }
}

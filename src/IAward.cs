/// <summary>
/// An award given as item type, item id and amount (the UserItemDataBase triple).
/// </summary>
public interface IAward
{
    int GetItemType();
    int GetItemId();
    int GetItemNum();
}

/// <summary>
/// State of a devil store slot, checked in this order by UserDevilStoreData.GetDevilItemStatus.
/// </summary>
public enum DevilItemStatus
{
    Got,
    Receiving,
    Cost,
    Free,
}

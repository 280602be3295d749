/// <summary>
/// Store tab, compared with GoodsInfoDataBase.category.
/// </summary>
public enum StoreType
{
    Hero = 1,
    Equip = 2,
    Gift = 3,
    Golden = 4,
    Mystery = 9,
    Diamond = 99,
}

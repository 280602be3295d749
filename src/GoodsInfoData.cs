/*
 * Shop goods record that holds a price, the purchase currency (buyType) and the item granted.
 * GetCost and GetItem turn a purchase count into UserItemData amounts: the cost is negative and
 * the item is positive, both scaled by the count. Static tables map the diamond store ids to
 * first-recharge amounts, and isFirstBuySend picks out three of those ids. The item getters expose
 * the granted item through IAward and IPackageData, and star is taken from a UserItemData built
 * for that item.
 */
using System.Collections.Generic;

public class GoodsInfoData : GoodsInfoDataBase, IAward, IPackageData
{
	public static readonly int VIP_TYPE = 10;
	public static readonly int CHARGE_TYPE = 99;
	public static readonly int EQUIP_TYPE = 2004;
    public static readonly int EQUIP_VIP_TYPE = 6;

	/// <summary>
	/// True only when regularPrice is above zero; zero or a negative value counts as not
	/// discounted.
	/// </summary>
	public bool discounted { get { return regularPrice > 0; } }
    /// <summary>
    /// The last entry is an empty string, so it names no image.
    /// </summary>
    public static readonly string[] BuyTypeImg = new[] { "GOD_sc_tubiao_4", "GOD_sc_tubiao_5_1", "GOD_sc_tubiao_7", "GOD_sc_tubiao_8", string.Empty };

    public enum GoodsStoreId
    {
        Diamond0 = 5001,
        Diamond1 = 5002,
        Diamond2 = 5003,
        Diamond3 = 5004,
        Diamond4 = 5005,
        Diamond5 = 5006,
        Diamond6 = 5007,
        
        SingleBuy = 1002,
        CombosBuy = 1003
    }

    public enum SaleType
    {
        Normal = 1,
        Limit = 2,
        LimitDaily = 3,
        RushBuy = 4,
        RushBuyDaily = 5,
        Adventure = 6,
        _Num
    }

    /// <summary>
    /// FirstRecharge and FirstGet share the same six keys; Diamond0 has no entry in either table.
    /// </summary>
    public static readonly Dictionary<int, int> FirstRecharge = new Dictionary<int, int>
	{
		{(int)GoodsStoreId.Diamond1, 60},
		{(int)GoodsStoreId.Diamond2, 300},
		{(int)GoodsStoreId.Diamond3, 980},
		{(int)GoodsStoreId.Diamond4, 1980},
		{(int)GoodsStoreId.Diamond5, 3280},
		{(int)GoodsStoreId.Diamond6, 6480},
	};
	public static readonly Dictionary<int, int> FirstGet = new Dictionary<int, int>
	{
		{(int)GoodsStoreId.Diamond1, 60},
		{(int)GoodsStoreId.Diamond2, 320},
		{(int)GoodsStoreId.Diamond3, 1096},
		{(int)GoodsStoreId.Diamond4, 2296},
		{(int)GoodsStoreId.Diamond5, 3896},
		{(int)GoodsStoreId.Diamond6, 7896},
	};
	/// <summary>
	/// Each key maps to itself.
	/// </summary>
	public static readonly Dictionary<int, int> FirstBuy = new Dictionary<int, int>
	{
		{(int)GoodsStoreId.SingleBuy, (int)GoodsStoreId.SingleBuy},
		{(int)GoodsStoreId.CombosBuy, (int)GoodsStoreId.CombosBuy}
	};

	/// <summary>
	/// True only for ids 5003, 5005 and 5007 (Diamond2, Diamond4, Diamond6).
	/// </summary>
	public bool isFirstBuySend()
	{
		return id == (int)GoodsStoreId.Diamond2 || id == (int)GoodsStoreId.Diamond4 || id == (int)GoodsStoreId.Diamond6;
	}

    /// <summary>
    /// Example: price 30 and buyNum 3 give itemNum -90 of currency buyType under the user category.
    /// </summary>
    public UserItemData GetCost(int buyNum = 1)
    {
        return new UserItemData
        {
            itemType = UserItemDataBase.CATEGORY_USER,
            itemId = buyType,
            itemNum = -price * buyNum
        };
    }

    /// <summary>
    /// Example: itemNum 5 and buyNum 2 give 10 of the granted item.
    /// </summary>
    public UserItemData GetItem(int buyNum = 1)
    {
        return new UserItemData
        {
            itemType = itemType,
            itemId = itemId,
            itemNum = itemNum * buyNum
        };
    }

    public int GetItemType()
    {
        return itemType;
    }

    public int GetItemId()
    {
        return itemId;
    }

    public int GetItemNum()
    {
        return itemNum;
    }

	public string GetName()
	{
		return name;
	}

	public string GetDesc()
	{
		return desc;
	}

	public string GetIcon()
	{
		return icon;
	}

	/// <summary>
	/// Builds a temporary UserItemData for one unit only to read that item's star.
	/// </summary>
	public int GetStar()
	{
		return GetItem().GetStar();
	}

    public int GetID()
    {
        return id;
    }

    public int GetNumber()
    {
        return itemNum;
    }

    public bool IsNew()
    {
        return false;
    }
}


/// <summary>
/// Equipment static-data record that serves its fields through the package-data getters and returns
/// fixed values for number, strength and the new flag. Its five stats are reached through the
/// indices 1 to 5 defined by Property. GetPropertyByIndex and GetPropertyNameByIndex map the same
/// index to a value and to a lowercase key. GetValidProperty uses slot to choose a major stat from
/// MAJOR_PROPERTY, then adds up to two other stats that are nonzero. GetPrice reads a cost table
/// keyed from the star level.
/// </summary>
public class EquipInfoData : EquipInfoDataBase, IPackageData
{
	/// <summary>
	/// The five properties under the numbers of Property.
	/// </summary>
	public enum SubProperty
	{
		AC = Property.AC,
		HP = Property.HP,
		AP = Property.AP,
		SP = Property.SP,
		SC = Property.SC,
	}

	/// <summary>
	/// Indexed by slot-1, so slot 1 gives AP and slot 5 gives HP; a slot outside 1..5 throws
	/// IndexOutOfRangeException in GetValidProperty.
	/// </summary>
	public static readonly int[] MAJOR_PROPERTY = new[]{ Property.AP, Property.SP, Property.SC, Property.AC, Property.HP };
	/// <summary>
	/// Matches the five indices, 1 to 5, declared in Property.
	/// </summary>
	public const int MAX_PROPERTY_NUMBER = 5;
	/// <summary>
	/// Equals the length of the array that GetValidProperty returns.
	/// </summary>
	public const int VALID_PROPERTY_NUMBER = 3;
	public UnityEngine.Texture iconTexture;

    public int GetNumber()
    {
        return 0;
    }

	public string GetName()
	{
		return name;
	}
	
	public string GetIcon()
	{
		return icon;
	}

	public int GetStar()
	{
		return star;
	}

	public string GetDesc()
	{
		return desc;
	}

	public int GetStrength()
	{
        return 0;
	}

    public int GetID()
    {
        return id;
    }

    /// <summary>
    /// Any index outside 1..5 yields -1.
    /// </summary>
    public float GetPropertyByIndex(int index)
    {
        switch (index)
        {
            case Property.AC: return ac;
            case Property.HP: return hp;
            case Property.AP: return ap;
            case Property.SP: return sp;
            case Property.SC: return sc;
            default: return -1;
        }
    }

    /// <summary>
    /// Uses the same indices as GetPropertyByIndex; an unknown index yields null.
    /// </summary>
    public string GetPropertyNameByIndex(int index)
    {
        switch (index)
        {
            case Property.AC: return "ac";
            case Property.HP: return "hp";
            case Property.AP: return "ap";
            case Property.SP: return "sp";
            case Property.SC: return "sc";
            default: return null;
        }
    }

    /// <summary>
    /// Position 0 always holds the major stat, and the other positions take nonzero stats in index
    /// order. Example: slot 2, ac 0, hp 50, ap 10, sp 20 gives a[0]=4; i=1 is skipped as zero, i=2
    /// sets a[1]=2, i=3 sets a[2]=3, then the loop breaks. If fewer than two other stats are
    /// nonzero, the unfilled positions stay 0, which no Property index uses.
    /// </summary>
    public int[] GetValidProperty()
    {
        int[] a = new int[3];
        a[0] = MAJOR_PROPERTY[slot-1];
        int index = 1;
        for (int i = 1; i < 6; i++)
        {
            if (GetPropertyByIndex(i) != 0 && i != MAJOR_PROPERTY[slot-1])
            {
                a[index] = i;
                index++;
            }
            if (index == 3)
                break;
        }
        return a;
    }

    public int GetValidPropertyNumber()
    {
        return VALID_PROPERTY_NUMBER;
    }

    public bool IsNew()
    {
        return false;
    }

    public int GetPrice()
    {
        // The key is star+10, so star 1 reads cost entry 11.
        return StaticData.Instance.CostInfoDataDictionary[star +11 -1].costNum;
    }
}


/// <summary>
/// Numeric stat indices shared by SubProperty, MAJOR_PROPERTY and the index switches in
/// EquipInfoData; they start at 1, so 0 never names a stat.
/// </summary>
public class Property
{
    public const int AC = 1;
    public const int HP = 2;
    public const int AP = 3;
    public const int SP = 4;
    public const int SC = 5;
}

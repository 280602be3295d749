
public partial class SpecialItemInfoData : SpecialItemInfoDataBase, IPackageData
{

	#region 扩展方法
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
	/// Special items have no star, number or new flag. These methods return fixed values.
	/// </summary>
	public int GetStar()
	{
		return 0;
	}

	public int GetID()
	{
		return id;
	}
	
	public int GetNumber()
	{
		return 0;
	}

	public bool IsNew()
	{
		return false;
	}
	#endregion
}

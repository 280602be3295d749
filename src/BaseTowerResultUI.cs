/// <summary>
/// Builds the tower result screen by loading its prefab under this transform. It then binds fields,
/// by path, to the main container, an item group of three item slots, two number labels, a title
/// label and a title texture. Each item slot has the same set of child widgets, so the lookups
/// repeat three times with only the ItemN segment changing. No values are filled in here; the
/// fields are public so other code can use them. The base initializer is called only once all
/// lookups are done.
/// </summary>
public class BaseTowerResultUI : UIBase
{
	public UnityEngine.Transform main;
	public UIGroup itemGroup;
	/// <summary>
	/// Widgets of the first slot have unsuffixed names, while the second and third slots use
	/// suffixes 1 and 2. Slot N therefore maps to suffix N-1; for example, Item3 fills frame2 and
	/// labelName2.
	/// </summary>
	public ItemRender item1;
	public UISprite frame;
	public UISprite collectionTag;
	public UILabel collectionTip;
	public UILabel numCount;
	public UILabel strengthenLevel;
	public UnityEngine.Transform star;
	public UILabel starCount;
	public UILabel labelName;
	public ItemRender item2;
	public UISprite frame1;
	public UISprite collectionTag1;
	public UILabel collectionTip1;
	public UILabel numCount1;
	public UILabel strengthenLevel1;
	public UnityEngine.Transform star1;
	public UILabel starCount1;
	public UILabel labelName1;
	public ItemRender item3;
	public UISprite frame2;
	public UISprite collectionTag2;
	public UILabel collectionTip2;
	public UILabel numCount2;
	public UILabel strengthenLevel2;
	public UnityEngine.Transform star2;
	public UILabel starCount2;
	public UILabel labelName2;
	/// <summary>
	/// These labels sit directly under main, outside the item group.
	/// </summary>
	public UILabel title1;
	public UILabel num1;
	public UILabel num2;
	public UITexture title;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		UnityEngine.Transform transform = this.transform;
		// Uses assetId when it is set, and otherwise the default tower result prefab path.
		UIBase.LoadUIPrefab((this.assetId == null) ? ("Prefabs/Gui/TowerResultUI") : this.assetId, transform, false);
		this.main = ObjectUtil.Find<UnityEngine.Transform>("main", transform);
		this.itemGroup = ObjectUtil.Find<UIGroup>("main/ItemGroup", transform);
		this.item1 = ObjectUtil.Find<ItemRender>("main/ItemGroup/Item1", transform);
		// Frame, NumCount, StrengthenLevel and Star live under ItemInfo, while CollectionTag and
		// CollectionTip sit one level deeper, in CollectionInfo.
		this.frame = ObjectUtil.Find<UISprite>("main/ItemGroup/Item1/ItemInfo/Frame", transform);
		this.collectionTag = ObjectUtil.Find<UISprite>("main/ItemGroup/Item1/ItemInfo/CollectionInfo/CollectionTag", transform);
		this.collectionTip = ObjectUtil.Find<UILabel>("main/ItemGroup/Item1/ItemInfo/CollectionInfo/CollectionTip", transform);
		this.numCount = ObjectUtil.Find<UILabel>("main/ItemGroup/Item1/ItemInfo/NumCount", transform);
		this.strengthenLevel = ObjectUtil.Find<UILabel>("main/ItemGroup/Item1/ItemInfo/StrengthenLevel", transform);
		this.star = ObjectUtil.Find<UnityEngine.Transform>("main/ItemGroup/Item1/ItemInfo/Star", transform);
		this.starCount = ObjectUtil.Find<UILabel>("main/ItemGroup/Item1/ItemInfo/Star/StarCount", transform);
		// labelName is a direct child of the item, a sibling of ItemInfo rather than inside it.
		this.labelName = ObjectUtil.Find<UILabel>("main/ItemGroup/Item1/labelName", transform);
		this.item2 = ObjectUtil.Find<ItemRender>("main/ItemGroup/Item2", transform);
		this.frame1 = ObjectUtil.Find<UISprite>("main/ItemGroup/Item2/ItemInfo/Frame", transform);
		this.collectionTag1 = ObjectUtil.Find<UISprite>("main/ItemGroup/Item2/ItemInfo/CollectionInfo/CollectionTag", transform);
		this.collectionTip1 = ObjectUtil.Find<UILabel>("main/ItemGroup/Item2/ItemInfo/CollectionInfo/CollectionTip", transform);
		this.numCount1 = ObjectUtil.Find<UILabel>("main/ItemGroup/Item2/ItemInfo/NumCount", transform);
		this.strengthenLevel1 = ObjectUtil.Find<UILabel>("main/ItemGroup/Item2/ItemInfo/StrengthenLevel", transform);
		this.star1 = ObjectUtil.Find<UnityEngine.Transform>("main/ItemGroup/Item2/ItemInfo/Star", transform);
		this.starCount1 = ObjectUtil.Find<UILabel>("main/ItemGroup/Item2/ItemInfo/Star/StarCount", transform);
		this.labelName1 = ObjectUtil.Find<UILabel>("main/ItemGroup/Item2/labelName", transform);
		this.item3 = ObjectUtil.Find<ItemRender>("main/ItemGroup/Item3", transform);
		this.frame2 = ObjectUtil.Find<UISprite>("main/ItemGroup/Item3/ItemInfo/Frame", transform);
		this.collectionTag2 = ObjectUtil.Find<UISprite>("main/ItemGroup/Item3/ItemInfo/CollectionInfo/CollectionTag", transform);
		this.collectionTip2 = ObjectUtil.Find<UILabel>("main/ItemGroup/Item3/ItemInfo/CollectionInfo/CollectionTip", transform);
		this.numCount2 = ObjectUtil.Find<UILabel>("main/ItemGroup/Item3/ItemInfo/NumCount", transform);
		this.strengthenLevel2 = ObjectUtil.Find<UILabel>("main/ItemGroup/Item3/ItemInfo/StrengthenLevel", transform);
		this.star2 = ObjectUtil.Find<UnityEngine.Transform>("main/ItemGroup/Item3/ItemInfo/Star", transform);
		this.starCount2 = ObjectUtil.Find<UILabel>("main/ItemGroup/Item3/ItemInfo/Star/StarCount", transform);
		this.labelName2 = ObjectUtil.Find<UILabel>("main/ItemGroup/Item3/labelName", transform);
		this.title1 = ObjectUtil.Find<UILabel>("main/Title1", transform);
		this.num1 = ObjectUtil.Find<UILabel>("main/Num1", transform);
		this.num2 = ObjectUtil.Find<UILabel>("main/Num2", transform);
		// title is looked up at the top level, not under main.
		this.title = ObjectUtil.Find<UITexture>("title", transform);
		// Called last so that every field is already bound when the base logic runs.
		base.Initialite(buttonType, tips);
	}
}

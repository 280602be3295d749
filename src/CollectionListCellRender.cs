using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One row of the collection list (CollectionListUI.ArrangeData): either a star header row, a
/// single HeroInfoData whose star is starCountBase + star index, shown as a star row, or up to
/// itemPerLine entries shown in item0 to item5.
/// </summary>
public class CollectionListCellRender : UITemplate
{
    public AwardStar stars;
    public CollectionListItemRender[] items;

    protected override void Initialite()
    {
        base.Initialite();
        stars = ObjectUtil.Find<AwardStar>("CollectionCell/Stars", transform);
        items = new CollectionListItemRender[CollectionListUI.itemPerLine];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = ObjectUtil.Find<CollectionListItemRender>("CollectionCell/item" + i, transform);
            items[i].cellRender = this;
        }
    }

    protected override void OnDataChange(object objData)
    {
        base.OnDataChange(objData);
        List<IPackageData> row = objData as List<IPackageData>;
        HeroInfoData header = row.Count == 1 ? row[0] as HeroInfoData : null;
        bool isHeader = header != null && header.star >= CollectionListUI.starCountBase;
        stars.gameObject.SetActive(isHeader);
        if (isHeader)
        {
            // Star index 0 is the one-star row.
            stars.SetLevelStarCount(header.star - CollectionListUI.starCountBase + 1);
        }
        for (int i = 0; i < items.Length; i++)
        {
            bool shown = !isHeader && i < row.Count;
            items[i].gameObject.SetActive(shown);
            if (shown)
            {
                items[i].data = row[i];
            }
        }
    }

    /// <summary>
    /// The shown entries of this row whose hero is in a hero group (HeroGroupInfoData) with the
    /// hero of item, item included.
    /// </summary>
    public List<CollectionListItemRender> GetRelatedItems(CollectionListItemRender item)
    {
        List<CollectionListItemRender> related = new List<CollectionListItemRender>();
        HeroInfoData hero = item.data as HeroInfoData;
        foreach (HeroGroupInfoData group in StaticData.Instance.HeroGroupInfoDataDictionary.Values)
        {
            if (!group.IsAMember(hero.id))
            {
                continue;
            }
            foreach (CollectionListItemRender other in items)
            {
                HeroInfoData otherHero = other.data as HeroInfoData;
                if (other.gameObject.activeSelf && otherHero != null && group.IsAMember(otherHero.id) && !related.Contains(other))
                {
                    related.Add(other);
                }
            }
        }
        return related;
    }
}


public partial class SkillAttackEffectInfoData : SkillAttackEffectInfoDataBase
{
    /// <summary>
    /// Turns the attack-effect row's raw ints into enums and resolved records. Hit type, hurt type
    /// and buff camp are casts. The buff, range, bullet range and repel ids are looked up only when
    /// positive, so zero or a negative id returns null.
    /// </summary>
    public BulletHitType GetBulletHitType() { return (BulletHitType)bulletHitType; }

    public HurtType GetHurtType() { return (HurtType)hurtType; }

    public BuffInfoData GetBuff() { return buffId > 0 ? StaticData.Instance.BuffInfoDataDictionary[buffId] : null; }

    public SkillRangeInfoData GetRange() { return rangeId > 0 ? StaticData.Instance.SkillRangeInfoDataDictionary[rangeId] : null; }

    public SkillRangeInfoData GetBulletRange() { return bulletRange > 0 ? StaticData.Instance.SkillRangeInfoDataDictionary[bulletRange] : null; }

    public SkillRepelInfoData GetRepel() { return repelId > 0 ? StaticData.Instance.SkillRepelInfoDataDictionary[repelId] : null; }

    public HurtCamp GetBuffCamp() { return (HurtCamp)buffTarget; }

}

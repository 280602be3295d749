public partial class SkillRepelInfoData : SkillRepelInfoDataBase
{
    /// <summary>
    /// Colour-tagged localized repel name for repelType, followed by the target suffix text.
    /// </summary>
    public override string ToString()
    {
        return "[ffff00]" + Localization.Get("attackRepel" + repelType) + "[-]" + Localization.Get("attackTarget4");
    }
}

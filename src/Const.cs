using UnityEngine;

/// <summary>
/// Game-wide constants. Index conventions of the arrays: HERO_JOB, HERO_JOBNAMES and SKILL_SLOTS
/// by job - 1 (HERO_JOB[3] stands for job 0), SKILL_TYPES by job itself, EQUIP_SLOTS and
/// EQUIP_SLOT_TAG by slot - 1, HERO_ELEMTNTS by element - 1, ELEM_COLORS by element,
/// AWARD_FRAME_NAMES and AWARD_GROUND_NAMES by star, ACHIEVE_TYPE by catalog - 1.
/// </summary>
public static class Const
{
    /// <summary>
    /// Stars run from 1 to TOP_STAR.
    /// </summary>
    public const int TOP_STAR = 6;
    /// <summary>
    /// Highest strengthen level below TOP_STAR, and at TOP_STAR.
    /// </summary>
    public const int TOP_STRLEVEL1 = 5;
    public const int TOP_STRLEVEL2 = 10;
    /// <summary>
    /// Hero stats grow by this share of the levelled base per strengthen level.
    /// </summary>
    public const float STR_INCREASE = 0.1f;
    /// <summary>
    /// Badge counts are shown up to this value.
    /// </summary>
    public const int MAX_TAG_VALUE = 99;
    /// <summary>
    /// Slots added by one bag expansion.
    /// </summary>
    public static readonly int BAG_EXPAND_NUMBER = BagInfoDataBase.BAG_ADD_NUM;
    /// <summary>
    /// Name shown on a result card before anything is chosen.
    /// </summary>
    public const string NAME_DEFAULT = "";

    // Sprite names.
    public static readonly string[] HERO_JOB = { "HERO_JOB_1", "HERO_JOB_2", "HERO_JOB_3", "HERO_JOB_0" };
    public static readonly string[] HERO_ELEMTNTS = { "HERO_ELEMTNTS_1", "HERO_ELEMTNTS_2", "HERO_ELEMTNTS_3", "HERO_ELEMTNTS_4", "HERO_ELEMTNTS_5" };
    public static readonly string[] EQUIP_SLOT_TAG = { "EQUIP_SLOT_TAG_1", "EQUIP_SLOT_TAG_2", "EQUIP_SLOT_TAG_3", "EQUIP_SLOT_TAG_4", "EQUIP_SLOT_TAG_5" };
    public static readonly string[] AWARD_FRAME_NAMES = { "AWARD_FRAME_0", "AWARD_FRAME_1", "AWARD_FRAME_2", "AWARD_FRAME_3", "AWARD_FRAME_4", "AWARD_FRAME_5", "AWARD_FRAME_6" };
    public static readonly string[] AWARD_GROUND_NAMES = { "AWARD_GROUND_0", "AWARD_GROUND_1", "AWARD_GROUND_2", "AWARD_GROUND_3", "AWARD_GROUND_4", "AWARD_GROUND_5", "AWARD_GROUND_6" };
    public static readonly string[] BTN_ICON = { "BTN_ICON_0" };
    public static readonly string[] ACHIEVE_TYPE = { "ACHIEVE_TYPE_1", "ACHIEVE_TYPE_2", "ACHIEVE_TYPE_3", "ACHIEVE_TYPE_4", "ACHIEVE_TYPE_5", "ACHIEVE_TYPE_6" };

    // Localisation keys.
    public static readonly string[] HERO_JOBNAMES = { "skillPackage_tank", "skillPackage_attack", "skillPackage_assist" };
    public static readonly string[] SKILL_SLOTS = { "skillPackage_tank", "skillPackage_attack", "skillPackage_assist" };
    public static readonly string[] SKILL_TYPES = { "skillPackage_general", "skillPackage_tank", "skillPackage_attack", "skillPackage_assist" };
    public static readonly string[] EQUIP_SLOTS = { "commonTips_equip1", "commonTips_equip2", "commonTips_equip3", "commonTips_equip4", "commonTips_equip5" };

    /// <summary>
    /// Link effect colour by element 0 to 5.
    /// </summary>
    public static readonly Color[] ELEM_COLORS = { Color.white, Color.white, Color.white, Color.white, Color.white, Color.white };

    /// <summary>
    /// Conditions of the AT_LIMIT achievements that name an item category: the level-cap
    /// achievements of heroes, equipment and skills.
    /// </summary>
    public enum AchieveCondition
    {
        AC_LIMIT_HERO_LEVEL = (int)AchieveSubType.HeroMaxLevel,
        AC_LIMIT_EQUIP_LEVEL = (int)AchieveSubType.EquipMaxLevel,
        AC_LIMIT_SKILL_LEVEL = (int)AchieveSubType.SkillMaxLevel,
    }
}

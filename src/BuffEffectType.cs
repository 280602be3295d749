/// <summary>
/// BuffEffectInfoDataBase.effect. The stat effects use the EFFECT_ codes of BuffEffectInfoDataBase
/// (AP 1, AC 3, SP 5, SC 7, HP 9); ConstEnum.BUFFEFFECTTYPE marks the stat range ADD_AP..ADD_HPMAX.
/// </summary>
public enum BuffEffectType
{
    ADD_AP = 1,
    ADD_AC = 3,
    ADD_SP = 5,
    ADD_SC = 7,
    ADD_HPMAX = 9,
    ADD_HP = 11,
    ADD_MISS = 12,
    ADD_HIT = 13,
    ADD_CRT = 14,
    ADD_RUNSPEED = 15,
    ADD_ATTACKSPEED = 16,
    ADD_BOSS_ALL = 17,
    DEC_HURT = 18,
    DEC_HP = 19,
    DEC_HP_DAMAGE = 20,
    DOT = 21,
    DOT_DAMAGE = 22,
    FEAR = 23,
    FREEZE = 24,
    REPEL = 25,
    SKILL = 26,
    SKILL_ATTACK = 27,
}

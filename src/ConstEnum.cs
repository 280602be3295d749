/// <summary>
/// Enum-typed constants. BUFFEFFECTTYPE marks the range of stat buff effects, AP to HP_PERCENT, in
/// the declared order of BuffEffectType (the type BuffEffectInfoData.GetEffectType returns).
/// </summary>
public static class ConstEnum
{
    public static class BUFFEFFECTTYPE
    {
        public const BuffEffectType AP = BuffEffectType.ADD_AP;
        public const BuffEffectType HP_PERCENT = BuffEffectType.ADD_HPMAX;
    }
}

/// <summary>
/// Kinds of fighter: player, monster, summon, TREA and GOLD.
/// </summary>
public enum HeroType
{
    PLAYER,
    MONSTER,
    SUMMON,
    TREA,
    GOLD,
}

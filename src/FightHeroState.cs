/// <summary>
/// What a hero does between skills: stands, or chases its target.
/// </summary>
public enum FightHeroState
{
    IDLE,
    MOVE_TO_TARGET,
}

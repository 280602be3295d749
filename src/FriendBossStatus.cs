/// <summary>
/// Three ends of a friend boss: dead with or without award, or run away.
/// </summary>
public enum FriendBossStatus
{
    DeadWithAward,
    DeadWithoutAward,
    RunAway,
}

/// <summary>
/// Kind of one skill record step.
/// </summary>
public enum SkillRecordType
{
    ANIMATE,
    EFFECT,
    BULLET,
    HURT,
    MOVETO,
    SPRINT,
    SHAKE,
    LOOKAT,
    MODEL,
    FINISH,
}

/// <summary>
/// Whom a skill record step refers to (the editor names them "Attackers" and "Defenders").
/// </summary>
public enum SkillRecordTarget
{
    Attackers,
    Attacker0,
    Defenders,
    Defender,
    LeadDefenders,
    Camera,
}

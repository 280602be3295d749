/// <summary>
/// Merges two skills. Unlike the hero and equipment merges, it checks ShowErrMessage first and
/// applies the change only when retmsg is empty: both source skills are deleted and the new skill
/// is kept in userSkill.
/// </summary>
public class RpcComposeskill : RpcComposeskillBase
{
    public UserSkillData userSkill;
    private int mskillId_1;
    private int mskillId_2;

    public RpcComposeskill(int skillId_1, int skillId_2) :
        base(skillId_1, skillId_2)
    {
        mskillId_1 = skillId_1;
        mskillId_2 = skillId_2;
    }

    public override void resultHandler()
    {
        base.resultHandler();
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        if (getInfoData != null && getInfoData.retmsg.Length == 0)
        {
            Profile.Instance.DeleteSkillById(mskillId_1);
            Profile.Instance.DeleteSkillById(mskillId_2);
            userSkill = Profile.Instance.addSkill(getInfoData.newSkill.skillId);
        }
    }
}

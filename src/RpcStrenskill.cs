/// <summary>
/// Strengthens a skill with the sources in mSkillId (ids joined by '_'). StrengthenUI reads sucNum and
/// applies the result to the profile source by source.
/// </summary>
public class RpcStrenskill : RpcStrenskillBase
{
    public RpcStrenskill(int skillId, string mSkillId) :
        base(skillId, mSkillId)
    {
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        base.resultHandler();
    }
}

/*
 * Fetches user.getAchievements without arguments. Unlike most requests here, it reads single from
 * ProtoBufHttp.Instance and sets no reconnect value. On reply it only adds newMailNumber into
 * Profile.Instance and leaves ret and retmsg unset, then calls the base handler.
 */
using UnityEngine;
public class RpcGetachievementsBase:RpcBase{

    public GetachievementsSendBase sendData;

    public GetachievementsReturnBase getInfoData;

    public RpcGetachievementsBase()
    {
        sendData=new GetachievementsSendBase();
        sendData.single=ProtoBufHttp.Instance.single;
        method="user.getAchievements";
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<GetachievementsReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // Only the mail count is merged here; the rest of getInfoData is left for other code to
        // read.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        base.HttpRequestSend();
    }
}

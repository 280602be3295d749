/*
 * Calls user.getBlood without arguments, taking single from ProtoBufHttp.Instance and setting no
 * reconnect value. The reply is decoded into getInfoData, and only newMailNumber is added into
 * Profile.Instance before the base handler runs.
 */
using UnityEngine;
public class RpcGetbloodBase:RpcBase{

    public GetbloodSendBase sendData;

    public GetbloodReturnBase getInfoData;

    public RpcGetbloodBase()
    {
        sendData=new GetbloodSendBase();
        sendData.single=ProtoBufHttp.Instance.single;
        method="user.getBlood";
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<GetbloodReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // ret and retmsg are not copied in this class before the base call.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        base.HttpRequestSend();
    }
}

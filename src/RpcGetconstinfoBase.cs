/*
 * Requests Index.getConstInfo with a send object whose fields are not set here. On reply it only
 * stores the decoded result in getInfoData, leaves Profile.Instance alone, and calls the base
 * handler.
 */
using UnityEngine;
public class RpcGetconstinfoBase:RpcBase{

    public GetconstinfoSendBase sendData;

    public GetconstinfoReturnBase getInfoData;

    public RpcGetconstinfoBase()
    {
        sendData=new GetconstinfoSendBase();
        method="Index.getConstInfo";
        postdata=serial(sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<GetconstinfoReturnBase>(bytes);

        base.HttpRequestSend();
    }
}

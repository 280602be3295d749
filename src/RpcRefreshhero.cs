using UnityEngine;

/// <summary>
/// Sends a hero refresh request with a type and a combo value; the error check runs before the base
/// handler, so an error reply skips it.
/// </summary>
public class RpcRefreshhero : RpcRefreshheroBase {


	public RpcRefreshhero(int type,int combo) :
        base(type,combo)
    {

    }

    public override void resultHandler()
    {
		if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
			return;
		}
        base.resultHandler();
    }

}

/*
 * Loads constant info. If the base handler throws, the version is marked old and the bundled
 * Constinfo resource bytes are parsed instead.
 */
using UnityEngine;

public class RpcGetconstinfo : RpcGetconstinfoBase
{
    public RpcGetconstinfo() :
        base()
    {
        lockScreen = false;
    }

    public override void resultHandler()
    {
        try
        {
            base.resultHandler();
        }
        catch (System.Exception)
        {
            Main.oldVersion = true;
            bytes = ((Resources.Load("Constinfo")) as TextAsset).bytes;
            base.resultHandler();
        }
    }
}

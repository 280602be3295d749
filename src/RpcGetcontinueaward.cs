/// <summary>
/// Claims a continue award by id; all handling is in the base.
/// </summary>
public class RpcGetcontinueaward : RpcGetcontinueawardBase
{
    public RpcGetcontinueaward(int id) :
        base(id)
    {
    }

    public override void resultHandler()
    {
        base.resultHandler();
    }
}

/// <summary>
/// Claims a devil award by index; handling is left to the base.
/// </summary>
public class RpcGetdevilaward : RpcGetdevilawardBase
{
    public RpcGetdevilaward(int index) :
        base(index)
    {
    }

    public override void resultHandler()
    {
        base.resultHandler();
    }
}

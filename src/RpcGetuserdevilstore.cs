/// <summary>
/// Requests devil store data; all handling is left to the base class.
/// </summary>
public class RpcGetuserdevilstore : RpcGetuserdevilstoreBase
{
    public RpcGetuserdevilstore()
    {
    }

    public override void resultHandler()
    {
        base.resultHandler();
    }
}

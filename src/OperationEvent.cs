/// <summary>
/// Event types: RpcBase dispatches OPERATION_DATA_READY after a reply is handled, ProtoBufHttp
/// dispatches OPERATION_COMPLETE with the raw reply bytes.
/// </summary>
public class OperationEvent
{
	public const string OPERATION_DATA_READY = "operationDataReady";
	public const string OPERATION_COMPLETE = "operationComplete";
}

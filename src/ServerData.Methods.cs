
/// <summary>
/// Declares no members beyond those in ServerDataBase.
/// </summary>
public partial class ServerData : ServerDataBase {


}

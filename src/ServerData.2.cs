using Data;

/// <summary>
/// Declares no members beyond those in ServerDataBase.
/// </summary>
public class ServerData : ServerDataBase {


}

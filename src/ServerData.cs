/// <summary>
/// Adds no members; all serialized fields are declared in ServerDataBase.
/// </summary>
public partial class ServerData : ServerDataBase {
}

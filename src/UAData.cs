/// <summary>
/// Adds no members; every serialized field is declared in UADataBase.
/// </summary>
public partial class UAData : UADataBase {
    
}

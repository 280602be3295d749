/// <summary>
/// Adds no members; every serialized field is declared in UADataBase.
/// </summary>
public class UAData : UADataBase {
    
}

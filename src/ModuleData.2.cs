using Data;

/// <summary>
/// Declares no members beyond those in ModuleDataBase.
/// </summary>
public class ModuleData : ModuleDataBase {


}

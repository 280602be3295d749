
/// <summary>
/// Declares no members beyond those in ModuleDataBase.
/// </summary>
public partial class ModuleData : ModuleDataBase {


}

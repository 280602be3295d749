/// <summary>
/// Adds no members; its single tagged field is in ModuleDataBase.
/// </summary>
public partial class ModuleData : ModuleDataBase {
}

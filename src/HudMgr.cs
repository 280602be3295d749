/// <summary>
/// Shared state of the battle's floating numbers (HudNumberBase): the atlas their digit sprites
/// come from.
/// </summary>
public class HudMgr
{
    public UIAtlas atlas;
}

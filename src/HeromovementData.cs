
/// <summary>
/// Static row whose model name HeroInfoData looks up from a numeric image id.
/// </summary>
public class HeromovementData : Data
{
    public int id;
    public string name;
    public string model;
}

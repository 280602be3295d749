/// <summary>
/// The bundle version shown as "v" + version on the login and settings screens.
/// </summary>
public static class CurrentBundleVersion
{
	public static string version = "1.0.0";
}

using UnityEngine;

/// <summary>
/// Loads assets by Resources path, e.g. "Prefabs/Gui/RpcWaitIcon". useAssetBoundle tells the
/// callers whether to go through asset bundles first; this build has none, so it stays false.
/// </summary>
public class Assets
{
	public static bool useAssetBoundle = false;

	public static Object Load(string path)
	{
		return Resources.Load(path);
	}

	/// <summary>
	/// Bundles are not used here (useAssetBoundle is false), so the asset comes from Resources.
	/// </summary>
	public static Object Load(string path, System.Type type, AssetBundle bundle)
	{
		return Resources.Load(path, type);
	}
}

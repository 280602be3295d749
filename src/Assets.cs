using UnityEngine;

/// <summary>
/// Loads assets by Resources path, e.g. "Prefabs/Gui/RpcWaitIcon". useAssetBoundle tells the
/// callers whether to go through asset bundles first; this build has none, so it stays false.
/// </summary>
public class Assets
{
	public static bool useAssetBoundle = false;

	/// <summary>
	/// A few callers name the asset by its project path ("Assets/Resources/....prefab"); that is
	/// the same Resources path.
	/// </summary>
	public static Object Load(string path)
	{
		if (path.StartsWith("Assets/Resources/"))
			path = System.IO.Path.ChangeExtension(path.Substring("Assets/Resources/".Length), null);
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

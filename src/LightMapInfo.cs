using UnityEngine;

/// <summary>
/// One lightmap of a level (terrain or building), addressed by frameBufferIndex, with the
/// per-channel scale applied to its colour and, for building lightmaps, a UV scale.
/// </summary>
public class LightMapInfo
{
	private Scene scene;

	public int frameBufferIndex;
	public float scaleR;
	public float scaleG;
	public float scaleB;
	public float scaleU;
	public float scaleV;
	public Texture2D texture;

	public LightMapInfo(Scene scene)
	{
		this.scene = scene;
	}

	/// <summary>
	/// Replaces the per-channel scale by the scene colour.
	/// </summary>
	public void SetLightScale(Color color)
	{
		scaleR = color.r;
		scaleG = color.g;
		scaleB = color.b;
	}

	/// <summary>
	/// Loads the texture from the level's folder, named by kind ("terrain" or "building") and
	/// index: "Map/Scenes/town/terrain0".
	/// </summary>
	public void Initialize(string kind)
	{
		texture = Resources.Load(scene.scenePath + kind + frameBufferIndex, typeof(Texture2D)) as Texture2D;
	}

	public void Dispose()
	{
		if (texture != null)
		{
			Resources.UnloadAsset(texture);
		}
		texture = null;
	}
}

/*
 * Holds one terrain texture layer and its tiling. The texture is fetched through the scene's
 * shared-texture cache under "Terrain_" plus the path: an existing entry has its useCount raised,
 * otherwise the texture loads from the Android resource folder, falls back to the PC folder, and
 * is cached with useCount 1.
 */
using UnityEngine;

public class TerrainSurface
{
	private Scene scene;

	public int id = 0;
	public Texture2D texture = null;
	public string diffuseMapPath = null;
	public float textureTiling = 100.0f;
	public float distributionMaskStrength = 100.0f;

	public TerrainSurface(Scene scene)
	{
		this.scene = scene;
	}

	public void Initialize()
	{
		// load diffuse map texture
		if(diffuseMapPath != null)
		{
			SimpleTexture simpleTexture = scene.GetShareTexture("Terrain_" + diffuseMapPath);
			if(simpleTexture != null)
			{
				simpleTexture.useCount++;
				texture = simpleTexture.texture;
			}
			else
			{
				texture = Resources.Load("Map/Textures/Android/Terrain/" + diffuseMapPath) as Texture2D;
				if(texture == null)
				{
					texture = Resources.Load("Map/Textures/PC/Terrain/" + diffuseMapPath) as Texture2D;
				}

				simpleTexture = new SimpleTexture();
				simpleTexture.useCount = 1;
				simpleTexture.texture = texture;
				scene.shareTextures["Terrain_" + diffuseMapPath] = simpleTexture;
			}
		}
	}

	public void Dispose()
	{
		if(texture != null)
		{
			Resources.UnloadAsset(texture);
		}
	}
}

/*
 * Shared texture entry with a use count. Dispose unloads the texture and zeroes the count.
 */
using UnityEngine;

public class SimpleTexture 
{
	public Texture2D texture;
	public int useCount;

    public void Dispose()
    {
        Resources.UnloadAsset(this.texture);
        this.useCount = 0;
    }
}

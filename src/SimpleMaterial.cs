/*
 * Value description of a building material, used as the key for sharing Unity materials. Equals
 * compares every field except material. Clone copies those same fields and leaves material null,
 * so a clone serves as a lookup key until a Unity material is built for it. Dispose only drops the
 * reference; it does not destroy the material.
 */
using UnityEngine;

public class SimpleMaterial 
{
	public Material material;
	public string textureName = string.Empty;
	public bool smooth;
    public bool repeat;
    public bool mipmap = true;
    public float alpha = 1.0f;
    public bool alphaBlending = false;
    public bool alphaPremultiplied = false;
    /// <summary>
    /// Sent to shaders as _Cutoff.
    /// </summary>
    public float alphaThreshold;
    public byte blendMode;
    public bool bothSides = true;
	
	public bool hasAlphaTest;
	public bool hasBeastData;
	public Texture2D lightMap;
	public Vector4 lightmapScale;
	public Vector4 rockScale;
	public Vector4 rockScaleY;
	
	public bool Equals(SimpleMaterial v)
	{
        // lightMap is compared with Unity's object equality, and the Vector4 fields with Unity's
        // approximate comparison, so nearly equal vectors count as the same.
        return this.textureName == v.textureName && this.smooth == v.smooth && this.repeat == v.repeat && this.mipmap == v.mipmap && this.alpha == v.alpha && this.alphaBlending == v.alphaBlending && this.alphaPremultiplied == v.alphaPremultiplied && this.alphaThreshold == v.alphaThreshold && this.blendMode == v.blendMode && this.bothSides == v.bothSides && this.hasAlphaTest == v.hasAlphaTest && this.hasBeastData == v.hasBeastData && this.lightMap == v.lightMap && this.lightmapScale == v.lightmapScale && this.rockScale == v.rockScale && this.rockScaleY == v.rockScaleY;
	}
	
	public SimpleMaterial Clone()
	{
        return new SimpleMaterial
        {
            textureName = this.textureName,
            smooth = this.smooth,
            repeat = this.repeat,
            mipmap = this.mipmap,
            alpha = this.alpha,
            alphaBlending = this.alphaBlending,
            alphaPremultiplied = this.alphaPremultiplied,
            alphaThreshold = this.alphaThreshold,
            blendMode = this.blendMode,
            bothSides = this.bothSides,
            hasAlphaTest = this.hasAlphaTest,
            hasBeastData = this.hasBeastData,
            lightMap = this.lightMap,
            lightmapScale = this.lightmapScale,
            rockScale = this.rockScale,
            rockScaleY = this.rockScaleY
        };
	}
    public void Dispose()
    {
        this.material = null;
    }
}

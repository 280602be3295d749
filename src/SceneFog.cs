/*
 * Plain fog settings: colour, mode, density and linear start and end.
 */
using UnityEngine;
public class SceneFog 
{
	public Color color;
	public FogMode mode;
	public float density;
	public float linearFogStart;
	public float linearFogEnd;
}

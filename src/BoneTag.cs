/*
 * Plain data record pairing a name and integer id with a Matrix4x4.
 */
using UnityEngine;


public class BoneTag
{
	public string name;
	public int boneId;
	public Matrix4x4 matrix;
}

using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Helpers of the map, marker and model parsers. Vectors, quaternions and colours are written as
/// their components separated by commas ("1.5,0,-2"), in the invariant culture.
/// </summary>
public static class Utils
{
	/// <summary>
	/// Stops the parse: a false condition throws with the message.
	/// </summary>
	public static void Assert(bool condition, string message)
	{
		if (!condition)
		{
			throw new Exception(message);
		}
	}

	private static float[] ParseFloats(string value, int count)
	{
		string[] parts = value.Split(',');
		float[] result = new float[count];
		for (int i = 0; i < count; i++)
		{
			result[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
		}
		return result;
	}

	public static Vector3 ParsePosition(string value)
	{
		float[] f = ParseFloats(value, 3);
		return new Vector3(f[0], f[1], f[2]);
	}

	public static Quaternion ParseQuaternion(string value)
	{
		float[] f = ParseFloats(value, 4);
		return new Quaternion(f[0], f[1], f[2], f[3]);
	}

	/// <summary>
	/// "r,g,b" with components from 0 to 1; alpha is 1.
	/// </summary>
	public static Color ParseColor3(string value)
	{
		float[] f = ParseFloats(value, 3);
		return new Color(f[0], f[1], f[2], 1);
	}

	/// <summary>
	/// "true" in any case or "1" is true; anything else is false.
	/// </summary>
	public static bool ParseBoolean(string value)
	{
		return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
	}

	public static string ToString(Vector3 v)
	{
		return string.Join(",", F(v.x), F(v.y), F(v.z));
	}

	public static string ToString(Quaternion q)
	{
		return string.Join(",", F(q.x), F(q.y), F(q.z), F(q.w));
	}

	private static string F(float f)
	{
		return f.ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The rotation of a matrix without scale.
	/// </summary>
	public static Quaternion QuaternionFromMatrix(Matrix4x4 m)
	{
		Quaternion q = new Quaternion();
		float trace = m.m00 + m.m11 + m.m22;
		if (trace > 0)
		{
			float s = Mathf.Sqrt(trace + 1) * 2;
			q.w = s / 4;
			q.x = (m.m21 - m.m12) / s;
			q.y = (m.m02 - m.m20) / s;
			q.z = (m.m10 - m.m01) / s;
		}
		else if (m.m00 > m.m11 && m.m00 > m.m22)
		{
			float s = Mathf.Sqrt(1 + m.m00 - m.m11 - m.m22) * 2;
			q.w = (m.m21 - m.m12) / s;
			q.x = s / 4;
			q.y = (m.m01 + m.m10) / s;
			q.z = (m.m02 + m.m20) / s;
		}
		else if (m.m11 > m.m22)
		{
			float s = Mathf.Sqrt(1 + m.m11 - m.m00 - m.m22) * 2;
			q.w = (m.m02 - m.m20) / s;
			q.x = (m.m01 + m.m10) / s;
			q.y = s / 4;
			q.z = (m.m12 + m.m21) / s;
		}
		else
		{
			float s = Mathf.Sqrt(1 + m.m22 - m.m00 - m.m11) * 2;
			q.w = (m.m10 - m.m01) / s;
			q.x = (m.m02 + m.m20) / s;
			q.y = (m.m12 + m.m21) / s;
			q.z = s / 4;
		}
		return q;
	}

	/// <summary>
	/// Whether the segment from start to end crosses the triangle v0 v1 v2 (either side), and
	/// where.
	/// </summary>
	public static bool RayTriangleIntersection(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 start, Vector3 end, out Vector3 intersection)
	{
		intersection = Vector3.zero;
		Vector3 dir = end - start;
		Vector3 e1 = v1 - v0;
		Vector3 e2 = v2 - v0;
		Vector3 p = Vector3.Cross(dir, e2);
		float det = Vector3.Dot(e1, p);
		if (Mathf.Abs(det) < 1e-8f)
		{
			return false;
		}
		Vector3 s = start - v0;
		float u = Vector3.Dot(s, p) / det;
		if (u < 0 || u > 1)
		{
			return false;
		}
		Vector3 q = Vector3.Cross(s, e1);
		float v = Vector3.Dot(dir, q) / det;
		if (v < 0 || u + v > 1)
		{
			return false;
		}
		float t = Vector3.Dot(e2, q) / det;
		if (t < 0 || t > 1)
		{
			return false;
		}
		intersection = start + dir * t;
		return true;
	}

	/// <summary>
	/// The bone's path from the top of its hierarchy, "root/spine/arm": the path an AnimationClip
	/// curve uses below the object that holds the Animation.
	/// </summary>
	public static string GetBonePath(Transform bone)
	{
		string path = bone.name;
		for (Transform t = bone.parent; t != null; t = t.parent)
		{
			path = t.name + "/" + path;
		}
		return path;
	}
}

using UnityEngine;

/// <summary>
/// One animation of a KLD2 model: the clip built from its frames, with its name, frame rate and
/// looping flag as stored in the file.
/// </summary>
public class AnimClipData
{
	public string name;
	public AnimationClip clip;
	public int frameRate;
	public bool looping;
}

/*
 * Static holder for the UI AssetBundle that the sprite helpers pass to Assets.Load.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
    public static AssetBundle AssetBundleUI;
}

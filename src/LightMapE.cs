using UnityEngine;

/// <summary>
/// Marks an actor that is lit from the scene's lightmaps. The stand-in draws nothing, so it holds
/// no state.
/// </summary>
public class LightMapE : MonoBehaviour
{
}

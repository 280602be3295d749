using UnityEngine;

/// <summary>
/// Marks an object, next to its BoxCollider, as one that takes taps.
/// </summary>
public class UIClickable : MonoBehaviour
{
}

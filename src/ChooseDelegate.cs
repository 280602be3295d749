using UnityEngine;

/// <summary>
/// Answer of a popup: confirm is true for OK.
/// </summary>
public delegate void ChooseDelegate(GameObject go, bool confirm);

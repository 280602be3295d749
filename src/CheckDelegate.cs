using UnityEngine;

/// <summary>
/// Answer of a popup with a check box: confirm is true for OK, checkBox tells whether it was ticked.
/// </summary>
public delegate void CheckDelegate(GameObject go, bool confirm, bool checkBox);

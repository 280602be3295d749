using UnityEngine;

/// <summary>
/// Answer of BagLimitUI: confirm is true for OK, expanded tells whether the bag was expanded.
/// RpcReceivemail declares the same delegate nested.
/// </summary>
public delegate void BagLimitCallBack(GameObject go, bool confirm, bool expanded);

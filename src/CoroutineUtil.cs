/*
 * Lazily creates one hidden GameObject carrying this component on first access and keeps it across
 * scene loads.
 */
using UnityEngine;

/// <summary>
/// コルーチンに関する拡張機能
/// </summary>
public class CoroutineUtil : MonoBehaviour {

    private static CoroutineUtil _instance = null;

    /// <summary>
    /// インスタンスの取得（ない場合は作成）
    /// </summary>
    public static CoroutineUtil Instance {
        get {
            // Unity's overloaded equality also treats a destroyed instance as null, so a
            // replacement is created then.
            if (_instance == null) {
                GameObject yieldUtilObject = new GameObject("YieldUtil", typeof(CoroutineUtil));
                _instance = yieldUtilObject.GetComponent<CoroutineUtil>();
                _instance.gameObject.hideFlags = HideFlags.HideInHierarchy | HideFlags.DontSave | HideFlags.NotEditable;
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }
}

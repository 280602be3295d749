/*
 * Creates an instance of the chosen prefab as this object's only child, using a context-menu
 * command and destroying any existing children first. The copy is named newName (or the prefab's
 * name), and its scale is multiplied component by component by prefabScale. In edit mode, every
 * descendant is marked NotEditable so it appears in the editor but cannot be edited there.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 在编辑器中，加载显示prefab的类
/// </summary>
[ExecuteInEditMode]
public class UIPrefabLoader : MonoBehaviour {

	[SerializeField]
    public GameObject prefab;
	private GameObject mOldPrefab;
	public string newName;
    public Vector3 prefabScale = Vector3.one;

    [ContextMenu("Generate")]
    public void Generate()
    {
        Debug.Log("Generate" + gameObject.name);
        // Goes backwards because DestroyImmediate removes each child at once.
        for (int i = transform.childCount - 1; i >= 0; i--) {
			DestroyImmediate(transform.GetChild(i).gameObject);
		}
		if(prefab != null){
			GameObject childGO = NGUITools.AddChild (gameObject,prefab);
			childGO.name = string.IsNullOrEmpty(newName)?prefab.name:newName;
            Vector3 scale = childGO.transform.localScale;
            scale.Scale(prefabScale);
            childGO.transform.localScale = scale;

            if (Application.isEditor && !Application.isPlaying)
            {
                List<Transform> found = new List<Transform>();
                // After the clear, this collects only the new instance and everything under it.
                FindAllChild(transform,ref found);
                foreach (var ts in found)
                {
                    ts.gameObject.hideFlags = HideFlags.NotEditable;
                }
            }
		}
		mOldPrefab = prefab;
    }

    /// <summary>
    /// Collects depth first: each child is added, then its own children.
    /// </summary>
    void FindAllChild(Transform trans, ref List<Transform> found)
    {
        
        for (int i = 0; i < trans.childCount; i++)
        {
            Transform child = trans.GetChild(i);
            found.Add(child);
            FindAllChild(child,ref found);
        }
    }
}

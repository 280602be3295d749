using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// オブジェクトに関する拡張機能
/// </summary>
public static class ObjectUtil {
    /// <summary>
    /// root (除く)から下っていく名前が fullPath にある Tranform.GameObject.指定した型の Component オブジェクトを取得する
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="fullPath"></param>
    /// <param name="root"></param>
    /// <returns></returns>
    public static T Find<T>(string fullPath, Transform root) where T : Component {
        Transform targetTransform = Find(fullPath, root);
        // Null when the path is not found or the object lacks a T.
        return targetTransform != null ? targetTransform.GetComponent<T>() : null;
    }

    /// <summary>
    /// root (除く)から下っていく名前が fullPath にある GameObject を取得する
    /// </summary>
    /// <param name="fullPath"></param>
    /// <param name="root"></param>
    /// <returns></returns>
    public static GameObject Find(string fullPath, GameObject root) {
        Transform targetTransform = Find(fullPath, root.transform);
        return targetTransform == null ? null : targetTransform.gameObject;
    }

    /// <summary>
    /// root (除く)から下っていく名前が fullPath にある Transform を取得する
    /// </summary>
    /// <param name="fullPath"></param>
    /// <param name="root"></param>
    /// <returns></returns>
    public static Transform Find(string fullPath, Transform root) {
        // Each segment is matched against the children of every match so far, so every object
        // sharing a name is searched. The first hit in child order wins. Root itself is never
        // matched.
        List<Transform> list = new List<Transform>();
        list.Add(root);

        // For "A/B", the children of root named A are found, then their children named B. An empty
        // segment only matches a child with an empty name.
        string[] subPath = fullPath.Split('/');
        foreach (string str in subPath) {
            list = Find(str, list);

            // A segment with no match ends the search.
            if (list.Count == 0) {
                return null;
            }
        }

        return list.Count == 0 ? null : list[0];
    }

    private static List<Transform> Find(string name, List<Transform> list) {
        List<Transform> childs = new List<Transform>();

        foreach (Transform t in list) {
            int count = t.childCount;

            for (int i = 0; i < count; ++i) {
                Transform child = t.GetChild(i);
                if (child.name == name) {
                    childs.Add(child);
                }
            }
        }

        return childs;
    }
}

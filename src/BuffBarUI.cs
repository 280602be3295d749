/*
 * Keeps each shown buff and its icon at the same index in two lists. Adding and removing change
 * both lists and then call Reposition to line the icons up.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of buff icons (a hero's header, or the boss bar): one icon per shown buff, left to right.
/// </summary>
public class BuffBarUI : MonoBehaviour
{
    public List<FightBuff> buffs = new List<FightBuff>();
    private List<UITexture> mIcons = new List<UITexture>();

    public void AddBuff(FightBuff buff)
    {
        // Adding the same buff twice makes no second icon.
        if (buffs.Contains(buff))
            return;
        GameObject go = new GameObject("Buff" + buff.data.id);
        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
        UITexture icon = go.AddComponent<UITexture>();
        icon.mainTexture = Util.GetIconTexture(buff.data.icon, true);
        buffs.Add(buff);
        mIcons.Add(icon);
        Reposition();
    }

    public void RemoveBuff(FightBuff buff)
    {
        int index = buffs.IndexOf(buff);
        if (index < 0)
            return;
        if (mIcons[index] != null)
            Destroy(mIcons[index].gameObject);
        buffs.RemoveAt(index);
        mIcons.RemoveAt(index);
        Reposition();
    }

    void Reposition()
    {
        float x = 0;
        foreach (UITexture icon in mIcons)
        {
            icon.transform.localPosition = new Vector3(x, 0, 0);
            // Each icon starts at the summed widths of the icons before it, so two 32-wide icons
            // sit at 0 and 32.
            x += icon.width;
        }
    }
}

/*
 * Shows up to three loss markers for a battle record. Initialite fills two parallel lists of three
 * sprites each: the plain tags go in loses and the r-suffixed tags go in losers. Setting data to
 * an int loss count drives OnDataChange. PlayAnim then replays the appearance of the newest
 * visible marker.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class BloodWarLoseNum : UITemplate
{
    public UISprite LoseTag1;
    public UISprite LoseTag2;
    public UISprite LoseTag3;

    public UISprite LoseTag1r;
    public UISprite LoseTag2r;
    public UISprite LoseTag3r;

    public bool hideBack;

    public List<UISprite> loses = new List<UISprite>();
    public List<UISprite> losers = new List<UISprite>();

    protected override void Initialite()
    {
        base.Initialite();
        LoseTag1 = ObjectUtil.Find("LoseTag1", transform).GetComponent<UISprite>();
        LoseTag2 = ObjectUtil.Find("LoseTag2", transform).GetComponent<UISprite>();
        LoseTag3 = ObjectUtil.Find("LoseTag3", transform).GetComponent<UISprite>();

        LoseTag1r = ObjectUtil.Find("LoseTag1r", transform).GetComponent<UISprite>();
        LoseTag2r = ObjectUtil.Find("LoseTag2r", transform).GetComponent<UISprite>();
        LoseTag3r = ObjectUtil.Find("LoseTag3r", transform).GetComponent<UISprite>();

        loses.Add(LoseTag1);
        loses.Add(LoseTag2);
        loses.Add(LoseTag3);

        losers.Add(LoseTag1r);
        losers.Add(LoseTag2r);
        losers.Add(LoseTag3r);
    }

    protected override void OnDataChange(object data)
    {
        // Counts above three are clamped, so data 5 lights all three slots and 2 lights slots 0
        // and 1. The plain tags change only when hideBack is set; otherwise they keep their
        // current state.
        int loseNum = Math.Min(3, (int)data);
        // Both lists are filled in the same order in Initialite, so index i names the same slot in
        // each.
        for (int i = 0; i < loses.Count; i++)
        {
            if (loses[i] != null && hideBack)
                loses[i].gameObject.SetActive(i < loseNum);

            if (losers[i] != null)
                losers[i].gameObject.SetActive(i < loseNum);
        }
    }

    public IEnumerator PlayAnim()
    {
        int loseNum = Math.Min(3, (int)data);
        // Picks the r-marker of the newest loss; for example, data 2 gives losers[1].
        UISprite sp = losers[loseNum - 1];
        sp.enabled = false;

        // The marker stays hidden until UI animations finish and a further 0.4 seconds pass. The
        // null check then stops if the sprite was destroyed during the wait.
        yield return Main.instance.StartCoroutine(UIManager.WaitForUIAnim());
        yield return new WaitForSeconds(0.4f);
        if (sp == null)
            yield break;

        sp.enabled = true;

        // The marker starts transparent at triple scale, then tweens to full alpha in 0.075 s and
        // to unit scale in 0.25 s.
        sp.alpha = 0;
        sp.transform.localScale = Vector3.one * 3;
        TweenAlpha.Begin(sp.gameObject, 0.075f, 1f);
        TweenScale.Begin(sp.gameObject, 0.25f, Vector3.one);
    }
}

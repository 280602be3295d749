/*
 * Shows one tip string in a label, fades it in, holds it, fades it out, and then asks
 * AwardTipsManager for the next string.
 */
using UnityEngine;
using System.Collections;

public class AwardTipsRender : UITemplate
{
    public UILabel tips;



    float creatTime;
    [HideInInspector]
    public float endTime = 0.2f;
    [HideInInspector]
    public float startTime = 1.2f;
    [HideInInspector]
    public float durTime = 1f;

    void Update()
    {
        float temp = Time.time - creatTime;
    }

    public void remove()
    {
        Destroy(gameObject);
    }
    protected override void Initialite()
    {
        base.Initialite();
        tips = ObjectUtil.Find<UILabel>("Tips", this.transform);
        creatTime = Time.time;
    }

    protected override void OnDataChange(object data)
    {
        base.OnDataChange(data);
        tips.text = this.data as string;
        // The coroutine is hosted on Main's component rather than on this one.
        Main.instance.StartCoroutine(startAnimation());
    }

    IEnumerator startAnimation()
    {
        gameObject.SetActive(true);
        // Alpha is zeroed first so the fade-in always starts from invisible, including when a
        // reused render is still showing the previous tip.
        gameObject.GetComponent<UIWidget>().alpha = 0;
        iTween.FadeTo(gameObject, 1, startTime);


        //延迟之后交换
        yield return new WaitForSeconds(durTime);

        iTween.FadeTo(gameObject, 0, endTime);

        yield return new WaitForSeconds(endTime);

        AwardTipsManager.instance.showNext();
    }
}

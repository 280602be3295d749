/*
 * Plays a timed strengthen animation over a UI item. A temporary container object hosts the
 * particle effects. The item's widgets get one alpha tween at the start and another before
 * cleanup, and sounds mark the fly, drop and success stages. Begin creates the container and waits
 * on StartAnim, which destroys the container at the end.
 */
using UnityEngine;
using System.Collections;

public class StrengthenEffect : MonoBehaviour
{

    public static IEnumerator Begin(bool isWin, Transform item)
    {
        //创建容器
        GameObject go = new GameObject("strEffect");
        //添加脚本
        StrengthenEffect effect = go.AddComponent<StrengthenEffect>();
        // Runs on Main.instance rather than on the new object, and is yielded, so a caller of
        // Begin resumes only after the whole sequence of about three seconds.
        yield return Main.instance.StartCoroutine(effect.StartAnim(isWin, item));
    }

    public IEnumerator StartAnim(bool isWin, Transform item)
    {

        //初始化容器的坐标
        transform.localPosition = new Vector3(0, 0.05f, 0);

        Util.UITweenAlphaAll(item.gameObject, 0.5f, 0f);


        AudioManager.instance.PlayClip("ui/strFly");



        //播放 UI_QH_xiaoshi 的特效
        //播放 UI_QH_guocheng 的特效
        ParticlesCtrl particle1 = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_QH_xiaoshi", true);
        particle1.AddToUI(transform);
        particle1.Play();

        ParticlesCtrl particle2 = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_QH_guocheng", true);
        particle2.AddToUI(transform);
        particle2.Play();

        // Success adds a third effect during the first second; failure instead adds its own effect
        // after the drop sound.
        if (isWin)
        {
            //播放 UI_QH_hecheng 的特效
            ParticlesCtrl particle3 = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_QH_hecheng", true);
            particle3.AddToUI(transform);
            particle3.Play();
        }

        yield return new WaitForSeconds(1f);



        AudioManager.instance.PlayClip("ui/strDrop");


        //失败的话，播放 UI_QH_shibai 的特效
        if (!isWin)
        {
            ParticlesCtrl particle4 = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_QH_shibai", true);
            particle4.AddToUI(transform);
            particle4.Play();
        }

        yield return new WaitForSeconds(2f);

        if(isWin)
        {
            AudioManager.instance.PlayClip("ui/strSuccess");
        }

        Util.UITweenAlphaAll(item.gameObject, 0f, 1f);


        // The container is destroyed last, only after the second alpha tween has been started.
        Destroy(gameObject);

        yield break;
    }

}

using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The screen-bend burst of a musou skill or a fallen hero's button. Nothing is drawn by the
/// stand-in, so the burst is over at the end of its first frame, when onBomb runs.
/// </summary>
public class BombScreen : MonoBehaviour
{
    public Action onBomb;
    public int angle;
    public Camera targetCamera;
    public Rect rect;
    public int times;
    public int power;
    public bool inUI;

    public static BombScreen Create(Action onBomb)
    {
        return Create(onBomb, 0, null, new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
    }

    public static BombScreen Create(Action onBomb, int angle, Camera camera, Rect rect, int times, int power, bool inUI)
    {
        BombScreen bomb = new GameObject("BombScreen").AddComponent<BombScreen>();
        bomb.onBomb = onBomb;
        bomb.angle = angle;
        bomb.targetCamera = camera;
        bomb.rect = rect;
        bomb.times = times;
        bomb.power = power;
        bomb.inUI = inUI;
        bomb.StartCoroutine(bomb.Run());
        return bomb;
    }

    IEnumerator Run()
    {
        yield return new WaitForEndOfFrame();
        if (onBomb != null)
            onBomb();
        Destroy(gameObject);
    }
}

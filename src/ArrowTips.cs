/*
 * Bobs the object up and down forever around the local position captured in Start, following a
 * sine wave scaled by amplitude and speed.
 */
using UnityEngine;

/// <summary>
/// 向导使用的效果，会一直重复
/// </summary>
public class ArrowTips : MonoBehaviour
{
    public float speed = 5.0f;
    public float amplitude = 10f;

    //当前位置
    private Vector3 position = Vector3.zero;

    void Start()
    {
        position = transform.localPosition;
    }

    void Update()
    {
        transform.localPosition = position + new Vector3(0f, amplitude * Mathf.Sin(Time.time * speed), 0);
    }
}

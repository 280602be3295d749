using UnityEngine;

/// <summary>
/// The rage orb's liquid: filled to amount (0..1) in the tier colour colorIndex, faded with the
/// battle overlay. ChangeValue marks a change of the fill (the ripple starts then).
/// </summary>
public class AngryBall : MonoBehaviour
{
    public float amount;
    public int colorIndex;
    public float alpha = 1f;
    public float changeTime = float.NegativeInfinity;

    public void ChangeValue()
    {
        changeTime = Time.time;
    }

    public void SetAlpha(float v)
    {
        alpha = v;
    }

    void LateUpdate()
    {
        Color color = BattleSkillUI.colors[Mathf.Clamp(colorIndex, 0, BattleSkillUI.colors.Length - 1)];
        color.a = alpha;
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
        {
            if (r.material != null)
                r.material.color = color;
        }
    }
}

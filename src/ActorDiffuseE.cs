/*
 * Each frame while the actor is on screen, a line is cast from the main camera to the actor. If
 * the first thing it hits is an object named DIFFUSE_NAME, an extra shader is added through the
 * sibling ShaderE and given notVisibleColor; otherwise that shader is removed. Awake looks up the
 * shader and Start fetches the components, so RefreshDiffuseState does nothing before Start runs.
 */
using UnityEngine;

public class ActorDiffuseE : MonoBehaviour
{
    Shader newShader;
    bool mIsDiffuse;

    VisibleE mVisible;
    ShaderE mShader;
    public const string DIFFUSE_NAME = "MarkerCollider";
    public Color notVisibleColor = new Color (0.5f, 0.5f, 0.5f);

    /// <summary>
    /// The setter returns early when the value is unchanged, so the per-frame assignments in Update
    /// only add or remove the shader when the state flips.
    /// </summary>
    public bool isDiffuse {
        get { return mIsDiffuse; }
        set {
            if (mIsDiffuse == value) {
                return;
            }
            mIsDiffuse = value;
            RefreshDiffuseState ();
        }
    }

    public void RefreshDiffuseState ()
    {
        // Before Start has fetched ShaderE this returns without effect; Start then calls it once
        // so the initial state is applied.
        if (mShader == null) {
            return;
        }
				
        if (mIsDiffuse) {
            mShader.AddShader (newShader, 50);
            mShader.SetValue (newShader, "_NotVisibleColor", notVisibleColor);
						mShader.SetValue(newShader, "_Color", Color.white);
        } else {
            mShader.RemoveShader (newShader);
        }
    }

    void Awake ()
    {
		newShader = Shader.Find ("Mobhero/PlayerDiffuse");
		
    }

    void Start ()
    {
        mVisible = GetComponent<VisibleE> ();
        mShader = GetComponent<ShaderE> ();
        RefreshDiffuseState ();
    }

    void Update ()
    {
        // When the actor is off screen nothing is assigned, so the last diffuse state stays in
        // place.
        if (mVisible.IsOnScreen ()) {
            Debug.DrawLine (transform.position, Camera.main.transform.position, Color.red);
            RaycastHit hit;
            if (Physics.Linecast (Camera.main.transform.position, transform.position, out hit) && hit.collider.gameObject.name == DIFFUSE_NAME)
                isDiffuse = true;
            else
                isDiffuse = false;
        }
    }
}

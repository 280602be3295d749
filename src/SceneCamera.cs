/*
 * Camera that looks at a movable midpoint from a fixed distance and runs in the editor too. Arrow
 * keys slide the midpoint relative to the scene's camera yaw. The camera then sits visibleDistance
 * behind the midpoint along a rotation built from the scene's camera angle.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SceneCamera : MonoBehaviour 
{
    public Scene scene;
    public bool rotateMode = false;
    public float visibleDistance = 8.0f;
    public Vector3 midPoint = Vector3.zero;

    void Update()
    {
        if (scene == null)
        {
            return;
        }
        // The speed is 5 units per second. The else-if chain moves along only one arrow key per
        // frame.
        float num = 5.0f;
        Vector3 vector = Vector3.zero;
        if (Input.GetKey(KeyCode.UpArrow))
        {
            vector.z += Time.deltaTime * num;
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            vector.z -= Time.deltaTime * num;
        }
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            vector.x -= Time.deltaTime * num;
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            vector.x += Time.deltaTime * num;
        }
        Vector3 angle = scene.cameraAngle;
        Quaternion rotation;
        if (rotateMode)
        {
            // Faces from midPoint toward the world origin, then pitches by angle.x.
            rotation = Quaternion.LookRotation(Vector3.zero - midPoint) * Quaternion.Euler(new Vector3(angle.x, 0, 0));
        }
        else
        {
            rotation = Quaternion.Euler(angle);
        }

        midPoint += Quaternion.Euler(new Vector3(0, angle.y, 0)) * vector;
        // For example, identity rotation, distance 8 and a midpoint at the origin put the camera
        // at (0, 0, -8). The rotation was computed from the midpoint before this frame's move.
        Vector3 position = midPoint + rotation * (Vector3.back * this.visibleDistance);
        this.transform.position = position;
        this.transform.rotation = rotation;
    }
}

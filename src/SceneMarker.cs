/*
 * Marker component storing a category, type, id and range, drawn as a green wire sphere of that
 * radius when selected.
 */
using UnityEngine;

public class SceneMarker : MonoBehaviour 
{
	public MarkerData.Category category;
	public int type;
    public int id;
    public float range;

	[HideInInspector]
	public string guid;
	[HideInInspector]
	public float offsetY;
	[HideInInspector]
	public string modelName;
	
	public void OnDrawGizmosSelected()
	{
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, this.range);
	}
}

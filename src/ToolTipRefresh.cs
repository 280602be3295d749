/*
 * Empty behaviour: Start and Update do nothing.
 */
using UnityEngine;

public class ToolTipRefresh : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{	
		
	}
}

using System;
using UnityEngine;

/// <summary>
/// A button on a collider: pressing it raises TouchDown_Click_Event with its object.
/// </summary>
public class DialogButton : MonoBehaviour
{
	public event Action<GameObject> TouchDown_Click_Event;

	private void OnMouseDown()
	{
		if (TouchDown_Click_Event != null)
		{
			TouchDown_Click_Event(gameObject);
		}
	}
}

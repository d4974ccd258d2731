using System;
using UnityEngine;

/// <summary>
/// Receives the progress bar's animation event and hands it on.
/// </summary>
public class AnimationEventsScript : MonoBehaviour
{
	public event Action<GameObject> progressBarFinished_Event;

	// Called by the event at the end of the "ShowProgress" clip.
	public void progressBarFinished()
	{
		if (progressBarFinished_Event != null)
		{
			progressBarFinished_Event(gameObject);
		}
	}
}

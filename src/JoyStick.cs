using UnityEngine;

/// <summary>
/// An on-screen stick: while held, its position is the pointer's offset from where it was pressed,
/// divided by radius, each axis clamped to -1..1.
/// </summary>
public class JoyStick : MonoBehaviour
{
	public bool joystickEnabled = true;
	public float radius = 1f;
	private bool isHeld;
	private Vector3 pressPosition;

	private void OnMouseDown()
	{
		isHeld = true;
		pressPosition = Input.mousePosition;
	}

	private void OnMouseUp()
	{
		isHeld = false;
	}

	public Vector2 GetPosition()
	{
		if (!isHeld || !joystickEnabled)
		{
			return new Vector2(0f, 0f);
		}
		Vector3 offset = (Input.mousePosition - pressPosition) / radius;
		return new Vector2(Clamp(offset.x), Clamp(offset.y));
	}

	private static float Clamp(float value)
	{
		return value < -1f ? -1f : (value > 1f ? 1f : value);
	}
}

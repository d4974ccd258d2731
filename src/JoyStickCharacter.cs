/*
 * Drives a CharacterController from an on-screen joystick: each frame the vertical axis moves the
 * character forward or back, and the horizontal axis turns it. A jump button found at Start sets
 * an upward jump value and pushes CharacterToMove's Rigidbody, and Update then applies gravity to
 * that value through Move. The Run and Standby animations follow the joystick, and a forward
 * raycast holds back the run cross-fade when an obstacle is close ahead.
 */
using UnityEngine;
[RequireComponent(typeof(CharacterController))]
public class JoyStickCharacter : MonoBehaviour
{
	public float speed = 5f;
	public float jumpSpeed = 1f;
	private bool canJump = true;
	private Vector3 moveDirection = Vector3.zero;
	public GameObject moveJoystickObject;
	private JoyStick moveJoystick;
	public GameObject CharacterToMove;
	private float finalSpeed;
	private CharacterController character;
	public float radius = 5f;
	private Vector3 velocity;
	private int hitCount;
	private DialogButton jumpButton;
	private float distance;
	private int enemyLayer;
	private GameObject[] List_of_Animals;
	public GameObject camera;
	public AudioClip clickSound;
	private AudioSource mainAudioSource;
	private GameObject Controllers;
	private bool is180;
	private bool isFirstTime180;
	private void Start()
	{
		this.moveJoystick = this.moveJoystickObject.GetComponent<JoyStick>();
		this.character = base.GetComponent<CharacterController>();
		// Start needs an object named JumpButton in the scene; its touch-down event is the only
		// way the jump handler gets called.
		this.jumpButton = GameObject.Find("JumpButton").GetComponent<DialogButton>();
		this.jumpButton.TouchDown_Click_Event += this.JumbButton_OnClick;
	}
	public void JumbButton_OnClick(GameObject sender)
	{
		// A jump needs the joystick to be enabled and the controller to be grounded, as reported
		// after its last move.
		if (this.moveJoystick.joystickEnabled && this.character.isGrounded)
		{
			moveDirection.y = jumpSpeed;
			CharacterToMove.GetComponent<Rigidbody>().AddForce(Vector3.up * 5000f);
		}
	}
	private void Update()
	{
		Vector2 absolutePosition = new Vector2(Mathf.Abs(this.moveJoystick.GetPosition().x), Mathf.Abs(this.moveJoystick.GetPosition().y));
		// The vertical joystick axis sets the speed, e.g. speed 5 and position (0.3, -0.8) give 4,
		// applied backward because y is negative; the horizontal axis only turns.
		this.finalSpeed = this.speed * absolutePosition.y;
		Vector3 forward = this.transform.TransformDirection(Vector3.forward);
		if (this.moveJoystick.GetPosition().y < 0f)
		{
			this.character.SimpleMove(forward * -this.finalSpeed);
		}
		else
		{
			this.character.SimpleMove(forward * this.finalSpeed);
			this.is180 = false;
			this.isFirstTime180 = false;
		}
		Debug.Log("is180 = " + this.is180);
		if (this.is180)
		{
			if (!this.isFirstTime180)
			{
				base.transform.Rotate(0f, this.moveJoystick.GetPosition().x + 180f, 0f);
				this.isFirstTime180 = true;
			}
			base.transform.Rotate(0f, this.moveJoystick.GetPosition().x, 0f);
		}
		else
		{
			// The turn per frame is the raw horizontal axis in degrees, so the turning speed
			// depends on the frame rate.
			base.transform.Rotate(0f, this.moveJoystick.GetPosition().x, 0f);
		}
		// Gravity of 13 per second squared pulls the jump value down; with jumpSpeed 1 it turns
		// negative after about 0.077 seconds. On the ground the fall starts again from rest.
		if (this.character.isGrounded && this.moveDirection.y < 0f)
		{
			this.moveDirection.y = 0f;
		}
		this.moveDirection.y = this.moveDirection.y - 13f * Time.deltaTime;
		this.character.Move(this.moveDirection * Time.deltaTime);
		// When the vertical axis is nonzero but below 0.2 in size, neither branch runs and the
		// current animation keeps playing.
		if (Mathf.Abs(this.moveJoystick.GetPosition().y) >= 0.2f)
		{
			this.CharacterToMove.GetComponent<Animation>()["Run"].speed = 1f;
			// The run cross-fade waits until the jump value has stopped rising and no Hardle or
			// trafficCars object is ahead.
			if (this.moveDirection.y <= 0f && !this.CheckRaycasting())
			{
				this.CharacterToMove.GetComponent<Animation>().CrossFade("Run");
			}
		}
		else if (this.moveJoystick.GetPosition().y == 0f && this.moveDirection.y <= 0f)
		{
			this.CharacterToMove.GetComponent<Animation>().CrossFade("Standby");
		}
	}
	private RaycastHit hit;
	public bool CheckRaycasting()
	{
		// The ray starts 2 units up, and reaches 6 units forward.
		Vector3 origin = new Vector3(transform.position.x, transform.position.y+2, transform.position.z);
		Debug.DrawRay(origin, transform.forward * 6, Color.red);
		 
		// The result goes into the shared hit field, and only the nearest collider along the ray
		// has its tag checked.
		if (Physics.Raycast(origin, transform.TransformDirection(Vector3.forward), out hit, 6f))
		{		
			Debug.Log("Character hit object:" + hit.transform.name);
			if ((hit.transform.tag == "Hardle") || (hit.transform.tag == "trafficCars"))
			{		
				return true;
			}
		}
		return false;
	}
}

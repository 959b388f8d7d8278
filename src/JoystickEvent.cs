/*
 * Moves the robo controller by the joystick's two axes times speed per second; JoystickEvent1
 * shares Steer.
 */
using UnityEngine;

public class JoystickEvent : MonoBehaviour
{
	public CharacterController robo;
	public float speed;

	void Update ()
	{
		Steer (robo, speed);
	}

	public static void Steer (CharacterController player, float speed)
	{
		player.Move (new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical")) * speed * Time.deltaTime);
	}
}

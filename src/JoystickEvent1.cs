/*
 * The same joystick steering as JoystickEvent, applied to robo2's controller instead.
 */
using UnityEngine;

public class JoystickEvent1 : MonoBehaviour
{
	public CharacterController robo2;
	public float speed;

	void Update ()
	{
		JoystickEvent.Steer (robo2, speed);
	}
}

/*
 * Holds the camera at offset from target after each frame's updates; SetTar, SetTar1 and SetTar2
 * retarget it to heli, robo2 and robo.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Transform target;
	public Transform heli;
	public Transform robo;
	public Transform robo2;
	public Vector3 offset;

	void LateUpdate ()
	{
		transform.position = target.position + offset;
	}

	void SetTar ()
	{
		target = heli;
	}

	void SetTar1 ()
	{
		target = robo2;
	}

	void SetTar2 ()
	{
		target = robo;
	}
}

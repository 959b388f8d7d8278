/*
 * Each frame, writes this object's distance to robo into one shared static.
 */
using UnityEngine;

public class Distance1 : MonoBehaviour
{
	public static float distance;
	public Transform robo;

	void Update ()
	{
		distance = Vector3.Distance (transform.position, robo.position);
	}
}

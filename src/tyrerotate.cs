using UnityEngine;

public class tyrerotate : MonoBehaviour
{
	// Degrees a second about the local x, y and z axes.
	public Vector3 speed;

	void Update ()
	{
		transform.Rotate (speed * Time.deltaTime);
	}
}

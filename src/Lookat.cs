using UnityEngine;

public class Lookat : MonoBehaviour
{
	public GameObject playrobo;
	public Transform robo;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns toward robo only while Distance1.distance is under 2.5; otherwise keeps its
		// rotation.
		if (Distance1.distance < 2.5) {
			transform.LookAt (robo);
		}
	}
}

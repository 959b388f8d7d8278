/*
 * Each frame, casts one ray straight down from the helicopter and reads the tag of what it
 * touches. A destination2 tag starts LevelComplete, and any tag other than destination2 or helipad
 * starts LevelFailed. The coroutines hide the controls and fans, then show a dialog through
 * GameDialogs on the MainCamera-tagged object.
 */
using UnityEngine;
using System.Collections;

public class HeliCopFunctions2 : MonoBehaviour
{
	private RaycastHit hit1;
	private Ray ray;
	private Vector3 rayOrg;
	public Vector3 frontoffSets1;
	public GameObject blast;
	public GameObject heli;
	public GameObject arrow;
	public GameObject fan1;
	public GameObject fan2;
	public GameObject joystickup;
	public GameObject joystickturn;
	public GameObject helisound;


	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 down = transform.TransformDirection (Vector3.down);
		// The debug line is 3 units long, but the cast reaches only 1 unit, so only the first
		// third of the line can register a hit.
		Debug.DrawRay (transform.position + frontoffSets1, down * 3, Color.red);
		if (Physics.Raycast (transform.position + frontoffSets1, down, out hit1, 1)) {
			print ("My DST" + hit1.collider.tag);
			print ("My Fail" + hit1.collider.name);
			if (hit1.collider.tag == "destination2") {	
				print (hit1.collider.name);
				StartCoroutine ("LevelComplete");
			}
			if (hit1.collider.tag != "destination2" && hit1.collider.tag != "helipad") {	
				print (hit1.collider.name);
				StartCoroutine ("LevelFailed");
			}
		}
	}

	IEnumerator LevelComplete ()
	{
		yield return new WaitForSeconds (0.5f);
		fan1.SetActive (false);
		fan2.SetActive (false);
		arrow.SetActive (false);
		joystickup.SetActive (false);
		joystickturn.SetActive (false);
		Destroy (heli);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}

	IEnumerator LevelFailed ()
	{
		// Stopping Update here ends the downward probing at the first failure.
		enabled = false;
		yield return new WaitForSeconds (0.1f);

		joystickup.SetActive (false);
		joystickturn.SetActive (false);
		arrow.SetActive (false);
		fan1.SetActive (false);
		fan2.SetActive (false);
		blast.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
	}

}

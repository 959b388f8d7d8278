/*
 * Each frame, checks what lies up to 20 units to the helicopter's local right and left, and ends
 * the level from what it finds. A hit on a collider tagged destination2 starts LevelComplete. A
 * hit on any tag other than destination2 or helipad starts LevelFailed, and a helipad hit does
 * nothing. Both coroutines hide the fans, arrow and joysticks, then call the GameDialogs component
 * on the MainCamera-tagged object to show the matching dialog.
 */
using UnityEngine;
using System.Collections;

public class HeliCopFunctions1 : MonoBehaviour
{
	private RaycastHit hit1;
	private RaycastHit hit2;
	private Ray ray;
	private Vector3 rayOrg;
	public Vector3 frontoffSets1;
	public Vector3 frontoffSets2;
	public GameObject blast;
	public GameObject heli;
	public GameObject arrow;
	public GameObject fan1;
	public GameObject fan2;
	public GameObject joystickup;
	public GameObject joystickturn;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 right = transform.TransformDirection (Vector3.right);
		// The drawn ray is 5 units long, but the cast below reaches 20, so the visible line covers
		// only a quarter of the tested distance.
		Debug.DrawRay (transform.position + frontoffSets1, right * 5, Color.red);
		if (Physics.Raycast (transform.position + frontoffSets1, right, out hit1, 20)) {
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

		// The left probe uses its own offset, so each side's origin can be placed apart from the
		// pivot.
		Vector3 left = transform.TransformDirection (Vector3.left);
		Debug.DrawRay (transform.position + frontoffSets2, left * 5, Color.red);
		if (Physics.Raycast (transform.position + frontoffSets2, left, out hit2, 20)) {
			if (hit2.collider.tag == "destination2") {
				StartCoroutine ("LevelComplete");
			}
			if (hit2.collider.tag != "destination2" && hit2.collider.tag != "helipad") {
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
		// Disabling the component stops Update, so no more rays are cast and no more coroutines
		// are started once a failure begins.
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

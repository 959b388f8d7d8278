/*
 * Shows the success or failure dialog by activating that dialog's object.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour
{
	public GameObject success;
	public GameObject failed;

	public void Dia_Success ()
	{
		success.SetActive (true);
	}

	public void Dia_Failed ()
	{
		failed.SetActive (true);
	}
}

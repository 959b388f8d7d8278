/*
 * Holds only a static counter, shared by all instances rather than per object.
 */
using UnityEngine;

public class LevelStart : MonoBehaviour
{
	public static int counter;
}

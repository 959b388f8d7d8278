/*
 * Holds only three static fields, shared by all instances; the tests read them after hand-offs.
 */
using UnityEngine;

public class Transformation : MonoBehaviour
{
	public static int robochk;
	public static int carchk;
	public static bool chk;
}

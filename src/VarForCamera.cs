/*
 * Public position and status fields shared between scripts, with no behaviour of their own.
 */
using UnityEngine;

public class VarForCamera : MonoBehaviour {

	public Vector3 ghostPosition;
	public int ghostStatus;
	
}

/*
 * Copies the object's world position into the public ghostPosition field every frame so other code
 * can read it.
 */
using UnityEngine;


public class PropGhostBoy : MonoBehaviour {
	[SerializeField]
	public Vector3	ghostPosition;
	//------------------------------------------------------------------------------
	void Start () {
	}
	//------------------------------------------------------------------------------
	void Update () {
		ghostPosition = transform.position;
	}
}

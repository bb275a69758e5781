/*
 * Adds Start and Update callbacks that do nothing.
 */
using UnityEngine;

public class PropGhostGirl3 : MonoBehaviour {
	//------------------------------------------------------------------------------
	void Start () {

	}
	//------------------------------------------------------------------------------
	void Update () {
	}
}

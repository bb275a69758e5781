/*
 * Holds a public done flag and a clip, with no behaviour.
 */
using UnityEngine;

public class PropChairThrow : MonoBehaviour {
	public bool			done = false;
	public AudioClip	soundChairThrow = null;
	//------------------------------------------------------------------------------
}

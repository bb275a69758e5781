/*
 * Holds a public done flag and a clip, with no behaviour.
 */
using UnityEngine;

public class PropChairFall : MonoBehaviour {
	public bool			done = false;
	public AudioClip	soundChairFall = null;
	//------------------------------------------------------------------------------
}

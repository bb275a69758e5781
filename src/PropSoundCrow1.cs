using UnityEngine;

/// <summary>
/// Marks the crow tree that evp_soundCrow_2 looks up; it adds nothing at runtime.
/// </summary>
public class PropSoundCrow1 : MonoBehaviour {
	//------------------------------------------------------------------------------
	void Start () {

	}
	//------------------------------------------------------------------------------
	void Update () {
	}
}

/*
 * Stores serialized values for a path-arrow ghost marker and has no behavior. ghostLifeTime starts
 * at -1.
 */
using System;
using UnityEngine;

public class MarkingArrowGhost : MonoBehaviour {
    public bool done = false;
    public float ghostLifeTime = -1;
    public String ghostPointName = "";
    public int ghostState = 0;
    public float ghostRunLength = 0.1f;
    public int ghostColorSwitch = 0;
}

/*
 * A plain value type holding one event point's flags, placement, timing, repeat and random
 * settings, and the names of related events. It has no logic of its own.
 */
using UnityEngine;

public struct structEventPoint {
	public bool disabled;
	public bool done;
	public bool revive;
	public Vector3 positionEventPoint;
	public Vector3 angleEventPoint;
	public Vector3 scaleEventPoint;
	public float allowDegree;
	public float intervalTime;
	public float endTime;
	public int repeatCount;
	public int randomEvent;
	public string eventName;
	public string relayEventName1;
	public string relayEventName2;
	public string relayEventName3;
	public string relayEventName4;
	public string relayEventName5;
	public string notEventName1;
	public string notEventName2;
}

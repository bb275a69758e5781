/*
 * A plain value type holding a turn point's placement, its links to next and previous points, and
 * its ghost settings. A copy shares the two arrays, and nextPointCount is stored separately from
 * their lengths.
 */
using UnityEngine;

public struct structTurnPoint {
	public bool disabled;
	public Vector3 positionTurnPoint;
	public Vector3 angleTurnPoint;
	public string turnPointName;
	public string[] nextPointName;
	public int[] nextPointIndex;
	public int nextPointCount;
	public string toNext;
	public int toNextIndex;
	public string toPrev;
	public int toPrevIndex;
	public int ghostState;
	public int ghostColorSwitch;
	public float ghostRunLength;
	public float ghostLifeTime;
	public float ghostRunSpeed;
	public int ghostKindMesh;
	public float ghostScale;
}

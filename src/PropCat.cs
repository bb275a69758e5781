/*
 * Drives a cat that walks a graph of turn points held by gcObj, as a per-frame state machine in
 * Update keyed on stateCat. At each point it picks the next one: at random, toward the player once
 * touched often enough, or away from the ghost when the ghost comes near. Between points it moves
 * in a straight line and may stop to rest. OnTriggerStay records the latest collider so the moving
 * states can turn back at a closed school door. The catIsTouch flag pauses a waiting cat, and the
 * saved state, timer and animation come back afterwards through the catSetAnimation helpers, which
 * remember the last animation.
 */
using System;
using UnityEngine;


public class PropCat : MonoBehaviour {

	/// <summary>
	/// Value of SchoolDoor.windowStatus that counts as passable; any other status makes the cat
	/// turn back at the door, and reaching this status during that turn lets it carry on.
	/// </summary>
	const int SCHOOL_DOOR_WINDOW_OPEN = 20;

	/// <summary>
	/// Compared with CAT_STATUS values cast to int; -1 is handled in Update by snapping the cat
	/// back to its start point, and being public it can be set from other code.
	/// </summary>
	public int stateCat = 0;

	/// <summary>
	/// Index into gcObj.turnPoint of the point being walked to, -1 when startPointName matched no
	/// point; fromPointIndex below is the point just left, and when a random pick equals it the cat
	/// turns 180 and walks back.
	/// </summary>
	[SerializeField]
	int		toPointIndex;
	/// <summary>
	/// Cached copies of the two points' positions, so the walking velocity can be built from their
	/// difference.
	/// </summary>
	Vector3	toPointPosition = Vector3.zero;
	[SerializeField]
	int		fromPointIndex;
	Vector3	fromPointPosition = Vector3.zero;
	/// <summary>
	/// Logical position that movement advances; transform.position is set from it each step, and
	/// the distance and facing checks use it.
	/// </summary>
	public Vector3	positionCat = Vector3.zero;
	public Vector3	rotationCat = Vector3.zero;
	/// <summary>
	/// Velocity in units per second, scaled by Time.deltaTime each frame.
	/// </summary>
	public Vector3	speedCat = Vector3.zero;
	/// <summary>
	/// One countdown shared by every timed state; its meaning depends on stateCat (turn length,
	/// wait, or walking time left before a rest).
	/// </summary>
	public float	timerCat = 0f;

	/// <summary>
	/// Trimmed before the lookup, both at Start and on a -1 reset.
	/// </summary>
	public string	startPointName;

	[SerializeField]
	float			catSpeedWalk;
	/// <summary>
	/// Fractional spread on walking speed, e.g. 0.2 gives 0.8 to 1.2 times catSpeedWalk.
	/// </summary>
	[SerializeField]
	float			catSpeedWalkRandomRange;
	[SerializeField]
	float			catSpeedRun;
	[SerializeField]
	float			catTurnSpeed;
	[SerializeField]
	float			catTimer180TurnShort;
	[SerializeField]
	float			catTimer180TurnLong;
	[SerializeField]
	float			catTimerMilkRestShort;
	[SerializeField]
	float			catTimerMilkRestLong;
	[SerializeField]
	float			catTimerMilkWalkShort;
	[SerializeField]
	float			catTimerMilkWalkLong;
	[SerializeField]
	float			catTimerCautionShort;
	[SerializeField]
	float			catTimerCautionLong;
	[SerializeField]
	float			catTimerRunBrake;
	/// <summary>
	/// Consumed at the start of the next Update and cleared there; it only has an effect while
	/// waiting on a point or doing an in-place 180 turn.
	/// </summary>
	public bool		catIsTouch = false;
	[SerializeField]
	float			catTimeTouchWait;
	/// <summary>
	/// Counts accepted touches; once it reaches catTouchFriendCount, each later decision at a point
	/// steers toward the player instead of at random.
	/// </summary>
	public int		catTouchCount = 0;
	[SerializeField]
	float			catChaseWaitTimeOnPoint;
	/// <summary>
	/// Timer and state saved at the moment of a touch and put back when the touch wait ends.
	/// </summary>
	float			catTouchKeepTimer = 0f;
	int				catTouchKeepStatus = 0;
	[SerializeField]
	float			catTouchReduceTime;
	float			catTouchReduceTimer = 0f;
	[SerializeField]
	int				catTouchFriendCount;
	[SerializeField]
	float			catEscapeFromGhostDistance;
	[SerializeField]
	float			catEscapeWaitTimeOnPoint;
	/// <summary>
	/// The Long and Short values are passed to catCompDistanceWithin, which compares squared
	/// distances, so 9 means 3 units; Short starts the flight and the ghost must be beyond Long
	/// before the cat calms down.
	/// </summary>
	[SerializeField]
	float			catEscapeGhostLengthLong;
	[SerializeField]
	float			catEscapeGhostLengthShort;
	/// <summary>
	/// Last animation set through a keeping helper, replayed by catSetAnimationBefore after a touch
	/// wait.
	/// </summary>
	float			catKeepAnimationSpeed;
	string			catKeepAnimationName;
	WrapMode		catKeepAnimationWrapMode;

	/// <summary>
	/// Latest collider from OnTriggerStay; cleared after each door check and on arrival so a stale
	/// contact does not cause a second turn.
	/// </summary>
	[SerializeField]
	Collider		catHeadCollider = null;
	/// <summary>
	/// Door found on contact; the two door-turn states read its windowStatus every frame, so they
	/// rely on that contact having set it.
	/// </summary>
	[SerializeField]
	SchoolDoor		catWaitDoor = null;
	[SerializeField]
	GameController	gcObj = null;
	[SerializeField]
	SoundController	scObj = null;
	[SerializeField]
	GameObject		playerObj = null;
	[SerializeField]
	GameObject		ghostRunObj = null;
	[SerializeField]
	TextAdvice		textAdviceObj = null;
	[SerializeField]
	WordData		wdObj = null;
	/// <summary>
	/// Set after turning at a door so later contacts on the same leg are ignored until the cat
	/// reaches a point again.
	/// </summary>
	bool			hitDoor = false;

	/// <summary>
	/// Makes the advice text on the first touch appear once per Start.
	/// </summary>
	bool	touchFirst = false;

	/// <summary>
	/// Where the cat looks during a touch wait, filled by catSeekItem.
	/// </summary>
	Vector3 seekItemPosition = Vector3.zero;
	bool	seekItem = false;
	//------------------------------------------------------------------------------
	void Start () {
		// When the name matches, positionCat is placed on the point with from and to equal; the
		// transform itself is not moved here, and on no match both indices stay -1 and the cached
		// positions stay zero.
		positionCat = transform.position;
		toPointIndex = gcObj.turnPointIndexByName(startPointName.Trim(), gcObj.turnPointCount);
		fromPointIndex = toPointIndex;
		if (toPointIndex != -1) {
			toPointPosition = gcObj.turnPoint[toPointIndex].positionTurnPoint;
			fromPointPosition = toPointPosition;
			positionCat = toPointPosition;
		}
		hitDoor = false;
		catIsTouch = false;

		touchFirst = false;
	}
	//------------------------------------------------------------------------------
	void Update () {
		int		idxP = 0;
		float	tmpF = 0f;
		float	tmpF1 = 0f;
		float	tmpF2 = 0f;
		Vector3 tmpV;
		Vector3 tmpV1 = Vector3.zero;
		string	whName;
		int		idx = 0;

		// Runs before the state switch, so the touch wait state set here already runs in the same
		// frame.
		if (catIsTouch == true) {
			catIsTouch = false;
			switch (stateCat) {
			case (int)CAT_STATUS.CAT_TURN_POINT_WAIT:
			case (int)CAT_STATUS.CAT_STAY_TURN_180:
				++catTouchCount;
				// Integer Random.Range excludes the upper bound, so 0, 1 and 2 pick one of three
				// voices.
				switch (UnityEngine.Random.Range(0, 3)) {
				case 0:
					catSound(scObj.catVoice1);
					break;
				case 1:
					catSound(scObj.catVoice2);
					break;
				default:
					catSound(scObj.catVoice3);
					break;
				}
				// keep params
				catTouchKeepTimer = timerCat;
				// Saving the timer too means an interrupted countdown resumes with the time it had
				// left rather than starting over.
				catTouchKeepStatus = stateCat;
				// status change
				stateCat = (int)CAT_STATUS.CAT_TOUCH_WAIT;
				timerCat = catTimeTouchWait;
				// Even when no item is found catSeekItem still sets a fallback position, so the
				// touch wait turns toward something either way.
				seekItem = catSeekItem(gcObj.lookingItemIdx);
				// set animation
				switch (catTouchKeepStatus) {
				case (int)CAT_STATUS.CAT_TURN_POINT_WAIT:
				case (int)CAT_STATUS.CAT_STAY_TURN_180:
					// Not kept, so catSetAnimationBefore brings back the turn's own animation after the wait.
					gameObject.animation["CatTouchWaitTurn"].speed = 1f;
					gameObject.animation.wrapMode = WrapMode.ClampForever;
					gameObject.animation.CrossFade("CatTouchWaitTurn");
					break;
				default:
					break;
				}
				if (touchFirst == false) {
					textAdviceObj.textAdv(wdObj.wordLine(13), 8f);
					touchFirst = true;
				}
				break;
			default:
				break;
			}
		}
		switch (stateCat) {
		// Reset path: re-reads the start point, moves both transform and positionCat onto it, and
		// decides the next move in the same frame; with no match the cat idles.
		case -1:
			toPointIndex = gcObj.turnPointIndexByName(startPointName.Trim(), gcObj.turnPointCount);
			fromPointIndex = toPointIndex;
			if (toPointIndex != -1) {
				toPointPosition = gcObj.turnPoint[toPointIndex].positionTurnPoint;
				fromPointPosition = toPointPosition;
				transform.position = fromPointPosition;
				positionCat = fromPointPosition;
				// turn
				stateCat = (int)CAT_STATUS.CAT_STAY_WAIT_TO_TIMER;
				goto case (int)CAT_STATUS.CAT_STAY_WAIT_TO_TIMER;
			} else {
				stateCat = (int)CAT_STATUS.CAT_STAY_WAIT;
				goto case (int)CAT_STATUS.CAT_STAY_WAIT;
			}
		// Idle state with no exits in this switch; only setting stateCat from outside, such as to
		// -1, moves the cat again.
		case (int)CAT_STATUS.CAT_STAY_WAIT:
			break;
		case (int)CAT_STATUS.CAT_TOUCH_WAIT:
			// When the wait ends, the saved state and timer return, so an interrupted turn or
			// point wait continues where it stopped.
			timerCat -= 1f * Time.deltaTime;
			if (timerCat <= 0f) {
				// status
				stateCat = catTouchKeepStatus;
				timerCat = catTouchKeepTimer;
				// animation
				catSetAnimationBefore(gameObject);
			} else {
				// Height is zeroed so the cat turns only about the vertical axis; Slerp closes a
				// fixed fraction catTurnSpeed of the remaining angle per frame, e.g. 0.1 closes 10
				// percent each frame.
				tmpV1 = new Vector3(seekItemPosition.x, 0f, seekItemPosition.z);
				tmpV = new Vector3(positionCat.x, 0f, positionCat.z);
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(tmpV1 - tmpV), catTurnSpeed);
			}
			break;
		// Entered in chase mode when no neighbour is closer to the player than the current point;
		// the cat faces the player until the timer ends, then decides again.
		case (int)CAT_STATUS.CAT_TURN_POINT_WAIT:
			timerCat -= 1f * Time.deltaTime;
			if (timerCat <= 0f) {
				stateCat = (int)CAT_STATUS.CAT_STAY_WAIT_TO_TIMER;
				goto case (int)CAT_STATUS.CAT_STAY_WAIT_TO_TIMER;
			}
			if (playerObj != null) {
				tmpV1 = new Vector3(playerObj.transform.position.x, 0f, playerObj.transform.position.z);
				tmpV = new Vector3(positionCat.x, 0f, positionCat.z);
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(tmpV1 - tmpV), catTurnSpeed);
			}
			break;
		case (int)CAT_STATUS.CAT_ESCAPE_TURN_POINT_WAIT:
			timerCat -= 1f * Time.deltaTime;
			if (timerCat <= 0f) {
				stateCat = (int)CAT_STATUS.CAT_ESCAPE_WAIT_TO_TIMER;
				goto case (int)CAT_STATUS.CAT_ESCAPE_WAIT_TO_TIMER;
			}
			if (ghostRunObj != null) {
				tmpV1 = new Vector3(ghostRunObj.transform.position.x, 0f, ghostRunObj.transform.position.z);
				tmpV = new Vector3(positionCat.x, 0f, positionCat.z);
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(tmpV1 - tmpV), catTurnSpeed);
			}
			break;
		case (int)CAT_STATUS.CAT_GO_STRAIGHT_TURN_180:
			// wait for the completion time
			timerCat -= 1f * Time.deltaTime;
			// Swapping from and to sends the cat back toward the point it came from.
			if (timerCat <= 0f) {
				// reverse destination point
				idxP = toPointIndex;
				toPointIndex = fromPointIndex;
				toPointPosition = gcObj.turnPoint[toPointIndex].positionTurnPoint;
				fromPointIndex = idxP;
				fromPointPosition = gcObj.turnPoint[fromPointIndex].positionTurnPoint;
				// status
				stateCat = (int)CAT_STATUS.CAT_GO_STRAT_TO_NEXT_POINT_OK;
				goto case (int)CAT_STATUS.CAT_GO_STRAT_TO_NEXT_POINT_OK;
			}
			// if door moves, then move
			if (catWaitDoor.windowStatus == SCHOOL_DOOR_WINDOW_OPEN) {
				// If the door opens during the turn, no swap happens and the cat keeps walking to
				// its original target.
				stateCat = (int)CAT_STATUS.CAT_GO_STRAT_TO_NEXT_POINT_OK;
				goto case (int)CAT_STATUS.CAT_GO_STRAT_TO_NEXT_POINT_OK;
			}
			break;
		// The reversal was already done at decision time, since toPointIndex was set to the point
		// just left, so the cat only needs to start walking.
		case (int)CAT_STATUS.CAT_STAY_TURN_180:
			// wait for the completion time
			timerCat -= 1f * Time.deltaTime;
			if (timerCat <= 0f) {
				// status
				stateCat = (int)CAT_STATUS.CAT_GO_STRAT_TO_NEXT_POINT_OK;
				goto case (int)CAT_STATUS.CAT_GO_STRAT_TO_NEXT_POINT_OK;
			}
			break;
		// Resting stop in the middle of a leg; afterwards walking restarts with a new random speed
		// and walking time toward the same target.
		case (int)CAT_STATUS.CAT_STAY_MILK:
			// wait for the completion time
			timerCat -= 1f * Time.deltaTime;
			if (timerCat <= 0f) {
				// status
				stateCat = (int)CAT_STATUS.CAT_GO_STRAT_TO_NEXT_POINT_OK;
				goto case (int)CAT_STATUS.CAT_GO_STRAT_TO_NEXT_POINT_OK;
			}
			break;
		// Decision on arriving at a point; the ghost check comes first, so a close ghost overrides
		// both chase and random walking.
		case (int)CAT_STATUS.CAT_STAY_WAIT_TO_TIMER:
			// ghost distance check
			if (ghostRunObj != null && catCompDistanceWithin(ghostRunObj.transform.position, transform.position, catEscapeGhostLengthShort)) {
				catSound(scObj.catVoice4);
				catSetAnimationOnce(gameObject, "CatSurprised");
				// Two seconds of facing the ghost before the escape point is chosen.
				timerCat = 2f;
				// status
				stateCat = (int)CAT_STATUS.CAT_ESCAPE_RUN_GHOST_WAIT_HALF_TURN;
				goto case (int)CAT_STATUS.CAT_ESCAPE_RUN_GHOST_WAIT_HALF_TURN;
			}
			// reset door hit
			hitDoor = false;
			// Arrival clears the door state so the next leg can react to a door again.
			catHeadCollider = null;
			// Version when calculating departure point
			if (toPointIndex != -1) {
				// A point with no neighbours is a dead end, and the cat stops there in the idle
				// state.
				if (gcObj.turnPoint[toPointIndex].nextPointCount == 0) {
					fromPointIndex = toPointIndex;
					stateCat = (int)CAT_STATUS.CAT_STAY_WAIT;
					goto case (int)CAT_STATUS.CAT_STAY_WAIT;
				}
				// open or approach
				if (catTouchCount >= catTouchFriendCount) {
					// Approaching the player
					if (playerObj != null) {
						// A result equal to the current point means no neighbour is closer to the
						// player, so the cat waits and faces the player instead of moving.
						idx = catChasePlayerNextPointIndex(toPointIndex, playerObj.transform.position);
						if (idx == -1) {
							fromPointIndex = toPointIndex;
							stateCat = (int)CAT_STATUS.CAT_STAY_WAIT;
							goto case (int)CAT_STATUS.CAT_STAY_WAIT;
						} else if (idx == toPointIndex) {
							// from and to are both set to the current point so that the next walk
							// leaves from here.
							fromPointIndex = toPointIndex;
							toPointPosition = gcObj.turnPoint[toPointIndex].positionTurnPoint;
							fromPointPosition = gcObj.turnPoint[fromPointIndex].positionTurnPoint;
							timerCat = catChaseWaitTimeOnPoint;
							catSetAnimationLoop(gameObject, "CatChaseWaitTurn");
							stateCat = (int)CAT_STATUS.CAT_TURN_POINT_WAIT;
							goto case (int)CAT_STATUS.CAT_TURN_POINT_WAIT;
						} else {
							fromPointIndex = toPointIndex;
							toPointIndex = idx;
							toPointPosition = gcObj.turnPoint[toPointIndex].positionTurnPoint;
							fromPointPosition = gcObj.turnPoint[fromPointIndex].positionTurnPoint;
							// rotation Version
							stateCat = (int)CAT_STATUS.CAT_GO_STRAT_TO_NEXT_POINT_OK;
							goto case (int)CAT_STATUS.CAT_GO_STRAT_TO_NEXT_POINT_OK;
						}
					} else {
						fromPointIndex = toPointIndex;
						stateCat = (int)CAT_STATUS.CAT_STAY_WAIT;
						goto case (int)CAT_STATUS.CAT_STAY_WAIT;
					}
				} else {
					// decide the next point by random
					idxP = UnityEngine.Random.Range(0, gcObj.turnPoint[toPointIndex].nextPointCount);
					// The draw covers every index from 0 to nextPointCount-1, e.g. 0, 1 or 2 with
					// three neighbours; an entry of -1 stops the cat, and entries below -1 match
					// neither branch, leaving the state as it is so a new draw happens next frame.
					idx = gcObj.turnPoint[toPointIndex].nextPointIndex[idxP];
					if (idx == -1) {
						fromPointIndex = toPointIndex;
						stateCat = (int)CAT_STATUS.CAT_STAY_WAIT;
						goto case (int)CAT_STATUS.CAT_STAY_WAIT;
					} else if (idx >= 0) {
						// Drawing the point just left turns the cat in place for a random time
						// between the short and long 180 timers before it walks back.
						if (idx != fromPointIndex) {
							// next position move
							fromPointIndex = toPointIndex;
							toPointIndex = idx;
							toPointPosition = gcObj.turnPoint[toPointIndex].positionTurnPoint;
							fromPointPosition = gcObj.turnPoint[fromPointIndex].positionTurnPoint;
							// status
							stateCat = (int)CAT_STATUS.CAT_GO_STRAT_TO_NEXT_POINT_OK;
							goto case (int)CAT_STATUS.CAT_GO_STRAT_TO_NEXT_POINT_OK;
						} else {
							// turn 180
							fromPointIndex = toPointIndex;
							// toPointIndex becomes the point just left, which sets up the walk
							// back once the turn ends.
							toPointIndex = idx;
							toPointPosition = gcObj.turnPoint[toPointIndex].positionTurnPoint;
							fromPointPosition = gcObj.turnPoint[fromPointIndex].positionTurnPoint;
							// standby timer
							timerCat = UnityEngine.Random.Range(catTimer180TurnShort, catTimer180TurnLong);
							catSetAnimationOnce(gameObject, "CatWalkTurn");
							// status
							stateCat = (int)CAT_STATUS.CAT_STAY_TURN_180;
							goto case (int)CAT_STATUS.CAT_STAY_TURN_180;
						}
					}
				}
			}
			break;
		case (int)CAT_STATUS.CAT_GO_STRAT_TO_NEXT_POINT_OK:
			// speed set
			tmpF = UnityEngine.Random.Range(1f - catSpeedWalkRandomRange, 1f + catSpeedWalkRandomRange);
			// The same random factor scales the walk animation, so the animation pace matches the
			// speed; e.g. walk 2 with factor 1.1 gives 2.2 units per second and animation speed
			// 1.1.
			speedCat = (toPointPosition - fromPointPosition).normalized * catSpeedWalk * tmpF;
			// walking stop timer set
			timerCat = UnityEngine.Random.Range(catTimerMilkWalkShort, catTimerMilkWalkLong);
			// animation
			catSetAnimationLoopSpeed(gameObject, "CatWalk", tmpF);
			// status
			stateCat = (int)CAT_STATUS.CAT_GO_STRAIGHT_OK;
			goto case (int)CAT_STATUS.CAT_GO_STRAIGHT_OK;
		case (int)CAT_STATUS.CAT_GO_STRAIGHT_OK:
			// calculate distance 
			tmpF1 = (positionCat - gcObj.turnPoint[toPointIndex].positionTurnPoint).sqrMagnitude;
			tmpV = positionCat + speedCat * Time.deltaTime;
			tmpF2 = (tmpV - gcObj.turnPoint[toPointIndex].positionTurnPoint).sqrMagnitude;
			if (tmpF1 < tmpF2) {
				stateCat = (int)CAT_STATUS.CAT_STAY_WAIT_TO_TIMER;
				goto case (int)CAT_STATUS.CAT_STAY_WAIT_TO_TIMER;
			}
			// if touch door
			if (hitDoor == false && catHeadCollider != null) {
				// Only the latest contact is examined and it is cleared afterwards whether or not
				// it is a door, so OnTriggerStay must report it again to count; the name must
				// match exactly after Trim.
				whName = catHeadCollider.gameObject.name.Trim();
				if (whName == "prefab_School_Door") {
					catWaitDoor = catHeadCollider.gameObject.GetComponent<SchoolDoor>();
					if (catWaitDoor != null && catWaitDoor.windowStatus != SCHOOL_DOOR_WINDOW_OPEN) {
						hitDoor = true;
						catHeadCollider = null;
						// standby timer
						timerCat = UnityEngine.Random.Range(catTimer180TurnShort, catTimer180TurnLong);
						catSetAnimationOnce(gameObject, "CatWalkTurn");
						// status
						stateCat = (int)CAT_STATUS.CAT_GO_STRAIGHT_TURN_180;
						goto case (int)CAT_STATUS.CAT_GO_STRAIGHT_TURN_180;
					}
				}
				catHeadCollider = null;
			}
			// movement
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(gcObj.turnPoint[toPointIndex].positionTurnPoint - positionCat), catTurnSpeed);
			// Facing uses the full vector to the target, without the flattened height used by the
			// waiting states.
			positionCat = tmpV;
			transform.position = tmpV;
			// Walking time left on this leg; when it runs out the cat stops to rest for a random
			// time.
			timerCat -= 1f * Time.deltaTime;
			if (timerCat < 0f) {
				// standby timer
				timerCat = UnityEngine.Random.Range(catTimerMilkRestShort, catTimerMilkRestLong);
				catSetAnimationLoop(gameObject, "CatMilk");
				stateCat = (int)CAT_STATUS.CAT_STAY_MILK;
				goto case (int)CAT_STATUS.CAT_STAY_MILK;
			}
			break;
		// Used after the surprise at a close ghost and when the current point is already the
		// farthest from the ghost; the cat faces the ghost, then the escape decision runs again.
		case (int)CAT_STATUS.CAT_ESCAPE_RUN_GHOST_WAIT_HALF_TURN:
			// wait for the completion time
			timerCat -= 1f * Time.deltaTime;
			if (timerCat <= 0f) {
				// status
				stateCat = (int)CAT_STATUS.CAT_ESCAPE_WAIT_TO_TIMER;
				goto case (int)CAT_STATUS.CAT_ESCAPE_WAIT_TO_TIMER;
			}
			if (ghostRunObj != null) {
				// rotation
				tmpV = new Vector3(ghostRunObj.transform.position.x, 0f, ghostRunObj.transform.position.z);
				tmpV1 = new Vector3(positionCat.x, 0f, positionCat.z);
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(tmpV - tmpV1), catTurnSpeed);
			}
			break;
		// Cautious pause once the ghost is far enough away; afterwards normal decisions resume.
		case (int)CAT_STATUS.CAT_ESCAPE_TURN_SURPRISED:
			// wait for the completion time
			timerCat -= 1f * Time.deltaTime;
			if (timerCat <= 0f) {
				// status
				stateCat = (int)CAT_STATUS.CAT_STAY_WAIT_TO_TIMER;
				goto case (int)CAT_STATUS.CAT_STAY_WAIT_TO_TIMER;
			}
			if (ghostRunObj != null) {
				// rotation
				tmpV = new Vector3(ghostRunObj.transform.position.x, 0f, ghostRunObj.transform.position.z);
				tmpV1 = new Vector3(positionCat.x, 0f, positionCat.z);
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(tmpV - tmpV1), catTurnSpeed);
			}
			break;
		// Entered after a closed door stops a run: after 2.5 seconds the cat reverses and runs
		// back, but if the door opens first it keeps running toward its target.
		case (int)CAT_STATUS.CAT_GO_STRAIGHT_TURN180_NEXT_POINT:
			// wait for the completion time
			timerCat -= 1f * Time.deltaTime;
			if (timerCat <= 0f) {
				// reverse destination point
				idxP = toPointIndex;
				toPointIndex = fromPointIndex;
				toPointPosition = gcObj.turnPoint[toPointIndex].positionTurnPoint;
				fromPointIndex = idxP;
				fromPointPosition = gcObj.turnPoint[fromPointIndex].positionTurnPoint;
				// status
				stateCat = (int)CAT_STATUS.CAT_ESCAPE_RUN_OK;
				goto case (int)CAT_STATUS.CAT_ESCAPE_RUN_OK;
			}
			// if door moves, then move
			if (catWaitDoor.windowStatus == SCHOOL_DOOR_WINDOW_OPEN) {
				// The door is read through catWaitDoor, set when the door was touched.
				stateCat = (int)CAT_STATUS.CAT_ESCAPE_RUN_OK;
				goto case (int)CAT_STATUS.CAT_ESCAPE_RUN_OK;
			}
			break;
		case (int)CAT_STATUS.CAT_ESCAPE_RUN_TURN180_NEXT_POINT:
			// wait for the completion time
			timerCat -= 1f * Time.deltaTime;
			if (timerCat <= 0f) {
				// status
				stateCat = (int)CAT_STATUS.CAT_ESCAPE_RUN_OK;
				goto case (int)CAT_STATUS.CAT_ESCAPE_RUN_OK;
			}
			break;
		// Escape decision: the cat calms down when the ghost is beyond the long distance,
		// otherwise it runs to the neighbour farthest from the ghost.
		case (int)CAT_STATUS.CAT_ESCAPE_WAIT_TO_TIMER:
			// ghost distance check
			if (ghostRunObj != null && catCompDistanceWithin(ghostRunObj.transform.position, transform.position, catEscapeGhostLengthLong) == false) {
				catSound(scObj.catVoice5);
				catSetAnimationLoop(gameObject, "CatCaution");
				timerCat = 3.5f;
				// status
				stateCat = (int)CAT_STATUS.CAT_ESCAPE_TURN_SURPRISED;
				goto case (int)CAT_STATUS.CAT_ESCAPE_TURN_SURPRISED;
			}
			// reset door hit
			hitDoor = false;
			// Clears the door state on arrival, as in the walking decision.
			catHeadCollider = null;
			// Version when calculating departure point
			if (toPointIndex != -1) {
				if (gcObj.turnPoint[toPointIndex].nextPointCount == 0) {
					fromPointIndex = toPointIndex;
					stateCat = (int)CAT_STATUS.CAT_STAY_WAIT;
					goto case (int)CAT_STATUS.CAT_STAY_WAIT;
				}
				// moving away from the ghost
				if (ghostRunObj != null) {
					// A result equal to the current point means no neighbour is farther from the
					// ghost, so the cat waits on the point watching it.
					idx = catEscapeGhostNextPointIndex(toPointIndex, ghostRunObj.transform.position);
					if (idx == -1) {
						fromPointIndex = toPointIndex;
						stateCat = (int)CAT_STATUS.CAT_STAY_WAIT;
						goto case (int)CAT_STATUS.CAT_STAY_WAIT;
					} else if (idx == toPointIndex) {
						fromPointIndex = toPointIndex;
						toPointPosition = gcObj.turnPoint[toPointIndex].positionTurnPoint;
						fromPointPosition = gcObj.turnPoint[fromPointIndex].positionTurnPoint;
						timerCat = catEscapeWaitTimeOnPoint;
						catSetAnimationLoop(gameObject, "CatCaution");
						stateCat = (int)CAT_STATUS.CAT_ESCAPE_RUN_GHOST_WAIT_HALF_TURN;
						goto case (int)CAT_STATUS.CAT_ESCAPE_RUN_GHOST_WAIT_HALF_TURN;
					} else {
						fromPointIndex = toPointIndex;
						toPointIndex = idx;
						toPointPosition = gcObj.turnPoint[toPointIndex].positionTurnPoint;
						fromPointPosition = gcObj.turnPoint[fromPointIndex].positionTurnPoint;
						// status
						stateCat = (int)CAT_STATUS.CAT_ESCAPE_RUN_OK;
						goto case (int)CAT_STATUS.CAT_ESCAPE_RUN_OK;
					}
				} else {
					// Without a ghost object the normal walking decision takes over.
					stateCat = (int)CAT_STATUS.CAT_STAY_WAIT_TO_TIMER;
					goto case (int)CAT_STATUS.CAT_STAY_WAIT_TO_TIMER;
				}
			}
			break;
		// Running uses catSpeedRun with no random spread; the timer is zeroed and the run state
		// never counts it down, so runs have no resting stop.
		case (int)CAT_STATUS.CAT_ESCAPE_RUN_OK:
			// speed set
			speedCat = (toPointPosition - fromPointPosition).normalized * catSpeedRun;
			// walking stop timer set
			timerCat = 0f;
			// animation
			catSetAnimationLoop(gameObject, "CatRun");
			// status
			stateCat = (int)CAT_STATUS.CAT_ESCAPE_RUN_OK_OK;
			goto case (int)CAT_STATUS.CAT_ESCAPE_RUN_OK_OK;
		case (int)CAT_STATUS.CAT_ESCAPE_RUN_OK_OK:
			// calculate distance 
			tmpF1 = (positionCat - gcObj.turnPoint[toPointIndex].positionTurnPoint).sqrMagnitude;
			tmpV = positionCat + speedCat * Time.deltaTime;
			tmpF2 = (tmpV - gcObj.turnPoint[toPointIndex].positionTurnPoint).sqrMagnitude;
			if (tmpF1 < tmpF2) {
				stateCat = (int)CAT_STATUS.CAT_ESCAPE_WAIT_TO_TIMER;
				goto case (int)CAT_STATUS.CAT_ESCAPE_WAIT_TO_TIMER;
			}
			// if touch door
			if (hitDoor == false && catHeadCollider != null) {
				whName = catHeadCollider.gameObject.name.Trim();
				if (whName == "prefab_School_Door") {
					catWaitDoor = catHeadCollider.gameObject.GetComponent<SchoolDoor>();
					if (catWaitDoor != null && catWaitDoor.windowStatus != SCHOOL_DOOR_WINDOW_OPEN) {
						// A closed door during a run plays a voice and starts a fixed 2.5 second
						// turn, instead of the random turn length used while walking.
						catSound(scObj.catVoice3);
						hitDoor = true;
						catHeadCollider = null;
						// standby timer
						timerCat = 2.5f;
						catSetAnimationOnce(gameObject, "CatWalkTurn");
						// status
						stateCat = (int)CAT_STATUS.CAT_GO_STRAIGHT_TURN180_NEXT_POINT;
						goto case (int)CAT_STATUS.CAT_GO_STRAIGHT_TURN180_NEXT_POINT;
					}
				}
				catHeadCollider = null;
			}
			// movement
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(gcObj.turnPoint[toPointIndex].positionTurnPoint - positionCat), catTurnSpeed);
			// positionCat and transform move together so later distance checks see the new spot.
			positionCat = tmpV;
			transform.position = tmpV;
			break;
		default:
			break;
		}
	}
	//------------------------------------------------------------------------------
	void OnTriggerStay(Collider col) {
		// When several colliders overlap, the last one reported replaces the earlier ones; Update
		// clears it after reading.
		if (col != null) {
			catHeadCollider = col;
		}
	}
	//------------------------------------------------------------------------------
	int catChasePlayerNextPointIndex(int searchPointIndex, Vector3 playerPosition) {
		// Returns the neighbour of searchPointIndex closest to the player, or searchPointIndex
		// itself when no neighbour is strictly closer, and -1 for an out-of-range index or a point
		// without neighbours; e.g. player 3 units from the point and neighbours 5 and 2 units away
		// returns the one 2 away.
		int RV = 0;
		int idx = 0;
		float tmpF = 0f;
		float tmpF1 = 0f;
		
		RV = -1;
		if (searchPointIndex <= -1) {
			return RV;
		}
		if (searchPointIndex >= gcObj.turnPointCount) {
			return RV;
		}
		// Starting with the current point as the best makes staying put the default.
		RV = searchPointIndex;
		tmpF = (playerPosition - gcObj.turnPoint[searchPointIndex].positionTurnPoint).sqrMagnitude;
		idx = gcObj.turnPoint[searchPointIndex].nextPointCount - 1;
		if (idx < 0) {
			return -1;
		}
		// Neighbours are scanned from last to first and only strictly closer ones replace the
		// best, so on a tie the one later in the list wins.
		for (; idx >= 0; idx--) {
			tmpF1 = (playerPosition - gcObj.turnPoint[gcObj.turnPoint[searchPointIndex].nextPointIndex[idx]].positionTurnPoint).sqrMagnitude;
			if (tmpF > tmpF1) {
				tmpF = tmpF1;
				RV = gcObj.turnPoint[searchPointIndex].nextPointIndex[idx];
			}
		}
		return RV;
	}
	//------------------------------------------------------------------------------
	int catEscapeGhostNextPointIndex(int searchPointIndex, Vector3 ghostPosition) {
		// Mirror of the chase search: returns the neighbour strictly farther from the ghost than
		// the current point and farther than the others, else the current point, or -1 for a bad
		// index or no neighbours; e.g. ghost 2 units from the point with neighbours 1 and 4 away
		// returns the one 4 away.
		int RV = 0;
		int idx = 0;
		float tmpF = 0f;
		float tmpF1 = 0f;
		
		RV = -1;
		if (searchPointIndex <= -1) {
			return RV;
		}
		if (searchPointIndex >= gcObj.turnPointCount) {
			return RV;
		}
		// Keeping the current point as the starting best lets the caller wait in place when every
		// neighbour is nearer the ghost.
		RV = searchPointIndex;
		tmpF = (ghostPosition - gcObj.turnPoint[searchPointIndex].positionTurnPoint).sqrMagnitude;
		idx = gcObj.turnPoint[searchPointIndex].nextPointCount - 1;
		if (idx < 0) {
			return -1;
		}
		for (; idx >= 0; idx--) {
			tmpF1 = (ghostPosition - gcObj.turnPoint[gcObj.turnPoint[searchPointIndex].nextPointIndex[idx]].positionTurnPoint).sqrMagnitude;
			if (tmpF < tmpF1) {
				tmpF = tmpF1;
				RV = gcObj.turnPoint[searchPointIndex].nextPointIndex[idx];
			}
		}
		return RV;
	}
	//------------------------------------------------------------------------------
	bool catCompDistanceWithin(Vector3 position1, Vector3 position2, float compSqrDistance) {
		// Compares the squared distance with the threshold strictly, so the threshold is a squared
		// length; e.g. points 3 apart with 9 give false, with 10 give true.
		if ((position1 - position2).sqrMagnitude < compSqrDistance) {
			return true;
		}
		return false;
	}
	//------------------------------------------------------------------------------
	bool catSetAnimationLoopSpeed(GameObject gameObj, string animationName, float rangeAnimetionSpeed) {
		// Loops the clip at the given speed and records name, speed and wrap mode for
		// catSetAnimationBefore.
		if (gameObj != null) {
			gameObj.animation[animationName].speed = rangeAnimetionSpeed;
			gameObj.animation.wrapMode = WrapMode.Loop;
			gameObj.animation.CrossFade(animationName);
			// keep animation
			catKeepAnimationName = animationName;
			catKeepAnimationSpeed = rangeAnimetionSpeed;
			catKeepAnimationWrapMode = WrapMode.Loop;
			return true;
		}
		return false;
	}
	//------------------------------------------------------------------------------
	bool catSetAnimationLoop(GameObject gameObj, string animationName) {
		if (gameObj != null) {
			gameObj.animation[animationName].speed = 1f;
			gameObj.animation.wrapMode = WrapMode.Loop;
			gameObj.animation.CrossFade(animationName);
			// keep animation
			catKeepAnimationName = animationName;
			catKeepAnimationSpeed = 1f;
			catKeepAnimationWrapMode = WrapMode.Loop;
			return true;
		}
		return false;
	}
	//------------------------------------------------------------------------------
	bool catSetAnimationPingClampForever(GameObject gameObj, string animationName) {
		if (gameObj != null) {
			gameObj.animation[animationName].speed = 1f;
			gameObj.animation.wrapMode = WrapMode.ClampForever;
			gameObj.animation.CrossFade(animationName);
			// keep animation
			catKeepAnimationName = animationName;
			catKeepAnimationSpeed = 1f;
			catKeepAnimationWrapMode = WrapMode.ClampForever;
			return true;
		}
		return false;
	}
	//------------------------------------------------------------------------------
	bool catSetAnimationOnce(GameObject gameObj, string animationName) {
		if (gameObj != null) {
			gameObj.animation[animationName].speed = 1f;
			gameObj.animation.wrapMode = WrapMode.Once;
			gameObj.animation.CrossFade(animationName);
			// keep animation
			catKeepAnimationName = animationName;
			catKeepAnimationSpeed = 1f;
			catKeepAnimationWrapMode = WrapMode.Once;
			return true;
		}
		return false;
	}
	//------------------------------------------------------------------------------
	bool catSetAnimationLoopNoKeep(GameObject gameObj, string animationName) {
		if (gameObj != null) {
			gameObj.animation[animationName].speed = 1f;
			gameObj.animation.wrapMode = WrapMode.Loop;
			gameObj.animation.CrossFade(animationName);
			return true;
		}
		return false;
	}
	//------------------------------------------------------------------------------
	bool catSetAnimationBefore(GameObject gameObj) {
		// Replays the last kept animation with its recorded speed and wrap mode; the touch wait's
		// own animation is never recorded, so this returns to what played before the touch.
		if (gameObj != null) {
			gameObj.animation[catKeepAnimationName].speed = catKeepAnimationSpeed;
			gameObj.animation.wrapMode = catKeepAnimationWrapMode;
			gameObj.animation.CrossFade(catKeepAnimationName);
			return true;
		}
		return false;
	}
	//------------------------------------------------------------------------------
	public bool catSound(AudioClip soundData) {
		// Plays the clip once on this object's AudioSource, replacing whatever it was playing; a
		// null clip returns false and leaves playback alone.
		if (soundData != null) {
			audio.clip = soundData;
			audio.loop = false;
			audio.Play();
			return true;
		}
		return false;
	}
	//------------------------------------------------------------------------------
	bool catSeekItem(int idxItem) {
		// Maps item numbers 1 to 3 to tag names and stores in seekItemPosition the tagged object
		// nearest the cat; any other number returns false without touching seekItemPosition.
		string	nameItem;
		float	tmpF = 0f;
		float	nearDist = 9999f;
		Vector3	tmpV = Vector3.zero;
		// Fallback target when no item is close enough: the entrance door if present, otherwise
		// the origin.
		GameObject	currentSearchItemDoor = GameObject.Find("prefab_School_Door_Entrance");

		if (currentSearchItemDoor != null) {
			tmpV = currentSearchItemDoor.transform.position;
		}
		switch (idxItem) {
		case 1:
			nameItem = "prefab_Castana";
			break;
		case 2:
			nameItem = "prefab_Pencilcase";
			break;
		case 3:
			nameItem = "prefab_Recorder";
			break;
		default:
			return false;
		}
		// get item list
		GameObject[]	itemListObj = GameObject.FindGameObjectsWithTag(nameItem);
		// search

		foreach (GameObject readItem in itemListObj) {
			if (readItem != null) {
				tmpF = (positionCat - readItem.transform.position).sqrMagnitude;
				// Squared distances start from 9999, so only items within about 100 units can be
				// chosen.
				if (tmpF < nearDist) {
					nearDist = tmpF;
					tmpV = readItem.transform.position;
				}
			}
		}
		// result
		if (nearDist < 9999f) {
			seekItemPosition = tmpV;
			return true;
		}
		seekItemPosition = tmpV;
		return false;
	}

}

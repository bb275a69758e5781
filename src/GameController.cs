/*
 * Runs one game scene from a single MonoBehaviour. Awake reads marker objects tagged for event
 * points, turn points and items into the eventPoint and turnPoint arrays, spawns item prefabs at
 * the item markers, and then destroys every marker. After that, all scene logic works from those
 * arrays. Each frame, Update first handles the Android back key and the ghost status codes 90, 92
 * and 95. It then raycasts a tap and dispatches on the name of the hit object. Every fifth frame
 * it tests the player against the event point boxes and calls the matching footEvent method. Most
 * ghost scenes share one pairing: set ghostObj.ghostAppearPointName, then set ghostStatus to -1.
 * The menu methods pause the game through Time.timeScale, and quitGame saves the language setting
 * before a chain of Invoke delays.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Awake sets this to -1, 1 on Android or 2 on iPhone. Within this class only the value 1 is
	/// tested, to let Escape open the menu.
	/// </summary>
	public int targetMachine;

	/// <summary>
	/// Copied from Screen once in Awake and not refreshed if the resolution changes later.
	/// </summary>
	public int screenWidth;
	public int screenHeight;

	/// <summary>
	/// Tap window in screen pixels, set in Awake to the middle half of the width and the full
	/// height. On an 800-pixel-wide screen, x from 200 to 600 is accepted.
	/// </summary>
	public float tapObjectArea_x_left;
	public float tapObjectArea_x_right;
	public float tapObjectArea_y_top;
	public float tapObjectArea_y_bottom;
	
	public Vector3 catPosition;
	public Vector3 ghostPosition;
	/// <summary>
	/// Maximum ray length that SearchTapGameObject uses for taps.
	/// </summary>
	public float searchReachLength;

	/// <summary>
	/// Number of used slots in eventPoint, filled in Awake. All loops over eventPoint stop here
	/// rather than at the array length.
	/// </summary>
	public int eventPointCount;
	public int turnPointCount;
	/// <summary>
	/// Frames to wait between event point checks. With 4, the counter runs 4, 3, 2, 1, 0 and fires
	/// on -1, so a check runs every fifth frame.
	/// </summary>
	public int eventPointSearchInterval;
	public int eventPointSearchIntervalNow;
	/// <summary>
	/// Index of the last dispatched event point. The same index returned twice in a row is not
	/// dispatched again, and -1 lets the first hit always dispatch.
	/// </summary>
	[SerializeField] private int eventPointBefore = -1;

	/// <summary>
	/// Scratch slot reused by many methods for GameObject.Find results. Its value between calls has
	/// no meaning.
	/// </summary>
	private GameObject gameObj;
	private GameObject[] eventPointGameObjects;
	private GameObject[] turnPointGameObjects;
	private GameObject[] itemGameObjects;

	[SerializeField] private Canvas menuW;
	[SerializeField] private Canvas menuOpenButton;
	[SerializeField] private Canvas menuAbout;
	[SerializeField] private Toggle menuWDToggle;
	[SerializeField] private Button menuButton;
	[SerializeField] private Image menuItemImage;
	[SerializeField] private Toggle toggleJapanese;

	[SerializeField] private TextAdvice textAdviceObj;
	[SerializeField] private ItemInfo itemInfoObj;
	/// <summary>
	/// Index 0 is shown in the menu at start and index lookingItemIdx after the paper event, so the
	/// array needs at least four sprites.
	/// </summary>
	[SerializeField] private Sprite[] lookingItems;
	[SerializeField] private string[] lookingItemPrefabName;
	/// <summary>
	/// Target item kind, from 1 to 3. 1 is the castanet, 2 the pencil case and 3 the recorder,
	/// matching the prefab names used in Awake and tapItems.
	/// </summary>
	public int lookingItemIdx;
	/// <summary>
	/// Target items found so far. tapItems raises it and compares it with lookingItemCount.
	/// </summary>
	[SerializeField] private int lookingItemCountNow;
	/// <summary>
	/// Number of target items spawned in Awake. The ending at the entrance door needs
	/// lookingItemCountNow to equal it.
	/// </summary>
	[SerializeField] private int lookingItemCount;
	/// <summary>
	/// Sets the guide pads' visibility in Awake; showGuiGuide flips it.
	/// </summary>
	[SerializeField] private bool showGuidePad = true;
	[SerializeField] private GUITexture guidePadLeft;
	[SerializeField] private GUITexture guidePadRight;

	[SerializeField] private GameObject fadeInOut;
	public GameObject playerObj;
	public PlayerHead playerHeadObj;
	public GameObject cameraObj;

	public PropCat catObj;
	public PropGhostGirlRun ghostObj;
	public PropGhostGirlFace gfaceObj;

	[SerializeField] private SoundController scObj;
	[SerializeField] private SoundControllerMenu scmObj;
	[SerializeField] private SoundControllerBGM scbgmObj;
	public CanvasFadeInOut scrfadeObj;

	[SerializeField] private WordData wdObj;
	
	[SerializeField] private AdMobController admobObj;
	/// <summary>
	/// Respawns since the last interstitial ad. It is reset to 0 in Awake and whenever an ad is
	/// shown.
	/// </summary>
	private int admobCountNow;
	/// <summary>
	/// An interstitial is shown on every admobCount-th respawn; with 3, on respawns 3, 6, 9 and so
	/// on.
	/// </summary>
	[SerializeField] private int admobCount = 3;

	/// <summary>
	/// Written by SetRespown. DoRespown reads only respPosition.
	/// </summary>
	public Vector3 respPosition;
	public Vector3 respRotation;

	/// <summary>
	/// Fixed capacities. A scene with more than 100 event markers or 200 turn markers makes the
	/// copy loops in Awake throw IndexOutOfRangeException.
	/// </summary>
	public structEventPoint[] eventPoint = new structEventPoint[100];
	public structTurnPoint[] turnPoint = new structTurnPoint[200];

	void Awake()
	{
		// Minute plus second gives a seed from 0 to 118.
		UnityEngine.Random.seed = DateTime.Now.Minute + DateTime.Now.Second;
		// Loads the language choice into wdObj before any text is shown.
		loadGameData();
		if (fadeInOut)
		{
			// Enables the fade canvas before screenFadeIn is started at the end of Awake.
			fadeInOut.GetComponent<Canvas>().enabled = true;
		}
		targetMachine = -1;
		if (Application.platform == RuntimePlatform.Android)
		{
			targetMachine = 1;
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			targetMachine = 2;
		}
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		// Integer division: a width of 1366 gives 341 on the left and 1025 on the right.
		tapObjectArea_x_left = screenWidth / 4;
		tapObjectArea_x_right = screenWidth - tapObjectArea_x_left;
		// Top 0 and bottom equal to the height, so the whole vertical range is accepted.
		tapObjectArea_y_top = 0.0f;
		tapObjectArea_y_bottom = screenHeight - tapObjectArea_y_top;

		eventPointSearchInterval = 4;
		eventPointSearchIntervalNow = 0;
		eventPointCount = 0;
		// Each marker is copied into a struct and destroyed. The first qualifying point in array
		// order wins each check, and that order is whatever FindGameObjectsWithTag returns.
		eventPointGameObjects = GameObject.FindGameObjectsWithTag("EventPointArrow");
		foreach (GameObject arrowObj in eventPointGameObjects)
		{
			MarkingArrow ma = arrowObj.GetComponent<MarkingArrow>();
			eventPoint[eventPointCount].disabled = ma.disabled;
			eventPoint[eventPointCount].done = false;
			eventPoint[eventPointCount].revive = ma.revive;
			eventPoint[eventPointCount].positionEventPoint = ma.transform.position;
			eventPoint[eventPointCount].angleEventPoint = ma.transform.eulerAngles;
			eventPoint[eventPointCount].scaleEventPoint = ma.transform.localScale;
			eventPoint[eventPointCount].allowDegree = ma.useRotation;
			eventPoint[eventPointCount].intervalTime = ma.IntervalTime;
			// An endTime of 0 means no cooldown is pending.
			eventPoint[eventPointCount].endTime = 0;
			eventPoint[eventPointCount].repeatCount = ma.repeat;
			eventPoint[eventPointCount].randomEvent = ma.randomEvent;
			// Names are trimmed so the exact string comparisons in checkEventPointDoneByName
			// match. Empty relay and not names are skipped by the checks.
			eventPoint[eventPointCount].eventName = ma.eventName.Trim();
			eventPoint[eventPointCount].relayEventName1 = ma.relayEventName1.Trim();
			eventPoint[eventPointCount].relayEventName2 = ma.relayEventName2.Trim();
			eventPoint[eventPointCount].relayEventName3 = ma.relayEventName3.Trim();
			eventPoint[eventPointCount].relayEventName4 = ma.relayEventName4.Trim();
			eventPoint[eventPointCount].relayEventName5 = ma.relayEventName5.Trim();
			eventPoint[eventPointCount].notEventName1 = ma.notEventName1.Trim();
			eventPoint[eventPointCount].notEventName2 = ma.notEventName2.Trim();
			// Destroy takes effect at the end of the frame, after the component values have been
			// copied.
			GameObject.Destroy(arrowObj);
			eventPointCount++;
		}

		turnPointCount = 0;
		turnPointGameObjects = GameObject.FindGameObjectsWithTag("turnPointArrow");
		foreach (GameObject arrowObj in turnPointGameObjects)
		{
			MarkingArrowTurn ta = arrowObj.GetComponent<MarkingArrowTurn>();
			turnPoint[turnPointCount].turnPointName = ta.turnPointName.Trim();
			turnPoint[turnPointCount].positionTurnPoint = ta.transform.position;
			turnPoint[turnPointCount].angleTurnPoint = ta.transform.eulerAngles;
			ta.turnPointIndex = turnPointCount;
            // Names are stored now and turned into indexes only after all markers are read,
            // because a name may refer to a marker that comes later.
            turnPoint[turnPointCount].nextPointName = new string[8];
            turnPoint[turnPointCount].nextPointName[0] = ta.nextPointName[0].Trim();
            turnPoint[turnPointCount].nextPointName[1] = ta.nextPointName[1].Trim();
            turnPoint[turnPointCount].nextPointName[2] = ta.nextPointName[2].Trim();
            turnPoint[turnPointCount].nextPointName[3] = ta.nextPointName[3].Trim();
            turnPoint[turnPointCount].nextPointName[4] = ta.nextPointName[4].Trim();
            turnPoint[turnPointCount].nextPointName[5] = ta.nextPointName[5].Trim();
            turnPoint[turnPointCount].nextPointName[6] = ta.nextPointName[6].Trim();
            turnPoint[turnPointCount].nextPointName[7] = ta.nextPointName[7].Trim();
			turnPoint[turnPointCount].nextPointIndex = new int[8];
			turnPoint[turnPointCount].toNext = ta.toNext.Trim();
			turnPoint[turnPointCount].toPrev = ta.toPrev.Trim();
			turnPoint[turnPointCount].ghostState = ta.ghostState;
			turnPoint[turnPointCount].ghostColorSwitch = ta.ghostColorSwitch;
			// Stored squared: a marker run length of 5 is kept as 25.
			turnPoint[turnPointCount].ghostRunLength = ta.ghostRunLength * ta.ghostRunLength;
			turnPoint[turnPointCount].ghostColorSwitch = ta.ghostColorSwitch;
			turnPoint[turnPointCount].ghostLifeTime = ta.ghostLifeTime;
			turnPoint[turnPointCount].ghostRunSpeed = ta.ghostRunSpeed;
			turnPoint[turnPointCount].ghostKindMesh = ta.ghostKindMesh;
			turnPoint[turnPointCount].ghostScale = ta.ghostScale;
			GameObject.Destroy(arrowObj);
			turnPointCount++;
		}
		// Second pass resolving names to indexes. Empty or unknown names give -1 and are not
		// counted in nextPointCount, but slots are not compacted. Names {"A", "", "B", …} can give
		// indexes {3, -1, 7, -1, …} with a count of 2.
		if (turnPointCount > 0)
		{
			for (int ti = 0; ti < turnPointCount; ti++)
			{
				int nc = 0;
				for (int tin = 0; tin < 8; tin++)
				{
					turnPoint[ti].nextPointIndex[tin] = turnPointIndexByName(turnPoint[ti].nextPointName[tin], turnPointCount);
					if (turnPoint[ti].nextPointIndex[tin] != -1) nc++;
				}
				turnPoint[ti].nextPointCount = nc;
				turnPoint[ti].toNextIndex = turnPointIndexByName(turnPoint[ti].toNext, turnPointCount);
				turnPoint[ti].toPrevIndex = turnPointIndexByName(turnPoint[ti].toPrev, turnPointCount);
			}
		}
		lookingItemCount = 0;
		// The integer Range has an exclusive upper bound, so the target is 1, 2 or 3.
		lookingItemIdx = UnityEngine.Random.Range(1, 4);
		// The menu shows the generic sprite until tapEventPaperFromGhost2 reveals the target.
		menuItemImage.sprite = lookingItems[0];
		itemInfoObj.eraseItemInfo();
		itemGameObjects = GameObject.FindGameObjectsWithTag("itemArrow");
        string prefabName = String.Empty;
		foreach (GameObject arrowObj in itemGameObjects)
		{
			MarkingArrowItem ia = arrowObj.GetComponent<MarkingArrowItem>();
			// An indispensable marker always spawns the current target kind and adds one to
			// lookingItemCount. An item type with no matching case would leave it empty.
			if (ia.indispensable == true)
			{
				switch (lookingItemIdx)
				{
				case 2:
					prefabName = "prefab_Pencilcase";
					break;
				case 1:
					prefabName = "prefab_Castana";
					break;
				case 3:
					prefabName = "prefab_Recorder";
					break;
				default:
					prefabName = String.Empty;
					break;
				}
				if (prefabName != String.Empty)
				{
					// Instantiate gives the copy a name ending in "(Clone)", which the tap switch
					// in Update and tapItems rely on.
					Instantiate(Resources.Load(prefabName), arrowObj.transform.position, arrowObj.transform.rotation);
					lookingItemCount++;
				}
			}
			else
			{
				// Range(1, 12) returns 1 to 11. Values 1 and 2 spawn a castanet or recorder and
				// count toward the total only when that kind is the target; 3 to 5 spawn other
				// props; 6 to 11 leave the spot empty.
				switch (UnityEngine.Random.Range(1, 12))
				{
				case 0:
					prefabName = "prefab_Pencilcase";
					if (lookingItemIdx == 2) lookingItemCount++;
					break;
				case 1:
					prefabName = "prefab_Castana";
					if (lookingItemIdx == 1) lookingItemCount++;
					break;
				case 2:
					prefabName = "prefab_Recorder";
					if (lookingItemIdx == 3) lookingItemCount++;
					break;
				case 3:
					prefabName = "prefab_Shoe_l";
					break;
				case 4:
					prefabName = "prefab_Shoe_r";
					break;
				case 5:
					prefabName = "prefab_Textbook_Japonica";
					break;
				default:
					prefabName = String.Empty;
					break;
				}
				if (prefabName != String.Empty)
				{
					Instantiate(Resources.Load(prefabName), arrowObj.transform.position, arrowObj.transform.rotation);
				}
			}
			GameObject.Destroy(arrowObj);
		}
		// Dark grey ambient light for the whole scene.
		RenderSettings.ambientLight = new Color32(34, 34, 34, 0x01);
		scrfadeObj.screenFadeIn ();
		if (showGuidePad == true)
		{
			guidePadLeft.enabled = true;
			guidePadRight.enabled = true;
		}
		else
		{
			guidePadLeft.enabled = false;
			guidePadRight.enabled = false;
		}
		admobCountNow = 0;
	}

	/// <summary>
	/// Linear search over the first countPoint entries, comparing trimmed names. The first
	/// duplicate wins, and an empty name or a negative count returns -1. A null name throws at
	/// Trim.
	/// </summary>
	public int turnPointIndexByName(string turnPointName, int countPoint)
	{
		if (countPoint < 0) return -1;
		string pointName = turnPointName.Trim();
		if (pointName.Length > 0)
		{
			for (int t1 = 0; t1 < countPoint; t1++)
			{
				if (turnPoint[t1].turnPointName.Trim() == pointName)
				{
					return t1;
				}
			}
		}
		return -1;
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// On Android the back key arrives as KeyCode.Escape.
		if (targetMachine == 1)
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				scmObj.playSoundClickB();
				openMenuWindow();
			}
		}
		// Status 90 or 92 freezes all tap handling and event point checks for that frame.
		if (ghostObj.ghostStatus == 90)
		{
			return;
		}
		if (ghostObj.ghostStatus == 92)
		{
			return;
		}
		// Status 95 keeps returning until the fade finishes. Then, in a single frame, it respawns
		// the player, re-arms revive points, resets the ghost and starts the fade-in.
		if (ghostObj.ghostStatus == 95)
		{
			if (scrfadeObj.fadeFin) {
				DoRespown();
				// Same pairing as elsewhere in this class: appear point name first, then status
				// -1.
				ghostObj.ghostAppearPointName = "ghost_default";
				ghostObj.ghostStatus = -1;
				gfaceObj.appear = false;
				// Re-arms event points marked revive so their scenes can replay after a respawn.
				revivedEventPointDone();
				scrfadeObj.screenFadeIn ();
				// Counts this respawn and, at the threshold, shows an ad and requests the next
				// one.
				admobCountNow++;
				if (admobCountNow >= admobCount)
				{
					admobCountNow = 0;
					admobObj.ShowInterstitial();
					admobObj.RequestInterstitial();
				}
			}
			return;
		}
		// Both the touch count and the mouse-up test must hold, and the position is taken from
		// touch 0.
		if (Input.touchCount > 0 && Input.GetMouseButtonUp(0))
		{
			Vector2 tapPosition = Input.GetTouch(0).position;
			if (CheckTapAreaIn(tapPosition) == true)
			{
				// Ray from the main camera through the tap. The object named here is the one that
				// owns the hit collider.
				GameObject tapGameObject = SearchTapGameObject(tapPosition, searchReachLength);
				if (tapGameObject)
				{
					// Dispatch by the hit object's name. Variants named _DNO, souko or teachers2
					// get touch code 3 where the base objects get 1.
					switch (tapGameObject.name)
					{
					case "prefab_School_Window":
					case "prefab_School_Window_gata1":
						// 教室のガタガタ窓
						SchoolWindow swindow = tapGameObject.GetComponent<SchoolWindow>();
						if (swindow)
						{
							swindow.touch = 1;
						}
						break;
					case "prefab_School_Window_teachers":
						// 職員室の窓
						SchoolWindow swindow3 = tapGameObject.GetComponent<SchoolWindow>();
						if (swindow3)
						{
							swindow3.touch = 1;
							// The done flag makes the teachers' ghost scene happen only on the
							// first tap.
							if (swindow3.done == false)
							{
								tapEventGhostTeachers();
								swindow3.done = true;
							}
						}
						break;
					case "prefab_School_Window_DNO":
					case "prefab_School_Window_souko":
					case "prefab_School_Window_teachers2":
						// 教室の窓，倉庫の窓，職員室の窓（ガタガタ状態）
						SchoolWindow swindow2 = tapGameObject.GetComponent<SchoolWindow>();
						if (swindow2)
						{
							swindow2.touch = 3;
						}
						break;
					case "prefab_School_Door":
						// 3箇所の教室のドア
						SchoolDoor sdoor1 = tapGameObject.GetComponent<SchoolDoor>();
						if (sdoor1)
						{
							sdoor1.touch = 1;
						}
						break;
					case "prefab_School_Door_Entrance":
						// 校長室横の正面玄関ドア
						SchoolDoor sdoor2 = tapGameObject.GetComponent<SchoolDoor>();
						if (sdoor2)
						{
							// Three branches. While done is false the door just takes touch 1.
							// Once footEventEntranceClose has set done, and with all target items
							// found and the ghost not already at 98, the ending starts. Any other
							// case gets touch 3 and possibly a hint.
							if (sdoor2.done == false)
							{
								sdoor2.touch = 1;
							}
							else if ((ghostObj.ghostStatus != 98) && (lookingItemCountNow == lookingItemCount))
							{
								sdoor2.touch = 1;
								// Status 98 blocks this branch from running twice.
								ghostObj.ghostStatus = 98;
								gameObj = GameObject.Find("prefab_GhostBoy_Last");
								if (gameObj)
								{
									PropAppear pa = gameObj.GetComponent<PropAppear>();
									if (pa) 
									{
										pa.appear = true;
									}
								}
								scbgmObj.statusBGM = 11;
								// Invoke runs on scaled time, so opening the menu (timeScale 0)
								// holds these 1, 5 and 14 second steps. The method names are
								// strings, so renaming a target method silently breaks the call.
								Invoke ("lastGhostBGM", 1.0f);
								Invoke("lastGhostFadeStart", 5.0f);
								Invoke ("lastGhostGoEnding", 14.0f);
							}
							else
							{
								sdoor2.touch = 3;
								// The hint appears only for a partial find: none found or all
								// found shows nothing.
								if ((lookingItemCountNow > 0) && (lookingItemCountNow < lookingItemCount))
								{
									textAdviceObj.textAdv(wdObj.wordLine(15), 5.0f);
								}
							}
						}
						break;
					case "prefab_School_Door_teachers":
						// 職員室のドア
						SchoolDoor sdoor3 = tapGameObject.GetComponent<SchoolDoor>();
						if (sdoor3)
						{
							sdoor3.touch = 1;
							if (sdoor3.done == false)
							{
								sdoor3.done = true;
								// The window opens 4 seconds after the first tap on this door.
								Invoke("tapEventOpenTeachersWindow", 4.0f);
							}
						}
						break;
					case "prefab_School_Door_Room2":
					case "prefab_School_Door_DNO":
					case "prefab_School_Door_Entrance_DNO":
						// 3箇所のドアアニメ中
						SchoolDoor sdoor4 = tapGameObject.GetComponent<SchoolDoor>();
						if (sdoor4)
						{
							sdoor4.touch = 3;
						}
						break;
					case "prefab_School_ToiletDoor":
						SchoolToiletDoor sdoor5 = tapGameObject.GetComponent<SchoolToiletDoor>();
						if (sdoor5)
						{
							sdoor5.touch = 1;
						}
						break;
					case "prefab_School_ToiletDoor_DNO":
						SchoolToiletDoor sdoor6 = tapGameObject.GetComponent<SchoolToiletDoor>();
						if (sdoor6)
						{
							sdoor6.touch = 3;
						}
						break;
					// Only spawned copies carry "(Clone)"; items placed directly in the scene
					// would not match.
					case "prefab_Castana(Clone)":
					case "prefab_Pencilcase(Clone)":
					case "prefab_Recorder(Clone)":
						// 特定のオブジェクトを調べるとアイテム情報表示
						tapItems(tapGameObject);
						break;
					case "prefab_bambooFence1":
						// 入り口竹の柵
						tapEventEntranceFence(tapGameObject);
						break;
					case "prefab_PaperFromGhost":
						// お札引き裂く
						tapEventPaperFromGhost(tapGameObject);
						break;
					case "prefab_Telephone":
						tapEventTelephone(tapGameObject);
						break;
					case "prefab_Cat":
						// タマキチが動き出す
						if (catObj)
						{
							catObj.catIsTouch = true;
						}
						break;
					default:
						break;
					}
				}
			}
		}

		// Throttle counter; see eventPointSearchInterval.
		eventPointSearchIntervalNow--;
		if (eventPointSearchIntervalNow < 0)
		{
			eventPointSearchIntervalNow = eventPointSearchInterval;
			if (playerObj)
			{
				// The check already updates repeatCount and endTime for the returned point, even
				// when eventPointBefore then stops the dispatch.
				int eventIndex = checkEventPointPositionWithPlayerPosition(playerObj.transform);
				if (eventIndex != -1)
				{
					if (eventPointBefore != eventIndex)
					{
						eventPointBefore = eventIndex;
						// Unknown event names reach the default case and do nothing, though the
						// point was still consumed by the check.
						string nowExecEventPoint = eventPoint[eventIndex].eventName;
						switch (nowExecEventPoint)
						{
						case "evp_opening":
							footEventOpening();
							break;
						case "evp_opentext":
							textAdviceObj.textAdv(wdObj.wordLine(1), 5.0f);
							break;
						case "evp_window_gata1":
							footEventWindowGata1();
							break;
						case "evp_telephoneRing_1":
							footEventTelephone();
							break;
						case "evp_entranceclose":
							footEventEntranceClose();
							break;
						case "evp_bucketfalling_1":
							footEventBucketFalling();
							break;
						case "evp_window_outlightfalling":
							footEventGhostTeachersLight();
							break;
						case "evp_lookphoto":
							footEventPhotoFly();
							break;
						case "evp_phototurn":
							footEventphotoFlyTurn();
							break;
						case "evp_textopenwindow":
							textAdviceObj.textAdv(wdObj.wordLine(2), 8.0f);
							break;
						case "evp_crow1":
							gameObj = GameObject.Find("prefab_tree_a_crow1");
							if (gameObj)
							{
								PropTree tree = gameObj.GetComponent<PropTree>();
								if (tree)
								{
									// Range(0, 2) returns 0 or 1, so each crow sound has an even
									// chance.
									if (UnityEngine.Random.Range(0, 2) == 0)
									{
										tree.treeSound(scObj.treeCrow1);
									}
									else
									{
										tree.treeSound (scObj.treeCrow2);
									}
								}
							}
							break;
						case "evp_lookup1":
							footEventCrowGarden();
							break;
						case "evp_teacherstandfall":
							footEventTeacherStandFalling();
							break;
						case "evp_blackBoard_Goback":
							footEventBlackBoard_Gohome();
							break;
						case "evp_cat_a":
							footEventFirstMeetCat();
							break;
						case "evp_ghost_second":
							footEventSecondMeetGhost();
							break;
						case "evp_ghost_onfence":
							footEventGhostOnfence();
							break;
						case "evp_ghost_ura":
							footEventGhostUra();
							break;
						case "evp_openwindowsouko":
							footEventOpenWindowSouko();
							break;
						case "evp_cat_third":
							footEventThirdMeetCat();
							break;
						case "evp_ghost_third":
							footEventThirdMeetGhost();
							break;
						case "evp_exitsouko":
							footEventExitSouko();
							break;
						case "evp_trial":
							textAdviceObj.textAdv(wdObj.wordLine(3), 8.0f);
							ghostObj.ghostAppearPointName = "g_trial";
							ghostObj.ghostStatus = -1;
							break;
						case "evp_reentersouko":
							footEventReEnterSouko();
							break;
						case "evp_reenterkokugo":
							footEventReEnterKokugo();
							break;
						case "evp_ghost_6th":
							footEvent6thMeetGhost();
							break;
						case "evp_ghost_kokugo2sansuu":
							footEventReEnterSansuu();
							break;
						case "evp_reenterfirstout":
							footEventReEnterFirstOut();
							break;
						case "evp_catlast":
							footEventCatLast();
							break;
						case "evp_ghostlast":
							footEventGhostLast();
							break;
						case "evp_ghost_hap1":
							ghostObj.ghostAppearPointName = "ghost_hap1";
							ghostObj.ghostStatus = -1;
							break;
						case "evp_ghost_hap2":
							ghostObj.ghostAppearPointName = "ghost_hap2";
							ghostObj.ghostStatus = -1;
							break;
						// Each respawn marker records the player's current spot as the new respawn
						// point.
						case "resp_beforephoto":
							SetRespown(playerObj, cameraObj);
							break;
						case "resp_beforesouko":
							SetRespown(playerObj, cameraObj);
							break;
						case "resp_aftersouko":
							SetRespown(playerObj, cameraObj);
							break;
						case "resp_beforesansuu":
							SetRespown(playerObj, cameraObj);
							break;
						case "evp_soundCrow_2":
							footEventSoundCrow_1();
							break;
						case "evp_chairThrow_1":
							footEventChairThrow_1();
							break;
						default:
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Invoked by name 1 second into the ending.
	/// </summary>
	private void lastGhostBGM()
	{
		scbgmObj.bgmStopAndSound(scbgmObj.tinnitus6);
	}
	/// <summary>
	/// Invoked by name 5 seconds into the ending.
	/// </summary>
	private void lastGhostFadeStart()
	{
		scrfadeObj.screenFadeOutCatch();
	}
	/// <summary>
	/// Invoked by name 14 seconds into the ending; loads the scene named "scene2".
	/// </summary>
	private void lastGhostGoEnding()
	{
		Application.LoadLevel ("scene2");
	}

	private bool tapItems(GameObject tapGameObject)
	{
		bool retValue = false;
		PorpItem pi = tapGameObject.GetComponent<PorpItem>();
		if (pi) 
		{
			if (pi.statsItem <= 0)
			{
				switch (lookingItemIdx)
				{
				case 1:
					if (tapGameObject.name == "prefab_Castana(Clone)")
					{
						pi.statsItem = 1;
						lookingItemCountNow++;
						retValue = true;
					}
					break;
				case 2:
					if (tapGameObject.name == "prefab_Pencilcase(Clone)")
					{
						pi.statsItem = 1;
						lookingItemCountNow++;
						retValue = true;
					}
					break;
				case 3:
					if (tapGameObject.name == "prefab_Recorder(Clone)")
					{
						pi.statsItem = 1;
						lookingItemCountNow++;
						retValue = true;
					}
					break;
				default:
					break;
				} 
				if (retValue == true)
				{
					itemInfoObj.itemInfoChange(lookingItemCountNow, lookingItemCount, lookingItemIdx);
					if (lookingItemCountNow == lookingItemCount)
					{
						textAdviceObj.textAdv(wdObj.wordLine(4), 8.0f);
					}
				}
				else 
				{
					textAdviceObj.textAdv(wdObj.wordLine(5), 4.0f);
				}
				return retValue;
			}
		}
		return false;
	}

	/// <summary>
	/// The fence falls only once, and the ghost is sent back to its default appear point.
	/// </summary>
	private void tapEventEntranceFence(GameObject tapGameObject)
	{
		PropFence pf = tapGameObject.GetComponent<PropFence>();
		if (pf)
		{
			if (pf.done == false)
			{
				pf.fenceSound(scObj.fenceFall);
				pf.rigidbody.useGravity = true;
				pf.done = true;
				ghostObj.ghostAppearPointName = "ghost_default";
				ghostObj.ghostStatus = -1;
			}
		}
	}

	/// <summary>
	/// Marks the paper as taken and schedules the item briefing 1 second later. It also clears the
	/// entrance door's done flag, so the next door tap takes the plain touch 1 branch in Update.
	/// </summary>
	private void tapEventPaperFromGhost(GameObject tapGameObject)
	{
		PorpItem pi = tapGameObject.GetComponent<PorpItem>();
		if (pi) 
		{
			if (pi.statsItem <= 0)
			{
				pi.statsItem = 1;
			}
			textAdviceObj.eraseTextAdv();
			Invoke("tapEventPaperFromGhost2", 1.0f);
			gameObj = GameObject.Find("prefab_School_Door_Entrance");
			if (gameObj)
			{
				SchoolDoor sd = gameObj.GetComponent<SchoolDoor>();
				if (sd)
				{
					sd.done = false;
				}
			}
		}
	}
	private void tapEventPaperFromGhost2()
	{
		string textAd = wdObj.wordLine(9) + "\n\n\n" + 
		wdObj.wordLine(11) + wdObj.wordLine(lookingItemIdx + 5) + wdObj.wordLine(10) + 
		wdObj.wordLine(12);
		textAdviceObj.textAdv(textAd, 8.0f);
		itemInfoObj.itemInfoChange(lookingItemCountNow, lookingItemCount, lookingItemIdx);
		// Replaces the generic sprite from Awake with the target kind's sprite.
		menuItemImage.sprite = lookingItems[lookingItemIdx];
	}

	/// <summary>
	/// Runs once per telephone. It silences the BGM and the ring, then schedules the ofuda falling
	/// after 1 second and the start door bursting open after 2 seconds.
	/// </summary>
	private void tapEventTelephone(GameObject tapGameObject)
	{
		PropTelephone pt = tapGameObject.GetComponent<PropTelephone>();
		if (pt)
		{
			if (pt.done == false)
			{
				scbgmObj.bgmMute();
				pt.telephoneSoundStop();
				pt.telephoneSound(scObj.telephoneRingStop);
				scObj.gameSound(scObj.deathSound1);
				Invoke("tapEventTelephone_FallOfuda", 1.0f);
				Invoke("tapEventTelephone_OpenDoor", 2.0f);
				pt.done = true;
			}
		}
	}

	private void tapEventTelephone_OpenDoor()
	{
		gameObj = GameObject.Find("prefab_School_Door_Start");
		if (gameObj)
		{
			SchoolDoor sd = gameObj.GetComponent<SchoolDoor>();
			if (sd)
			{
				sd.doorSound(scObj.doorBreak);
				// Impulse of 13 along negative x.
				sd.rigidbody.AddForce(new Vector3(-13, 0, 0), ForceMode.Impulse);
			}
		}
	}
	
	private void tapEventTelephone_FallOfuda()
	{
		gameObj = GameObject.Find("prefab_Ofuda");
		if (gameObj)
		{
			// Plays the clip named "Fall" on the legacy Animation component.
			gameObj.animation.Play("Fall");
		}
	}

	/// <summary>
	/// Called from the teachers' window tap; also removes photo 6.
	/// </summary>
	private void tapEventGhostTeachers()
	{
		ghostObj.ghostAppearPointName = "ghost_teachers";
		ghostObj.ghostStatus = -1;
		gameObj = GameObject.Find("prefab_GirlPhoto_6");
		if (gameObj)
		{
			GameObject.Destroy(gameObj);
		}
	}

	/// <summary>
	/// Invoked by name 4 seconds after the teachers' door is first tapped.
	/// </summary>
	private void tapEventOpenTeachersWindow()
	{
		openWindow("prefab_School_Window_teachers2");
	}

	/*
	 * 足で踏むと反応するイベント
	 */ 
	private void footEventOpening()
	{
		// Silences the BGM for the title scare. footEventOpening_2 restarts it 5 seconds later.
		scbgmObj.bgmMute();
		scObj.gameSound(scObj.attackTerror);
		gameObj = GameObject.Find("prefab_Title_Nekomie");
		if (gameObj)
		{
			PropOpeningTitle title = gameObj.GetComponent<PropOpeningTitle>();
			if (title)
			{
				title.appear = true;
			}
		}
		Invoke("footEventOpening_2", 5.0f);
	}
	private void footEventOpening_2()
	{
		scbgmObj.bgmStart();
	}

	/// <summary>
	/// Rattles the window only if it is at windowStatus 0; see gataWindow.
	/// </summary>
	private void footEventWindowGata1()
	{
		gataWindow("prefab_School_Window_gata1");
	}

	private void footEventBucketFalling()
	{
		gameObj = GameObject.Find("prefab_Bucket_Falling");
		if (gameObj)
		{
			// The direction comes from this controller's own transform, not the bucket's.
			gameObj.rigidbody.AddForce((transform.forward + transform.right) * 1.0f, ForceMode.Impulse);
			PropBucketFall pbf = gameObj.GetComponent<PropBucketFall>();
			if (pbf)
			{
				pbf.bucketSound(scObj.bucketFall);
			}
		}
	}

	/// <summary>
	/// Starts the looping ring that tapEventTelephone later stops.
	/// </summary>
	private void footEventTelephone()
	{
		gameObj = GameObject.Find("prefab_Telephone");
		if (gameObj)
		{
			PropTelephone pt = gameObj.GetComponent<PropTelephone>();
			if (pt)
			{
				pt.telephoneSoundLoop(scObj.telephoneRing);
			}
		}
	}
	
	/// <summary>
	/// Sets touch 11 and done on the entrance door. The done flag is what later lets an entrance
	/// tap reach the ending or hint branches.
	/// </summary>
	private void footEventEntranceClose()
	{
		gameObj = GameObject.Find("prefab_School_Door_Entrance");
		if (gameObj)
		{
			SchoolDoor sdoor = gameObj.GetComponent<SchoolDoor>();
			if (sdoor)
			{
				sdoor.touch = 11;
				sdoor.done = true;
			}
		}
	}

	/// <summary>
	/// Drops the outside light under gravity and sends the ghost to the light-falling point.
	/// </summary>
	private void footEventGhostTeachersLight()
	{
		scObj.gameSound(scObj.tin);
		gameObj = GameObject.Find("prefab_OutLight_falling1");
		if (gameObj)
		{
			gameObj.rigidbody.useGravity = true;
			PropLight porplight = gameObj.GetComponent<PropLight>();
			porplight.lightSound(scObj.lightFalling);
		}
		ghostObj.ghostAppearPointName = "ghost_lightfalling";
		ghostObj.ghostStatus = -1;
	}

	/// <summary>
	/// Puts photo 1 at a fixed local position and spins it about y with a small impulse.
	/// </summary>
	private void footEventPhotoFly()
	{
		gameObj = GameObject.Find("prefab_GirlPhoto_1");
		if (gameObj)
		{
			gameObj.transform.localPosition = new Vector3(-9f, 2.0f, 0.0f);
			gameObj.rigidbody.AddTorque(0.0f, 0.1f, 0.0f, ForceMode.Impulse);
		}
	}
	
	/// <summary>
	/// Removes photo 1, which footEventPhotoFly set spinning.
	/// </summary>
	private void footEventphotoFlyTurn()
	{
		scbgmObj.bgmMute();
		scObj.gameSound(scObj.deathSound2);
		ghostObj.ghostAppearPointName = "ghost_firstmeet";
		ghostObj.ghostStatus = -1;
		gameObj = GameObject.Find("prefab_GirlPhoto_1");
		if (gameObj)
		{
			GameObject.Destroy(gameObj);
		}
	}
	
	/// <summary>
	/// Sends the ghost to the first look-up point and removes photo 5.
	/// </summary>
	private void footEventCrowGarden()
	{
		ghostObj.ghostAppearPointName = "ghost_lookup1";
		ghostObj.ghostStatus = -1;
		gameObj = GameObject.Find("prefab_GirlPhoto_5");
		if (gameObj)
		{
			GameObject.Destroy(gameObj);
		}
	}

	/// <summary>
	/// All the sound and force effects depend on the stand being found, but the ghost appear point
	/// is set either way.
	/// </summary>
	private void footEventTeacherStandFalling()
	{
		gameObj = GameObject.Find("prefab_TeacherStand_Falling");
		if (gameObj)
		{
			scbgmObj.bgmMute();
			scObj.gameSound(scObj.deathSound1);
			PropTeacherStand pts = gameObj.GetComponent<PropTeacherStand>();
			if (pts)
			{
				pts.teacherStandSound(scObj.teacherStandFalling);
			}
			// Impulse of 15 along positive x.
			gameObj.rigidbody.AddForce(15, 0, 0, ForceMode.Impulse);
		}
		ghostObj.ghostAppearPointName = "ghost_secondmeet";
		ghostObj.ghostStatus = -1;
	}
	
	/// <summary>
	/// Shows the blackboard writing with the scare sound; the BGM stays muted.
	/// </summary>
	private void footEventBlackBoard_Gohome()
	{
		gameObj = GameObject.Find("prefab_School_Moji_Goback");
		if (gameObj)
		{
			scbgmObj.bgmMute();
			PropBlackboardMoji moji = gameObj.GetComponent<PropBlackboardMoji>();
			if (moji)
			{
				scObj.gameSound(scObj.attackTerror);
				moji.appear = true;
			}
		}
	}

	/// <summary>
	/// Restarts the cat from a named start point; the same pattern appears in four other foot
	/// events.
	/// </summary>
	private void footEventFirstMeetCat()
	{
		catObj.catSound(scObj.catVoice1);
		catObj.startPointName = "A00060";
		catObj.stateCat = -1;
	}
	private void footEventSecondMeetGhost()
	{
		scbgmObj.bgmMute();
		scObj.gameSound(scObj.going_mad1);
		// Even chance between the two third-meeting appear points.
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			ghostObj.ghostAppearPointName = "ghost_thirdmeet";
		}
		else
		{
			ghostObj.ghostAppearPointName = "ghost_thirdmeet2";
		}
		ghostObj.ghostStatus = -1;
		gameObj = GameObject.Find("prefab_GirlPhoto_2");
		if (gameObj)
		{
			GameObject.Destroy(gameObj);
		}
	}
	/// <summary>
	/// Same scare pattern as footEventGhostUra: mute, sound, ghost, then remove one photo.
	/// </summary>
	private void footEventGhostOnfence()
	{
		scbgmObj.bgmMute();
		scObj.gameSound(scObj.deathSound1);
		ghostObj.ghostAppearPointName = "ghost_onfence";
		ghostObj.ghostStatus = -1;
		gameObj = GameObject.Find("prefab_GirlPhoto_4");
		if (gameObj)
		{
			GameObject.Destroy(gameObj);
		}
	}
	
	private void footEventGhostUra()
	{
		scbgmObj.bgmMute();
		scObj.gameSound(scObj.deathSound1);
		ghostObj.ghostAppearPointName = "g_ura";
		ghostObj.ghostStatus = -1;
		gameObj = GameObject.Find("prefab_GirlPhoto_ura");
		if (gameObj)
		{
			GameObject.Destroy(gameObj);
		}
	}

	/// <summary>
	/// Sets touch 21 on the souko window.
	/// </summary>
	private void footEventOpenWindowSouko()
	{
		openWindow("prefab_School_Window_souko");
	}
	/// <summary>
	/// Same restart as footEventFirstMeetCat, with a different voice and start point.
	/// </summary>
	private void footEventThirdMeetCat()
	{
		catObj.catSound(scObj.catVoice3);
		catObj.startPointName = "B00230";
		catObj.stateCat = -1;
	}
	
	/// <summary>
	/// Starts a looping sound and closes the souko window. footEventExitSouko later stops the loop
	/// with gameSoundStop and reopens the window.
	/// </summary>
	private void footEventThirdMeetGhost()
	{
		scbgmObj.bgmMute();
		scObj.gameSoundLoop(scObj.going_mad1);
		ghostObj.ghostAppearPointName = "ghost_4thmeet";
		ghostObj.ghostStatus = -1;
		gameObj = GameObject.Find("prefab_GirlPhoto_3");
		if (gameObj)
		{
			GameObject.Destroy(gameObj);
		}
		closeWindow("prefab_School_Window_souko");
	}
	
	/// <summary>
	/// Returns the ghost to its default point and shows photo 7, which footEventReEnterSouko later
	/// destroys.
	/// </summary>
	private void footEventExitSouko()
	{
		scObj.gameSoundStop();
		ghostObj.ghostAppearPointName = "ghost_default";
		ghostObj.ghostStatus = -1;
		openWindow("prefab_School_Window_souko");
		gameObj = GameObject.Find("prefab_GirlPhoto_7");
		if (gameObj)
		{
			PropAppear pa = gameObj.GetComponent<PropAppear>();
			if (pa) 
			{
				pa.appear = true;
			}
		}
	}
	
	private void footEventReEnterSouko()
	{
		// Range(0, 2) gives 0 or 1: 1 picks ghost_5thmeet_2, and 0 falls to the default with
		// ghost_5thmeet_1.
		switch (UnityEngine.Random.Range (0, 2)) {
		case 1:
			ghostObj.ghostAppearPointName = "ghost_5thmeet_2";
			ghostObj.ghostStatus = -1;
			break;
		default:
			ghostObj.ghostAppearPointName = "ghost_5thmeet_1";
			ghostObj.ghostStatus = -1;
			break;
		}
		openWindow("prefab_School_Window_souko");
		gameObj = GameObject.Find("prefab_GirlPhoto_7");
		if (gameObj)
		{
			GameObject.Destroy(gameObj);
		}
	}
	/// <summary>
	/// Shows photo 8, which footEvent6thMeetGhost later destroys.
	/// </summary>
	private void footEventReEnterKokugo()
	{
		catObj.catSound(scObj.catVoice1);
		catObj.startPointName = "A00180";
		catObj.stateCat = -1;
		gameObj = GameObject.Find("prefab_GirlPhoto_8");
		if (gameObj)
		{
			PropAppear pa = gameObj.GetComponent<PropAppear>();
			if (pa) 
			{
				pa.appear = true;
			}
		}
	}
	/// <summary>
	/// Replaces photo 8 with photo 9, continuing the photo chain.
	/// </summary>
	private void footEvent6thMeetGhost()
	{
		scbgmObj.bgmMute();
		scObj.gameSound(scObj.deathSound1);
		ghostObj.ghostAppearPointName = "ghost_6thmeet";
		ghostObj.ghostStatus = -1;
		gameObj = GameObject.Find("prefab_GirlPhoto_8");
		if (gameObj)
		{
			GameObject.Destroy(gameObj);
		}
		gameObj = GameObject.Find("prefab_GirlPhoto_9");
		if (gameObj)
		{
			PropAppear pa = gameObj.GetComponent<PropAppear>();
			if (pa) 
			{
				pa.appear = true;
			}
		}
	}
	/// <summary>
	/// Starts a looping sound that footEventReEnterFirstOut or footEventGhostLast stops, and
	/// removes photo 9.
	/// </summary>
	private void footEventReEnterSansuu()
	{
		catObj.catSound(scObj.catVoice1);
		catObj.startPointName = "C00010";
		catObj.stateCat = -1;
		scbgmObj.bgmMute();
		scObj.gameSoundLoop(scObj.going_mad1);
		ghostObj.ghostAppearPointName = "ghost_kokugo2sansuu_0000";
		ghostObj.ghostStatus = -1;
		gameObj = GameObject.Find("prefab_GirlPhoto_9");
		if (gameObj)
		{
			GameObject.Destroy(gameObj);
		}
	}
	/// <summary>
	/// Stops the loop, resets the ghost and shows photo 10, which footEventGhostLast removes.
	/// </summary>
	private void footEventReEnterFirstOut()
	{
		scObj.gameSoundStop();
		ghostObj.ghostAppearPointName = "ghost_default";
		ghostObj.ghostStatus = -1;
		gameObj = GameObject.Find("prefab_GirlPhoto_10");
		if (gameObj)
		{
			PropAppear pa = gameObj.GetComponent<PropAppear>();
			if (pa) 
			{
				pa.appear = true;
			}
		}
	}
	/// <summary>
	/// Final cat start point plus an advice line for 4 seconds.
	/// </summary>
	private void footEventCatLast()
	{
		catObj.catSound(scObj.catVoice3);
		catObj.startPointName = "L00010";
		catObj.stateCat = -1;
		textAdviceObj.textAdv(wdObj.wordLine(14), 4.0f);
	}
	/// <summary>
	/// Stops any loop before the single death sound.
	/// </summary>
	private void footEventGhostLast()
	{
		scObj.gameSoundStop();
		scObj.gameSound(scObj.deathSound1);
		ghostObj.ghostAppearPointName = "ghost_last";
		ghostObj.ghostStatus = -1;
		gameObj = GameObject.Find("prefab_GirlPhoto_10");
		if (gameObj)
		{
			GameObject.Destroy(gameObj);
		}
	}

	private void footEventSoundCrow_1()
	{
		gameObj = GameObject.Find("prefab_tree_b_crow1");
		if (gameObj)
		{
			PropSoundCrow1 psc = gameObj.GetComponent<PropSoundCrow1>();
			if (psc)
			{
			}
		}
	}
	private void footEventFearSound_1()
	{
	}
	/// <summary>
	/// Throws the chair with an impulse of (-2.5, 0, 2.5).
	/// </summary>
	private void footEventChairThrow_1()
	{
		gameObj = GameObject.Find("prefab_Chair_Throw_1");
		if (gameObj)
		{
			gameObj.rigidbody.AddForce(-2.5f, 0f, 2.5f, ForceMode.Impulse);
			PropChairThrow pct = gameObj.GetComponent<PropChairThrow>();
			if (pct)
			{
			}
		}
	}

	/// <summary>
	/// Finds the window by trimmed name and sets touch 21. A missing object or component makes this
	/// a no-op.
	/// </summary>
	private void openWindow(string nameWindow)
	{
		gameObj = GameObject.Find(nameWindow.Trim());
		if (gameObj)
		{
			SchoolWindow sw = gameObj.GetComponent<SchoolWindow>();
			if (sw)
			{
				sw.touch = 21;
			}
		}
	}

	/// <summary>
	/// Same lookup as openWindow, but sets touch 11.
	/// </summary>
	private void closeWindow(string nameWindow)
	{
		gameObj = GameObject.Find(nameWindow.Trim());
		if (gameObj)
		{
			SchoolWindow sw = gameObj.GetComponent<SchoolWindow>();
			if (sw)
			{
				sw.touch = 11;
			}
		}
	}

	/// <summary>
	/// Sets touch 3 only while the window's windowStatus is 0, so a rattle never overrides another
	/// state.
	/// </summary>
	private void gataWindow(string nameWindow)
	{
		gameObj = GameObject.Find(nameWindow.Trim());
		if (gameObj)
		{
			SchoolWindow sw = gameObj.GetComponent<SchoolWindow>();
			if (sw)
			{
				if (sw.windowStatus == 0)
				{
					sw.touch = 3;
				}
			}
		}
	}


	/// <summary>
	/// Does nothing when the player is missing. The rotation is stored only when the camera is also
	/// present.
	/// </summary>
	public void SetRespown(GameObject plyrObj, GameObject camObj)
	{
		if (plyrObj)
		{
			respPosition = plyrObj.transform.position;
			if (camObj)
			{
				respRotation = new Vector3(camObj.transform.rotation.x,
				                           plyrObj.transform.rotation.y,
				                           0);
			}
		}
	}

	public void DoRespown()
	{
		// Lifts the respawn spot by 0.5: a saved (2, 0, 5) becomes (2, 0.5, 5).
		Vector3 nextPostion = new Vector3(respPosition.x, 
		                                  respPosition.y + 0.5f, 
		                                  respPosition.z);
		playerObj.transform.position = nextPostion;
		// Both the player and the camera are reset to zero angles, so the player always faces the
		// world's forward axis after a respawn.
		playerObj.transform.eulerAngles = Vector3.zero;
		cameraObj.transform.eulerAngles = Vector3.zero;
	}

	/// <summary>
	/// Rewinds the clip, sets speed 1 and ClampForever on the whole Animation component, then
	/// crossfades to the clip. A null object returns false. The parameter shadows the gameObj
	/// field.
	/// </summary>
	public bool SetAnimationOnce(GameObject gameObj, string animationName)
	{
		if (gameObj)
		{
			gameObj.animation[animationName].time = 0.0f;
			gameObj.animation[animationName].speed = 1.0f;
			gameObj.animation.wrapMode = WrapMode.ClampForever;
			gameObj.animation.CrossFade(animationName);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same steps as SetAnimationOnce, but sets WrapMode.Loop.
	/// </summary>
	public bool SetAnimationLoop(GameObject gameObj, string animationName)
	{
		if (gameObj)
		{
			gameObj.animation[animationName].time = 0.0f;
			gameObj.animation[animationName].speed = 1.0f;
			gameObj.animation.wrapMode = WrapMode.Loop;
			gameObj.animation.CrossFade(animationName);
			return true;
		}
		return false;
	}

	/*
	 * タップした場所が1/4，3/4以外ならfalseを返す
	 */
	private bool CheckTapAreaIn(Vector2 tapPosition)
	{
		// The bounds are inclusive, so a tap exactly on a boundary pixel is accepted.
		if ((tapObjectArea_x_left <= tapPosition.x) && (tapPosition.x <= tapObjectArea_x_right)
		    && (tapObjectArea_y_top <= tapPosition.y) && (tapPosition.y <= tapObjectArea_y_bottom))
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Returns null when nothing lies within reachLength.
	/// </summary>
	private GameObject SearchTapGameObject(Vector2 screenPosition, float reachLength)
	{
		RaycastHit hitInfo;
		Ray ray = Camera.main.ScreenPointToRay(screenPosition);
		if (Physics.Raycast(ray, out hitInfo, reachLength))
		{
			return hitInfo.collider.gameObject;
		}
		return null;
	}

	/// <summary>
	/// Clears done on every revive point and raises a repeatCount of 0 to 1. Positive or negative
	/// counts are left unchanged.
	/// </summary>
	private void revivedEventPointDone()
	{
		for (int i = 0; i < eventPointCount; i++)
		{
			if (eventPoint[i].revive == true)
			{
				eventPoint[i].done = false;
				if (eventPoint[i].repeatCount == 0)
				{
					eventPoint[i].repeatCount = 1;
				}
			}
		}
	}

	/// <summary>
	/// Runs each usable point through nine steps in order and returns the first index that passes
	/// them all, or -1. Only one point can fire per check. A pass also changes the point's
	/// repeatCount, done and endTime, so calling this again can give a different result.
	/// </summary>
	private int checkEventPointPositionWithPlayerPosition(Transform transformPlayer)
	{
		for (int idx = 0; idx < eventPointCount; idx++)
		{
			if (eventPoint[idx].disabled){
				continue;
			}
			if (eventPoint[idx].done){
				continue;
			}
			// 1: 地点チェック
			Vector3 v1pos = eventPoint[idx].positionEventPoint;
			Vector3 v1rot = eventPoint[idx].angleEventPoint;
			Vector3 v1scale = eventPoint[idx].scaleEventPoint;
			if (checkPlayerAndEventPointPosition(transformPlayer, v1pos, v1scale) != true)
			{
				continue;
			}
			// 2: 角度チェック
			float v2allowDegree = eventPoint[idx].allowDegree; 	// この角度が正数の場合検査する
			if (v2allowDegree > 0)
			{
				if (checkPlayerAndeventPointDirection(transformPlayer, v1rot, v2allowDegree) != true)
				{
					continue;
				}
			}
			// 3: タイマーチェック
			float v3endtTime = eventPoint[idx].endTime; // 現在時刻がこの時刻より以前なら無視する
			// A point is skipped until Time.time reaches endTime. Because Time.time is scaled, the
			// cooldown does not advance while the menu pauses the game.
			if (v3endtTime > 0)
			{
				if (Time.time < v3endtTime)
				{
					continue;
				}
			}
			// 4: 回数チェック
			int v4repeatCount = eventPoint[idx].repeatCount; // この数が0なら無視する
			// A count of 0 blocks the point. A negative count passes and is never lowered in step
			// 8, so it acts as unlimited.
			if (v4repeatCount == 0)
			{
				continue;
			}
			// 5: イベント必須チェック
			string v5event1;
			// All non-empty relay names must belong to points already done (logical AND).
			v5event1 = eventPoint[idx].relayEventName1;
			if (v5event1.Length > 0)
			{
				if (checkEventPointDoneByName(v5event1) != true)
				{
					continue;
				}
			}
			v5event1 = eventPoint[idx].relayEventName2;
			if (v5event1.Length > 0)
			{
				if (checkEventPointDoneByName(v5event1) != true)
				{
					continue;
				}
			}
			v5event1 = eventPoint[idx].relayEventName3;
			if (v5event1.Length > 0)
			{
				if (checkEventPointDoneByName(v5event1) != true)
				{
					continue;
				}
			}
			v5event1 = eventPoint[idx].relayEventName4;
			if (v5event1.Length > 0)
			{
				if (checkEventPointDoneByName(v5event1) != true)
				{
					continue;
				}
			}
			v5event1 = eventPoint[idx].relayEventName5;
			if (v5event1.Length > 0)
			{
				if (checkEventPointDoneByName(v5event1) != true)
				{
					continue;
				}
			}
			// 6: イベント禁止チェック
			string v6event1;
			// Any non-empty not name whose point is done blocks this point.
			v6event1 = eventPoint[idx].notEventName1;
			if (v6event1.Length > 0)
			{
				if (checkEventPointDoneByName(v6event1) == true)
				{
					continue;
				}
			}
			v6event1 = eventPoint[idx].notEventName2;
			if (v6event1.Length > 0)
			{
				if (checkEventPointDoneByName(v6event1) == true)
				{
					continue;
				}
			}
			// 7: 確率チェック
			int random = eventPoint[idx].randomEvent;
			// A value from 1 to 99 is a chance. randomEx runs from 1 to 99, and the point passes
			// only when random is greater than it. With 30, that is 29 of 99 draws. Values of 0 or
			// 100 and above skip the roll.
			if ((0 < random) && (random < 100))
			{
				int randomEx = UnityEngine.Random.Range(1, 100);
				if (random <= randomEx)
				{
					// A failed roll still sets a cooldown, so the point does not re-roll until
					// intervalTime has passed.
					eventPoint[idx].endTime = Time.time + eventPoint[idx].intervalTime;
					continue;
				}
			}
			// 全部チェックを通過したポイントを返す
			// 8: 回数を減らしてカウントがゼロならフラグを立てる
			if (v4repeatCount > 0)
			{
				v4repeatCount--;
				eventPoint[idx].repeatCount = v4repeatCount;
				if (v4repeatCount == 0){
					eventPoint[idx].done = true;
				}
			}
			// 9: インターバルタイムが正数ならインターバル設定をする
			if (eventPoint[idx].intervalTime > 0)
			{
				eventPoint[idx].endTime = Time.time + eventPoint[idx].intervalTime;
			}
			return idx;
		}
		return (-1);
	}
	
	/// <summary>
	/// Axis-aligned box centred on the marker, with the marker's scale as its full size; rotation
	/// is ignored. A marker at (10, 0, 4) with scale (4, 2, 2) accepts x from 8 to 12, y from -1 to
	/// 1 and z from 3 to 5. The bounds are strict.
	/// </summary>
	private bool checkPlayerAndEventPointPosition(
		Transform transformPlayer,
		Vector3 positionEventPoint,
		Vector3 scaleEventPoint)
	{
		float px = transformPlayer.position.x;
		float py = transformPlayer.position.y;
		float pz = transformPlayer.position.z;

		float ex = positionEventPoint.x;
		float ey = positionEventPoint.y;
		float ez = positionEventPoint.z;

		float rx = scaleEventPoint.x / 2.0f;
		float ry = scaleEventPoint.y / 2.0f;
		float rz = scaleEventPoint.z / 2.0f;

		if (((ex - rx) < px) && (px < (ex + rx))
		    && ((ey - ry) < py) && (py < (ey + ry))
		    && ((ez - rz) < pz) && (pz < (ez + rz)))
		{
			return (true);
		}
		return false;
	}

	/// <summary>
	/// Compares only the yaw. The caller calls this only when allowDegree is positive, and the
	/// match is strictly less than allowDegree.
	/// </summary>
	private bool checkPlayerAndeventPointDirection(Transform transformPlayer, Vector3 angleEventPoint, float allowDegree)
	{
		if (allowDegree < 0)
		{
			return true;
		}
		float playerY = transformPlayer.localEulerAngles.y;
		float eventPointY = angleEventPoint.y;

		float degY = Mathf.Abs(subDegree(playerY, eventPointY));
		if (degY < allowDegree)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Wraps deg2 - deg1 into the range (-180, 180]. A player at 350 and a point at 10 give -340,
	/// which Floor wraps to 20. Swapping them gives 340, which becomes -20.
	/// </summary>
	private float subDegree(float deg1, float deg2)
	{
		float degRes = deg2 - deg1;
		
		// Floor rather than truncation also maps negative differences into the range 0 to 360.
		degRes -= Mathf.Floor(degRes / 360.0f) * 360.0f;
		
		if (degRes > 180.0f) {
			degRes -= 360.0f;
		}
		return degRes;
	}

	/// <summary>
	/// True if any point with this trimmed name is done, so duplicates count if any one of them is
	/// done.
	/// </summary>
	private bool checkEventPointDoneByName(string EventName)
	{
		string eventNameTrim = EventName.Trim();
		for (int i = 0; i < eventPointCount; i++)
		{
			if (eventPoint[i].eventName == eventNameTrim)
			{
				if (eventPoint[i].done == true)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Sets done only on the first point with the name and reports whether one was found.
	/// </summary>
	private bool changeEventPointDoneByName(string EventName, bool done)
	{
		string eventNameTrim = EventName.Trim();
		for (int i = 0; i < eventPointCount; i++)
		{
			if (eventPoint[i].eventName == eventNameTrim)
			{
				eventPoint[i].done = done;
				return true;
			}
		}
		return false;
	}


	/*
	 * まわりを調べる必要がある場合，１地点～２地点の距離を計る．
	 */
	private bool checkPositionNearPosition(Vector3 positionA, Vector3 positionB, float nearLength)
	{
		// Tests a cube with half-edge nearLength around B, not a sphere. With B at (0, 0, 0) and a
		// length of 2, A at (1.9, 1.9, 1.9) counts as near.
		float ax = positionA.x;
		float ay = positionA.y;
		float az = positionA.z;
		
		float bx = positionB.x;
		float by = positionB.y;
		float bz = positionB.z;
		
		float rx = nearLength;
		float ry = nearLength;
		float rz = nearLength;
		
		if (((bx - rx) < ax) && (ax < (bx + rx))
		    && ((by - ry) < ay) && (ay < (by + ry))
		    && ((bz - rz) < az) && (az < (bz + rz)))
		{
			return (true);
		}
		return (false);
	}

	/// <summary>
	/// Entry point for the menu button; does the same as the back key.
	/// </summary>
	public void menuOnClickOrTap()
	{
		openMenuWindow();
	}

	/// <summary>
	/// Pauses by setting timeScale to 0, which also halts pending Invoke calls and event cooldowns.
	/// It syncs the language toggle from wdObj, then shows the banner and menu music.
	/// </summary>
	public void openMenuWindow()
	{
		scbgmObj.bgmMute();
		if (menuButton)
		{
			menuButton.interactable = false;
		}
		Time.timeScale = 0.0f;
		if (menuOpenButton)
		{
			menuOpenButton.enabled = false;
		}
		if (menuAbout)
		{
			menuAbout.enabled = false;
		}
		if (wdObj.langJapanese == 1)
		{
			toggleJapanese.isOn = true;
		}
		else
		{
			toggleJapanese.isOn = false;
		}
		if (menuW)
		{
			menuW.enabled = true;
		}
		admobObj.ShowBanner();
		scmObj.menuSoundLoop(scmObj.soundMenu);
	}
	/// <summary>
	/// Writes the toggle back to wdObj, which is saved to PlayerPrefs only by quitGame, and
	/// restores timeScale to 1.
	/// </summary>
	public void closeMenuWindow()
	{
		admobObj.hideBanner();
		if (toggleJapanese.isOn)
		{
			wdObj.langJapanese = 1;
		}
		else
		{
			wdObj.langJapanese = 0;
		}
		if (menuAbout)
		{
			menuAbout.enabled = false;
		}
		if (menuW)
		{
			menuW.enabled = false;
		}
		if (menuOpenButton)
		{
			menuOpenButton.enabled = true;
		}
		if (menuButton)
		{
			menuButton.interactable = true;
		}
		Time.timeScale = 1;
		scmObj.menuSoundStop();
	}

	/// <summary>
	/// Swaps the menu canvas for the about canvas; timeScale stays as the menu left it.
	/// </summary>
	public void openAboutWindow()
	{
		if (menuOpenButton)
		{
			menuOpenButton.enabled = false;
		}
		if (menuW)
		{
			menuW.enabled = false;
		}
		if (menuAbout)
		{
			menuAbout.enabled = true;
		}
	}

	/// <summary>
	/// Returns from the about canvas to the menu canvas.
	/// </summary>
	public void closeAboutWindow()
	{
		if (menuAbout)
		{
			menuAbout.enabled = false;
		}
		if (menuW)
		{
			menuW.enabled = true;
		}
	}
	/// <summary>
	/// Flips both pads and the flag together, so they stay in step.
	/// </summary>
	public void showGuiGuide()
	{
		if (showGuidePad == true)
		{
			guidePadLeft.enabled = false;
			guidePadRight.enabled = false;
			showGuidePad = false;
		}
		else
		{
			guidePadLeft.enabled = true;
			guidePadRight.enabled = true;
			showGuidePad = true;
		}
	}

	/// <summary>
	/// GetInt returns 0 for a missing key, so a first run sets langJapanese to 0.
	/// </summary>
	private void loadGameData()
	{
		if (PlayerPrefs.GetInt("LANG_JAPANESE") == 1) 
		{
			wdObj.langJapanese = 1;
		}
		else 
		{
			wdObj.langJapanese = 0;
		}
	}

	/// <summary>
	/// Called only from quitGame in this class.
	/// </summary>
	private void saveGameData()
	{
		PlayerPrefs.SetInt("LANG_JAPANESE", wdObj.langJapanese);
	}

	/// <summary>
	/// timeScale is reset to 1 because quitGame can be called from the paused menu, and the
	/// scaled-time Invoke chain would never fire at 0.
	/// </summary>
	public void quitGame()
	{
		// 音を止める
		scObj.gameSoundStop();
		scmObj.menuSoundStop();
		saveGameData();
		if (menuAbout)
		{
			menuAbout.enabled = false;
		}
		if (menuW)
		{
			menuW.enabled = false;
		}
		Time.timeScale = 1;
		// バナーを隠す
		admobObj.hideBanner();
		scrfadeObj.screenFadeOutQuick ();

		// インタースティシャルを表示してから一定時間後にアプリを終了する
		Invoke("ShowInterstitial", 2.0f);

	}
	/// <summary>
	/// Invoked by name 2 seconds after quitGame; schedules the exit 1 second later.
	/// </summary>
	void ShowInterstitial()
	{
		admobObj.ShowInterstitial ();
		Invoke ("quitSystem", 1.0f);
	}

	/// <summary>
	/// Invoked by name from ShowInterstitial.
	/// </summary>
	void quitSystem()
	{
		Application.Quit ();
	}
	
}

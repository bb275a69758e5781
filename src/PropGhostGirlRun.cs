using UnityEngine;

/// <summary>
/// Running ghost girl, driven by ghostStatus. Events set ghostAppearPointName and status -1: she
/// appears at that turn point and follows its route (toNext), taking each point's mesh, colour,
/// scale, speed, stay time and status on arrival. Near the player she catches: 90 shows the big
/// face, 92 fades the screen out, 95 waits for GameController to respawn the player. 98 (the
/// ending) and 95 do nothing here.
/// </summary>
public class PropGhostGirlRun : MonoBehaviour {

	public int ghostStatus = 0;
	public string ghostAppearPointName = "";

	[SerializeField] GameController gcObj = null;
	[SerializeField] MeshGhostGirlRun meshObj = null;
	[SerializeField] GameObject playerObj = null;
	[SerializeField] CanvasFadeInOut scrfadeObj = null;
	[SerializeField] PropGhostGirlFace gfaceObj = null;
	/// <summary>
	/// The player within this distance is caught; compared squared, as PropCat compares.
	/// </summary>
	[SerializeField] float ghostCatchLength = 1.0f;
	[SerializeField] float ghostCatchHoldTime = 1.5f;

	[SerializeField] int pointIndex = -1;
	[SerializeField] int toPointIndex = -1;
	[SerializeField] float ghostSpeed = 0f;
	[SerializeField] float ghostTimer = 0f;
	//------------------------------------------------------------------------------
	void Start () {
		ghostHide();
	}
	//------------------------------------------------------------------------------
	void Update () {
		switch (ghostStatus) {
		case -1:
			// 出現ポイントを探す
			pointIndex = gcObj.turnPointIndexByName(ghostAppearPointName, gcObj.turnPointCount);
			if (pointIndex == -1) {
				ghostHide();
				ghostStatus = 0;
				break;
			}
			transform.position = gcObj.turnPoint[pointIndex].positionTurnPoint;
			ghostArrive(pointIndex);
			break;
		case 10:
			// 滞在 (stay below 0 lasts until she is sent elsewhere)
			if (ghostCatchCheck()) {
				break;
			}
			if (ghostTimer >= 0f) {
				ghostTimer -= Time.deltaTime;
				if (ghostTimer < 0f) {
					toPointIndex = gcObj.turnPoint[pointIndex].toNextIndex;
					if (toPointIndex == -1) {
						ghostHide();
						ghostStatus = 0;
					} else {
						ghostStatus = 20;
					}
				}
			}
			break;
		case 20:
			// 次のポイントへ走る
			if (ghostCatchCheck()) {
				break;
			}
			Vector3 toPosition = gcObj.turnPoint[toPointIndex].positionTurnPoint;
			Vector3 toVector = toPosition - transform.position;
			float step = ghostSpeed * Time.deltaTime;
			if (toVector.sqrMagnitude > 0f) {
				transform.rotation = Quaternion.LookRotation(toVector);
			}
			if (toVector.sqrMagnitude <= step * step) {
				transform.position = toPosition;
			} else {
				transform.position = transform.position + toVector.normalized * step;
			}
			if ((toPosition - transform.position).sqrMagnitude <= gcObj.turnPoint[toPointIndex].ghostRunLength) {
				transform.position = toPosition;
				pointIndex = toPointIndex;
				ghostArrive(pointIndex);
			}
			break;
		case 90:
			// 捕まえた：顔を見せてから暗転
			ghostTimer -= Time.deltaTime;
			if (ghostTimer <= 0f) {
				scrfadeObj.screenFadeOutCatch();
				ghostStatus = 92;
			}
			break;
		case 92:
			if (scrfadeObj.fadeFin) {
				ghostStatus = 95;
			}
			break;
		default:
			// 0: hidden, 95 and 98: nothing
			break;
		}
	}
	//------------------------------------------------------------------------------
	void ghostArrive(int idx) {
		meshObj.ghostMeshChange(gcObj.turnPoint[idx].ghostKindMesh);
		meshObj.ghostColorChange(gcObj.turnPoint[idx].ghostColorSwitch);
		float scale = gcObj.turnPoint[idx].ghostScale;
		if (scale > 0f) {
			transform.localScale = new Vector3(scale, scale, scale);
		}
		ghostSpeed = gcObj.turnPoint[idx].ghostRunSpeed;
		ghostTimer = gcObj.turnPoint[idx].ghostLifeTime;
		switch (gcObj.turnPoint[idx].ghostState) {
		case 0:
			ghostStatus = 10;
			break;
		case 90:
			ghostCatch();
			break;
		default:
			ghostStatus = gcObj.turnPoint[idx].ghostState;
			break;
		}
	}
	//------------------------------------------------------------------------------
	bool ghostCatchCheck() {
		if (playerObj != null && (playerObj.transform.position - transform.position).sqrMagnitude < ghostCatchLength * ghostCatchLength) {
			ghostCatch();
			return true;
		}
		return false;
	}
	//------------------------------------------------------------------------------
	void ghostCatch() {
		meshObj.ghostColorChange(90);
		gfaceObj.appear = true;
		ghostTimer = ghostCatchHoldTime;
		ghostStatus = 90;
	}
	//------------------------------------------------------------------------------
	void ghostHide() {
		transform.position = new Vector3(0f, -1000f, 0f);
	}
}

/*
 * Builds and animates one world page of the world map. It resolves world data by order, places the
 * page horizontally by that order, swaps the background texture, spawns a MissionAreaItem for each
 * area and draws road nodes between consecutive areas whose destination is playable. A dimming
 * overlay tween plays forward when the world can't be played at the current difficulty. Animations
 * take two calls: SetOpenMissionWorldAni or SetMissionAreaClearAni records the target area and
 * AniType and sets the first frame, then StartAni plays a SetTimeout chain that ends in
 * WorldMapUI.EndAni on the parent. InitMissionWorld must supply the parent before the items are
 * shown or clicked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionWorldItem : BaseBehaviour {
	[SerializeField] private UITexture			m_background;
	[SerializeField] private TweenAlpha			m_disableBackground;
	[SerializeField] private GameObject			m_missionArea;
	[SerializeField] private GameObject			m_roadObj;
	
	[SerializeField] private Transform			m_leftAnchor;
	[SerializeField] private UILabel			m_worldNameLabel;


	/// <summary>
	/// This is the horizontal spacing per world order, so order 3 puts the page at x = 2 × 1249 =
	/// 2498.
	/// </summary>
	private const float							WIDTH = 1249f;
	/// <summary>
	/// RADIUS is the distance from an area's centre to where its road starts or ends, used by
	/// GetVector3.
	/// </summary>
	private const float							RADIUS = 55f;

	private Info.InfoMissionWorld m_imw;
	private GameObject m_parent;
	/// <summary>
	/// The area that the pending animation targets; StartAni reads it.
	/// </summary>
	private Info.InfoMissionArea2 m_aniTargetIma;

	private AniType m_aniType;
	public enum AniType {
		None = 0,
		OpenMissionWorld,
		OpenMissionArea
	}

	private Util.MissionUtil.Difficulty m_difficulty = Util.MissionUtil.Difficulty.Easy;
	private string m_oldMapImgName = string.Empty;

	/// <summary>
	/// Items are added in area sort order 1..Count, and road drawing pairs item i with item i+1 on
	/// that order.
	/// </summary>
	private System.Collections.Generic.List<MissionAreaItem> m_missionAreaItemList = new System.Collections.Generic.List<MissionAreaItem>();

	#region Mono
	/// <summary>
	/// Moves the left anchor's x to the UI's bottom-left x and keeps its y and z.
	/// </summary>
	void Awake() {
		m_leftAnchor.localPosition = new Vector3(uiManager.bottomLeft.localPosition.x, m_leftAnchor.localPosition.y, m_leftAnchor.localPosition.z);
	}
	#endregion

	public Info.InfoMissionWorld imw { get { return m_imw; } }

	public void InitMissionWorld(GameObject parent) {

		m_parent = parent;
		HideMissionWorld(true);
	}

	public void HideMissionWorld(bool isHide) {
		gameObject.SetActive(!isHide);
	}

	/// <summary>
	/// A null world hides the page. The overlay duration is set to 0.05 so it snaps to its state,
	/// and after 0.3 seconds it goes back to 0.4 so later changes fade.
	/// </summary>
	public void ShowMissionWorld(int order, Util.MissionUtil.Difficulty difficulty) {
	
		m_imw = Util.MissionUtil.GetInfoMissionWorldByOrder(order);

		m_difficulty = difficulty;

		if (m_imw == null)
		{
			HideMissionWorld(true);
			return;
		}

		HideMissionWorld(false);

		m_aniType = AniType.None;

		SetDisableSprite ();

		m_disableBackground.duration = 0.05f;
		m_disableBackground.Play (!Util.MissionUtil.CanPlay (m_imw, m_difficulty));

		SetTimeout (0.3f, () => {
			return m_disableBackground.duration = 0.4f;
		});
		transform.localPosition = new Vector3((order-1) * WIDTH, transform.localPosition.y, transform.localPosition.z);
		m_worldNameLabel.text = m_imw.title;

		InitMissionArea ();

		// The texture is reloaded only when the filename changes. The old texture is released only
		// after the new one is assigned, and m_oldMapImgName tracks what is loaded so OnDestroy
		// can release it.
		if (m_oldMapImgName != m_imw.filename) {
			// 이미지 로딩
			Texture2D tex = resourceManager.LoadImageFromResource ("worldmap", m_imw.filename);
			m_background.mainTexture = tex;

			// 전의 이미지 삭제
			if (m_oldMapImgName != string.Empty) {
				resourceManager.UnloadImageFromPool(m_oldMapImgName);	
			}
			m_oldMapImgName = m_imw.filename;
		}
	}

	/// <summary>
	/// Destroys the previous items and roads, then reads areas by keys 1 through Count. The area
	/// map for this world must therefore be keyed from 1 with no gaps.
	/// </summary>
	private void InitMissionArea() {

		foreach (MissionAreaItem mai in m_missionAreaItemList) {
			Destroy (mai.gameObject);
		}

		DestroyAllChildren (m_roadObj);

		m_missionAreaItemList.Clear ();

		for (int i=1; i <= infoManager.infoMissionArea2Map[m_imw.imwsn].Count; i++) {
			var ima = infoManager.infoMissionArea2Map [m_imw.imwsn] [i];
			MissionAreaItem mai = PrefabManager.LoadPrefab(m_missionArea, PrefabManager.Prefab.Mission_MissionAreaItem).GetComponent<MissionAreaItem>();
			mai.InitMissionArea(ima, m_parent);
			m_missionAreaItemList.Add(mai);
		}
	}

	/// <summary>
	/// Roads are rebuilt on every call. A road from item i to i+1 appears only if MakeRoad_new
	/// finds the next area playable and a node table entry for it.
	/// </summary>
	public void ShowMissionAreaItem() {
		if (m_imw == null)
		{
			// 다음, 이전 월드가 없을 때를 위해
			return;
		}

		DestroyAllChildren (m_roadObj);

		for (int i=0; i < m_missionAreaItemList.Count; i++) {

			m_missionAreaItemList[i].ShowMissionArea(m_difficulty, m_aniType);
			if ( i+1 <  m_missionAreaItemList.Count) {
				MakeRoad_new(m_missionAreaItemList[i], m_missionAreaItemList[i+1], false);
			}
		}
	}

	public void SetDifficulty(Util.MissionUtil.Difficulty difficulty) {
		if (m_imw == null)
		{
			// 다음, 이전 월드가 없을 때를 위해
			return;
		}

		// This first Play still uses the old difficulty. The Play after the sprite swap, with the
		// short duration, sets the final overlay state.
		m_disableBackground.Play (!Util.MissionUtil.CanPlay (m_imw, m_difficulty));
		m_difficulty = difficulty;
		SetDisableSprite ();

		m_disableBackground.duration = 0.05f;
		m_disableBackground.Play (!Util.MissionUtil.CanPlay (m_imw, m_difficulty));
		
		SetTimeout (0.3f, () => {
			return m_disableBackground.duration = 0.4f;
		});

		ShowMissionAreaItem ();
	}

	/// <summary>
	/// Forces the overlay into its dimmed state quickly, so StartAni can fade it back before the
	/// areas animate.
	/// </summary>
	public void SetOpenMissionWorldAni(Info.InfoMissionArea2 ima) {
		m_aniTargetIma = ima;

		if (m_aniTargetIma == null)
		{
			return;
		}

		m_aniType = AniType.OpenMissionWorld;

		m_disableBackground.duration = 0.05f;
		m_disableBackground.Play (true);

		SetTimeout (0.3f, () => {
			return m_disableBackground.duration = 0.4f;
		});
	}

	/// <summary>
	/// The area with sort one less than the target is the one just cleared; for target sort 4 that
	/// is sort 3. The target is shown locked and the cleared area shows its clear animation object.
	/// Roads are drawn only from the other items, so the road into the target is left for StartAni
	/// to animate.
	/// </summary>
	public void SetMissionAreaClearAni(Info.InfoMissionArea2 ima) {

		m_aniTargetIma = ima;

		if (m_aniTargetIma == null)
		{
			return;
		}

		m_aniType = AniType.OpenMissionArea;

		MissionAreaItem prevItem = null;
		MissionAreaItem targetItem = null;

		Info.InfoMissionArea2 prevIma = infoManager.infoMissionArea2Map [m_aniTargetIma.imwsn] [m_aniTargetIma.sort - 1];
		// With no preceding area there is nothing to animate, so the page is shown normally and
		// the animation type is reset.
		if (prevIma == null) {
			ShowMissionAreaItem ();
			m_aniType = AniType.None;
			return;
		}

		for (int i=0; i < m_missionAreaItemList.Count; i++) {
			if (m_missionAreaItemList[i].ima == m_aniTargetIma) {
				prevItem = m_missionAreaItemList[i];

				m_missionAreaItemList[i].ShowMissionAreaAsLocked(m_difficulty);
			}
			else if (m_missionAreaItemList[i].ima == prevIma) {
				targetItem = m_missionAreaItemList[i];

				m_missionAreaItemList[i].ShowMissionAreaAsOpened(m_difficulty);
			}
			else {
				m_missionAreaItemList[i].ShowMissionArea(m_difficulty, m_aniType);
				
				if ( i < m_missionAreaItemList.Count-1) {
					MakeRoad_new(m_missionAreaItemList[i], m_missionAreaItemList[i+1], false);
				}
			}
		}
	}

	/// <summary>
	/// Opens the list on the matching area with openFast set and the mission's sort, then stops at
	/// the first match.
	/// </summary>
	public void ShowList(Info.InfoMissionArea2 ima, Info.InfoMission2 im, bool showParty = false) {
		foreach (MissionAreaItem mai in m_missionAreaItemList) {
			if (mai.ima == ima) {
				mai.ShowMissionList(true, im.sort, showParty);
				break;
			}
		}
	}

	public void StartAni() {
		if (m_aniType == AniType.OpenMissionWorld) {
			// The duration is read before Play(false). The sequence then waits exactly as long as
			// the overlay takes to fade back.
			float delay = m_disableBackground.duration;
			m_disableBackground.Play (false);
			SetTimeout(delay, () => {
				MissionAreaItem targetItem = null;
				float aniDelay = 0.25f;
				float currentDelay = 0.0f;
				// Each area locks with a 0.25 second stagger. With 5 areas the locks start at 0,
				// 0.25, 0.5, 0.75 and 1.0, currentDelay ends at 1.25, and the target opens at 1.45
				// seconds.
				foreach (MissionAreaItem mai in m_missionAreaItemList) {
					if (mai.ima == m_aniTargetIma) {
						targetItem = mai;
					}
					// A per-iteration copy, so each timeout acts on its own item.
					MissionAreaItem tempMai = mai;
					SetTimeout(currentDelay, () => {
						tempMai.ShowMissionAreaAsLocked(m_difficulty);
						tempMai.StartLockAni ();
					});
					currentDelay += aniDelay;
				}
				SetTimeout(currentDelay + 0.2f, () => {
					targetItem.StartMissionAreaOpenAni ();
					m_parent.GetComponent<WorldMapUI> ().EndAni ();
				});
			});
		} else if (m_aniType == AniType.OpenMissionArea) {
			MissionAreaItem targetItem = null;
			MissionAreaItem prevTargetItem = null;

			Info.InfoMissionArea2 prevIma = infoManager.infoMissionArea2Map [m_aniTargetIma.imwsn] [m_aniTargetIma.sort - 1];
			if (prevIma == null) {
				m_parent.GetComponent<WorldMapUI> ().EndAni ();
				return;
			}

			foreach (MissionAreaItem mai in m_missionAreaItemList) {
				if (mai.ima == m_aniTargetIma) {
					targetItem = mai;
				} else if (mai.ima == prevIma) {
					prevTargetItem = mai;
				}
			}

			SetTimeout(0.2f, () => {
				prevTargetItem.StartMissionAreaClearAni ();
				SetTimeout(0.6f, () => {
					float posAniDuration = 0;
					posAniDuration = MakeRoad_new(prevTargetItem, targetItem, true);
					SetTimeout(posAniDuration, () => {
						targetItem.StartMissionAreaOpenAni ();
						m_parent.GetComponent<WorldMapUI> ().EndAni ();
					});
				});
			});
		}
	}

	/// <summary>
	/// Returns the total spawn delay for its nodes, or 0 when any guard fails: a missing item or
	/// data, an unplayable next area, or no table entry.
	/// </summary>
	private float MakeRoad_new(MissionAreaItem prevMai, MissionAreaItem nextMai, bool showAni) {
		if (prevMai == null || prevMai.ima == null) {
			return 0f;
		}
		if (nextMai == null || nextMai.ima == null) {
			return 0f;
		}
		if (!Util.MissionUtil.CanPlay (nextMai.ima, m_difficulty)) {
			return 0f;
		}

		// Node tables are indexed by world sort − 1 and then by the source area's sort − 1. These
		// checks skip worlds or areas past the table bounds.
		if (RoadNodePosition.roadPosition.Length < m_imw.sort) {
			return 0f;
		}

		if (RoadNodePosition.roadPosition [m_imw.sort - 1].Length < prevMai.ima.sort) {
			return 0f;
		}

		List<Vector2> roadPositions = RoadNodePosition.roadPosition [m_imw.sort - 1] [prevMai.ima.sort - 1];
		List<int> roadAngle = RoadNodePosition.roadAngle [m_imw.sort - 1] [prevMai.ima.sort - 1];

		if (roadPositions == null || roadPositions.Count == 0) {
			return 0f;
		}

		GameObject roadList = new GameObject ();
		roadList.transform.parent = m_roadObj.transform;
		roadList.transform.localScale = Vector3.one;
		roadList.transform.localPosition = Vector3.zero;
		roadList.name = prevMai.ima.title + ".road";
		roadList.layer = m_roadObj.layer;

		PrefabManager.UIEffect roadPrefab = GetRoadPrefab ();

		// When animated, nodes spawn 0.2 seconds apart. Six nodes spawn at 0, 0.2, … 1.0 and the
		// method returns 1.2. Without animation they all spawn at once and it returns 0.
		float delay = showAni ? 0.2f : 0f; 
		float accumulateDelay = 0;

		for (int i=0; i < roadPositions.Count; i++) {
			// Copies the loop index so each timeout reads its own node.
			var index = i;
			SetTimeout(accumulateDelay, () => {
				var ui = PrefabManager.LoadUIEffectLoop(roadList, roadPrefab);
				ui.transform.localPosition = roadPositions[index];
				if(roadAngle.Count > index) {
					ui.transform.localEulerAngles = new Vector3(0, 0, roadAngle[index]);
				}
				ui.name = index.ToString("D2");
				
				if(showAni) {
					foreach (var tween in ui.GetComponentsInChildren<UITweener>()) {
						tween.Play(true);
					}
				}
			});
			accumulateDelay += delay;
		}

		return accumulateDelay;
	}

	/// <summary>
	/// World sorts 1 to 8 pick their own node prefab; any other sort falls back to the world 1
	/// prefab.
	/// </summary>
	private PrefabManager.UIEffect GetRoadPrefab() {
		if (m_imw.sort == 1) {
			return PrefabManager.UIEffect.WorldMap_RoadNodeWorld1;
		} else if (m_imw.sort == 2) {
			return PrefabManager.UIEffect.WorldMap_RoadNodeWorld2;
		} else if (m_imw.sort == 3) {
			return PrefabManager.UIEffect.WorldMap_RoadNodeWorld3;
		} else if (m_imw.sort == 4) {
			return PrefabManager.UIEffect.WorldMap_RoadNodeWorld4;
		} else if (m_imw.sort == 5) {
			return PrefabManager.UIEffect.WorldMap_RoadNodeWorld5;
		} else if (m_imw.sort == 6) {
			return PrefabManager.UIEffect.WorldMap_RoadNodeWorld6;
		} else if (m_imw.sort == 7) {
			return PrefabManager.UIEffect.WorldMap_RoadNodeWorld7;
		} else if (m_imw.sort == 8) {
			return PrefabManager.UIEffect.WorldMap_RoadNodeWorld8;
		} else {
			return PrefabManager.UIEffect.WorldMap_RoadNodeWorld1;
		}
	}

	/// <summary>
	/// Builds a cubic Bezier road from the start area to the next area. Its outer points sit at
	/// RADIUS along road_start and road_end, and its control points are pushed further out by the
	/// multiplier. A road_start of 0 means the area has no road.
	/// </summary>
	private float MakeRoad(MissionAreaItem prevMai, MissionAreaItem nextMai, bool showAni) {
		if (prevMai == null || prevMai.ima == null || prevMai.ima.road_start == 0) {
			return 0f;
		}
		if (nextMai == null || nextMai.ima == null) {
			return 0f;
		}
		if (!Util.MissionUtil.CanPlay (nextMai.ima, m_difficulty)) {
			return 0f;
		}

		GameObject roadList = new GameObject ();
		roadList.transform.parent = m_roadObj.transform;
		roadList.transform.localScale = Vector3.one;
		roadList.transform.localPosition = Vector3.zero;
		roadList.name = prevMai.ima.title + ".road";

		roadList.layer = m_roadObj.layer;
		
		Vector3 start_1 = GetVector3 (prevMai.ima.pos_x, prevMai.ima.pos_y, prevMai.ima.road_start, 1f);
		Vector3 start_1_5 = GetVector3 (prevMai.ima.pos_x, prevMai.ima.pos_y, prevMai.ima.road_start, 1.5f);
		
		Vector3 end_1_5 = GetVector3 (nextMai.ima.pos_x, nextMai.ima.pos_y, prevMai.ima.road_end, 1.5f);
		Vector3 end_1 = GetVector3 (nextMai.ima.pos_x, nextMai.ima.pos_y, prevMai.ima.road_end, 1f);

		// The rough length runs over three legs at 1 and 1.5 radius. The multiplier is length/70
		// clamped to 1.5..3, so a length of 140 gives 2.
		float length = GetLength2D (start_1, start_1_5) + GetLength2D (start_1_5, end_1_5) + GetLength2D (end_1_5, end_1);

		Vector3[] path = new Vector3[4];
		float multiplier = Mathf.Clamp (length / 70f, 1.5f, 3f);

		path [0] = GetVector3 (prevMai.ima.pos_x, prevMai.ima.pos_y, prevMai.ima.road_start, 1f);
		path [1] = GetVector3 (prevMai.ima.pos_x, prevMai.ima.pos_y, prevMai.ima.road_start, multiplier);
		path [2] = GetVector3 (nextMai.ima.pos_x, nextMai.ima.pos_y, prevMai.ima.road_end, multiplier);
		path [3] = GetVector3 (nextMai.ima.pos_x, nextMai.ima.pos_y, prevMai.ima.road_end, 1f);

		// A length of 140 with multiplier 2 gives round(2.8) + 2 = 5 segments, or 6 points.
		int segmentCnt = Mathf.RoundToInt (length / 50.0f) + Mathf.RoundToInt (multiplier);
		List<Vector3> points = new List<Vector3> ();
		List<float> gaps = new List<float> ();
		for (int i=0; i <= segmentCnt; i++) {
			points.Add (GetPoint ((float)i / segmentCnt, path));
		}
		
		float distance = 0;
		float totalDist = 0;
		for (int i=0; i < points.Count-1; i++) {
			totalDist += GetLength2D(points[i], points[i+1]);
		}
		distance = totalDist / (points.Count - 1);
		
		// Each gap is the average segment length minus the actual one. Adding the gaps up as a
		// fraction of length shifts later sample times, so the node spacing evens out.
		for (int i=0; i < points.Count-1; i++) {
			gaps.Add (distance - GetLength2D(points[i], points[i+1]));
		}
		
		points.Clear();
		float factor = 0;
		for (int i=0; i <= segmentCnt; i++) {
			points.Add (GetPoint (Mathf.Clamp01 ((float)i / segmentCnt + factor), path));
			if (i < segmentCnt) {
				factor += (gaps[i] / length);
			}
		}

		// End nodes use the area road angles, with the last one turned 180° to face back. Inner
		// nodes point along the line between their neighbours.
		List<float> angles = new List<float> ();
		for (int i=0; i < points.Count; i++) {
			if(i == 0) {
				angles.Add (prevMai.ima.road_start);
			} else if(i == points.Count - 1) {
				angles.Add(prevMai.ima.road_end + 180);
			} else {
				angles.Add(GetAngle2D(points[i-1], points[i+1]));
			}
		}

		bool needArrow = Util.MissionUtil.IsLastPlayableMissionArea (nextMai.ima, m_difficulty);
		return MakeRoadNode (points, angles, roadList, showAni, needArrow);
	}

	private float GetLength2D(Vector3 a, Vector3 b) {
		return Mathf.Sqrt(Mathf.Pow(b.x-a.x, 2) + Mathf.Pow(b.y-a.y, 2));
	}

	/// <summary>
	/// Asin gives −90..90 degrees, so a leftward direction is mirrored and turned by 180°. Going
	/// right 1 and up 1 gives 45. Going left 1 with no rise gives 0 × −1 + 180 = 180.
	/// </summary>
	private float GetAngle2D(Vector3 a, Vector3 b) {
		float angle = Mathf.Asin((b.y-a.y)/GetLength2D(a,b));
		return angle*180/Mathf.PI * (b.x-a.x < 0 ? -1 : 1) + (b.x-a.x < 0 ? 180 : 0);
	}

	/// <summary>
	/// The point lies RADIUS × multiplier from (posX, posY) at the given angle in degrees. Angle 90
	/// with multiplier 2 gives (posX, posY + 110).
	/// </summary>
	private Vector3 GetVector3(int posX, int posY, int angle, float multiplier) {
		float x = RADIUS * Mathf.Cos (angle * Mathf.PI / 180f);
		float y = RADIUS * Mathf.Sin (angle * Mathf.PI / 180f);
		return new Vector3 (posX + x * multiplier, posY + y * multiplier, 0);
	}

	/// <summary>
	/// de Casteljau evaluation: each level blends neighbours by factor until one point remains, so
	/// 4 control points take three levels.
	/// </summary>
	private Vector3 GetPoint(float factor, Vector3[] points)
	{
		if (points.Length == 1)
			return points[0];

		var arrLength = points.Length - 1;
		var newPts = new Vector3[arrLength];

		for (var i = 0; i < arrLength; i++)
		{
			newPts[i] = (1 - factor) * points[i] + factor * points[i + 1];
		}
		return GetPoint(factor, newPts);
	}

	/// <summary>
	/// Uses the same staggered spawning as MakeRoad_new and returns the total delay. Nodes are
	/// named by their plain index, and the tween search includes inactive children.
	/// </summary>
	private float MakeRoadNode(List<Vector3> nodeList, List<float> angleList, GameObject parent, bool showAni, bool needArrow) {
		float delay = showAni ? 0.2f : 0f; 
		float accumulateDelay = 0;

		for (int i=0; i < nodeList.Count; i++) {
			var index = i;
			SetTimeout(accumulateDelay, () => {
				GameObject ui;
				ui = PrefabManager.LoadUIEffectLoop(parent, GetRoadPrefab());

				ui.transform.localPosition = nodeList[index];
				if(angleList.Count > index) {
					ui.transform.localEulerAngles = new Vector3(0, 0, angleList[index]);
				}
				ui.name = index.ToString();

				if(showAni) {
					foreach (var tween in ui.GetComponentsInChildren<UITweener>(true)) {
						tween.Play(true);
					}
				}
			});
			accumulateDelay += delay;
		}

		return accumulateDelay;
	}

	/// <summary>
	/// Fill rises from 0 to 1 at 1/duration per second, one step per frame end. A duration of 0.5
	/// fills in about half a second.
	/// </summary>
	private void ShowAni(GameObject roadNode, float duration) {

		roadNode.GetComponent<UISprite>().fillAmount = 0f;

		StartCoroutine (StartRoadAni (roadNode, duration));
	}

	private IEnumerator StartRoadAni(GameObject roadNode, float duration) {

		while (roadNode.GetComponent<UISprite>().fillAmount < 1f ) {
			roadNode.GetComponent<UISprite>().fillAmount += 1f / duration * Time.deltaTime;

			yield return ConstWaitForEndOfFrame;
		}
	}

	/// <summary>
	/// The previous world is the one whose imwsn is one lower. "bg_grd2" is used only when that
	/// world is playable and this one isn't; every other case gets "bg_white44".
	/// </summary>
	private void SetDisableSprite() {
		// 플레이 가능한 이전 월드
		Info.InfoMissionWorld imw = infoManager.infoMissionWorldMap [m_imw.imwsn - 1];
		if (imw != null && Util.MissionUtil.CanPlay (imw, m_difficulty) && !Util.MissionUtil.CanPlay (m_imw, m_difficulty)) {
			m_disableBackground.GetComponent<UISprite>().spriteName = "bg_grd2";
		} else {
			m_disableBackground.GetComponent<UISprite>().spriteName = "bg_white44";
		}
	}

	/// <summary>
	/// Places a single non-looping node straight under m_roadObj with an explicit Euler angle.
	/// </summary>
	private void MakeRoadNode(Vector3 position, Vector3 angle) {
		GameObject roadNode = PrefabManager.LoadUIEffect (m_roadObj, GetRoadPrefab());
		roadNode.transform.localPosition = position;
		roadNode.transform.localEulerAngles = angle;
	}

	/// <summary>
	/// Releases the loaded background texture, skipping the release when resourceManager is null.
	/// </summary>
	void OnDestroy () {
		if (m_oldMapImgName != string.Empty && resourceManager != null) {
			resourceManager.UnloadImageFromPool(m_oldMapImgName);	
		}
	}
}

/*
 * Hosts the guild screen: on wake it builds a model viewer, then shows the join panel when the
 * user's gsn is zero, or loads guild data and then shows the main panel. Each panel is a prefab
 * instantiated under this object, and showing one destroys the other, so at most one exists. After
 * a panel is built, its named children are handed to this object's AnimateEach component in four
 * groups. ChangeUI and UpdateGuildData play those groups under a cover and then forward OnOpened
 * to the main panel.
 */
using System.Linq;
using UnityEngine;

//활동 길드 UI
public class GuildUI : BaseBehaviour
{
	[SerializeField]
	public GameObject m_modelView;
	[HideInInspector]
	public ModelViewer m_modelViewer;

	GuildMainUI m_guildMainUI = null;
	GuildJoinUI m_guildJoinUI = null;

	void Awake()
	{
		InitModelArea();

		// A gsn of zero is treated as having no guild.
		if (dataManager.myUser.gsn == 0) {
			ShowJoinUI ();
		} else {
			ShowMainUI ();
		}
	}

	void OnOpened()
	{
		if (m_guildMainUI != null)
		{
			// Only the main panel gets OnOpened. DontRequireReceiver keeps the call from failing
			// when the panel has no handler.
			m_guildMainUI.SendMessage("OnOpened", SendMessageOptions.DontRequireReceiver);
		}
	}

	void InitModelArea()
	{
		m_modelViewer = PrefabManager.LoadPrefab (null, PrefabManager.Prefab.ModelViewer_ModelViewer).GetComponent<ModelViewer>();
		m_modelViewer.gameObject.name = "GuildModelViewer";
		m_modelViewer.SetParent(gameObject);
		m_modelViewer.SetupGuildView(m_modelView);
	}

	void OnDestroy()
	{
		if (m_modelViewer != null) {
			Destroy (m_modelViewer.gameObject);
		}
	}

	//길드 정보 응답
	void ShowMainUI()
	{
		// Skips the reload when the main panel already exists.
		if (m_guildMainUI)
			return;

		Util.GuildUtil.LoadGuildData (
			() =>{
				SetMainUI ();
				// The screen is shown one frame after the panel is built.
				SetTimeoutFrame (1, uiManager.ShowUI);
			}
		);
	}

	void SetMainUI()
	{
		GameObject go = PrefabManager.LoadPrefab (gameObject, PrefabManager.Prefab.Guild_GuildMainUI);
		m_guildMainUI = go.GetComponent<GuildMainUI>();
		m_guildMainUI.ShowUI(gameObject);

		// This is how ChangeUI replaces the join panel with the main panel.
		if (m_guildJoinUI) {
			Destroy (m_guildJoinUI.gameObject);
			m_guildJoinUI = null;
		}

		// Children are gathered by path into the groups AnimateEach plays. A missing last child
		// becomes a null entry and keeps its slot. The intermediate Guild_Guardian path must
		// exist, or the chained lookup fails.
		Transform[] animAlpha = new Transform[]
		{
			go.transform.FindChild("Tab"),
			go.transform.FindChild("CommonUI"),
			go.transform.FindChild("Guild_Guardian").FindChild("Guardian_Battle").FindChild("GB_Center"),
			go.transform.FindChild("Guild_Guardian").FindChild("Guardian_Normal").FindChild("GN_Alpha")
		};

		Transform[] animRight = new Transform[]
		{
			go.transform.FindChild("Guild_Guardian").FindChild("Guardian_Normal").FindChild("GN_RightBtns"),
			go.transform.FindChild("Guild_Guardian").FindChild("Guardian_Battle").FindChild("GB_OpGuardian"),
			go.transform.FindChild("Guild_Admin"),
			go.transform.FindChild("Guild_Board"),
			go.transform.FindChild("Guild_Info")
		};

		Transform[] animLeft = new Transform[]
		{
			go.transform.FindChild("Guild_Guardian").FindChild("Guardian_Normal").FindChild("GN_Guardian"),
			go.transform.FindChild("Guild_Guardian").FindChild("Guardian_Battle").FindChild("GB_MyGuardian")
		};

		Transform[] animBottom = new Transform[]
		{
			go.transform.FindChild("Guild_Guardian").FindChild("Guardian_Normal").FindChild("GN_Bottom"),
			go.transform.FindChild("Guild_Guardian").FindChild("Guardian_Battle").FindChild("GB_Bottom")
		};

		gameObject.GetComponent<AnimateEach>().Alpha = animAlpha.Select(t => (t)? t.gameObject : null).ToArray();
		gameObject.GetComponent<AnimateEach>().Right = animRight.Select(t => (t)? t.gameObject : null).ToArray();
		gameObject.GetComponent<AnimateEach>().Left = animLeft.Select(t => (t)? t.gameObject : null).ToArray();
		gameObject.GetComponent<AnimateEach>().Bottom = animBottom.Select(t => (t)? t.gameObject : null).ToArray();
	}
		
	void ShowJoinUI()
	{
		if (m_guildJoinUI)
			return;
		
		GameObject go = PrefabManager.LoadPrefab (gameObject, PrefabManager.Prefab.Guild_GuildJoinUI);
		m_guildJoinUI = go.GetComponent<GuildJoinUI>();
		m_guildJoinUI.ShowUI();

		if (m_guildMainUI) {
			Destroy (m_guildMainUI.gameObject);
			m_guildMainUI = null;
		}

		Transform[] animAlpha = new Transform[]
		{
			go.transform.FindChild("Tab")
		};

		Transform[] animRight = new Transform[]
		{
			go.transform.FindChild("CommonUI"),
			go.transform.FindChild("CreateUI"),
			go.transform.FindChild("SearchUI")
		};

		// The join panel has no left or bottom groups. Empty arrays replace whatever the main
		// panel left there.
		Transform[] animLeft = new Transform[] { };
		Transform[] animBottom = new Transform[] { };

		gameObject.GetComponent<AnimateEach>().Alpha = animAlpha.Select(t => (t)? t.gameObject : null).ToArray();
		gameObject.GetComponent<AnimateEach>().Right = animRight.Select(t => (t)? t.gameObject : null).ToArray();
		gameObject.GetComponent<AnimateEach>().Left = animLeft.Select(t => (t)? t.gameObject : null).ToArray();
		gameObject.GetComponent<AnimateEach>().Bottom = animBottom.Select(t => (t)? t.gameObject : null).ToArray();

		SetTimeoutFrame (1, uiManager.ShowUI);
	}

	public void ChangeUI()
	{
		// Each phase waits 0.2 s past the 0.3 s animation. The panel swap happens at 0.5 s, and
		// the cover lifts 0.5 s after the replay starts.
		float duration = 0.3f;

		uiManager.coverUI.TurnOnCover();
		gameObject.GetComponent<AnimateEach>().PlayAll (duration, false);
		SetTimeout (duration + 0.2f, () => {
			// Builds the main panel without reloading guild data, unlike ShowMainUI, and re-points
			// the groups at its children before the replay.
			SetMainUI();
			SetTimeoutFrame (1, () => {
				gameObject.GetComponent<AnimateEach>().PlayAll (duration, true);
				SetTimeout (duration + 0.2f, () => {
					uiManager.coverUI.TurnOffCover();
					m_guildMainUI.SendMessage("OnOpened", SendMessageOptions.DontRequireReceiver);
				});
			});
		});
	}

	public void UpdateGuildData()
	{
		Util.GuildUtil.LoadGuildData (
			() =>{
				float duration = 0.3f;
				// For this refresh, Alpha is narrowed to GB_Center and then restored at the end.
				// The other alpha children are not played, while the right, left and bottom groups
				// still are.
				var savedAlpha = gameObject.GetComponent<AnimateEach>().Alpha;

				Transform[] animAlpha = new Transform[]
				{
					m_guildMainUI.transform.FindChild("Guild_Guardian").FindChild("Guardian_Battle").FindChild("GB_Center")
				};
				gameObject.GetComponent<AnimateEach>().Alpha = animAlpha.Select(t => (t)? t.gameObject : null).ToArray();

				uiManager.coverUI.TurnOnCover();
				gameObject.GetComponent<AnimateEach>().PlayAll (duration, false);
				SetTimeout (duration + 0.2f, () => {
					// The existing main panel is reset and shown again in place rather than
					// rebuilt.
					m_guildMainUI.InitMode();
					m_guildMainUI.ShowUI(gameObject);
					SetTimeoutFrame (1, () => {
						gameObject.GetComponent<AnimateEach>().Init();
						gameObject.GetComponent<AnimateEach>().PlayAll (duration, true);
						SetTimeout (duration + 0.2f, () => {
							uiManager.coverUI.TurnOffCover();
							// Restored only after the replay finishes, so a later ChangeUI or
							// refresh sees the full alpha group.
							gameObject.GetComponent<AnimateEach>().Alpha = savedAlpha;
							m_guildMainUI.SendMessage("OnOpened", SendMessageOptions.DontRequireReceiver);
						});
					});
				});
			}
		);
	}
}

/*
 * Drives an offscreen camera that renders 3D character, emblem and effect models into a
 * RenderTexture shown on a UI texture. Each public Setup*View call sets the current State, builds
 * a new render texture, binds it to the given UITexture and the camera, loads a tinted background
 * panel, and fixes camera pose and orthographic size. The SetModel and SetEmblemModel overloads
 * then load prefabs asynchronously into holders, tracking pending paths so that ClearModel and
 * ClearEmblem can cancel callbacks that arrive later. The State recorded by the last setup picks
 * the idle animation when a model finishes loading, and party views add per-slot marks toggled by
 * SetPositionMark.
 */
using System.Collections.Generic;
using UnityEngine;
using Util;
using Data;
using Info;

public class ModelViewer : BaseBehaviour
{
	/// <summary>
	/// Set by each Setup*View method and read inside the SetModel load callback, so the value at
	/// callback time (not request time) picks the animation.
	/// </summary>
	private State m_currentState = State.None;
	private Vector3 CENTER = Vector3.zero;
	/// <summary>
	/// Slot positions for the battle-result lineup, indexed by party member; counts of 1 to 5 are
	/// symmetric about x = 0, e.g. three members sit at x 18, 0 and -18.
	/// </summary>
	private Vector3[] RESULT_1 = { Vector3.zero };
	private Vector3[] RESULT_2 = { new Vector3(9.5f, 0, 0), new Vector3(-9.5f, 0, 0) };
	private Vector3[] RESULT_3 = { new Vector3(18f, 0, 0), Vector3.zero, new Vector3(-18f, 0, 0) };
	private Vector3[] RESULT_4 = { new Vector3(24.5f, 0, 0), new Vector3(8.17f, 0, 0), new Vector3(-8.17f, 0, 0), new Vector3(-24.5f, 0, 0) };
	private Vector3[] RESULT_5 = { new Vector3(30f, 0, 0), new Vector3(15f, 0, 0), Vector3.zero, new Vector3(-15f, 0, 0), new Vector3(-30f, 0, 0) };
	/// <summary>
	/// Party-popup slots: x spreads across the stage while z alternates +7 and -7, staggering
	/// neighbours front and back; SetupPartyMark and the party SetModel overload share these so
	/// marks sit under models.
	/// </summary>
	private Vector3[] PARTY_4 = { new Vector3(-23f, 0, 7f), new Vector3(-8f, 0, -7f), new Vector3(8f, 0, 7f), new Vector3(23f, 0, -7f) };
	private Vector3[] PARTY_5 = { new Vector3(-26f, 0, 7f), new Vector3(-13f, 0, -7f), new Vector3(0f, 0, 7f), new Vector3(13f, 0, -7f), new Vector3(26f, 0, 7f) };

	/// <summary>
	/// Three parallel mark arrays, one entry per party slot, filled by SetupPartyMark; index i in
	/// each refers to the same slot.
	/// </summary>
	private GameObject[] m_empty;
	private GameObject[] m_myChar;
	private GameObject[] m_friendChar;

	private const string MODEL_BG_COMMON = "modelbg_costume.png";
	private const string MODEL_BG_GUILD = "modelbg_guild.jpg";

	[SerializeField]
	private Camera m_modelCamera;

	[SerializeField]
	private GameObject m_panelHolder;

	[SerializeField]
	private MeshRenderer m_bgPanel;

	[SerializeField]
	private GameObject m_modelHolder;

	[SerializeField]
	private GameObject m_emblemHolder;

	[SerializeField]
	private GameObject m_partyMarkHolder;

	[SerializeField]
	private GameObject m_innFirePosition;

	private GameObject m_parent;

	/// <summary>
	/// Loaded model instances owned by this viewer; ClearModel and DeleteModel release their asset
	/// bundle references before destroying them.
	/// </summary>
	private List<GameObject> m_models = new List<GameObject>();
	/// <summary>
	/// Paths whose load is still pending; a callback whose path is no longer here is dropped, which
	/// is how ClearModel cancels loads in flight.
	/// </summary>
	private List<string> m_loadingObject = new List<string>();

	private List<GameObject> m_emblems = new List<GameObject>();
	private List<string> m_loadingEmblem = new List<string>();

	private RenderTexture m_renderTexture;

	/// <summary>
	/// Reused buffer returned by GetUsingTextureList.
	/// </summary>
	private List<string> m_usingTextureList = new List<string>();

	/// <summary>
	/// Name of the background last loaded, kept so OnDestroy can unload it from the image pool.
	/// </summary>
	private string m_bgName = string.Empty;

	/// <summary>
	/// Receives the instantiated model or emblem, or null when instantiation yielded nothing.
	/// </summary>
	public delegate void OnLoad(GameObject model);

	public enum State
	{
		None,
		CharacterMain,
		MonsterInfo,
		PartyPopup,
		BattleResult,
		CardSlot,
		FriendHome,
		GuildMain,
		GuildHome,
		GuildEmblem,
		Costume
	}

	void Awake()
	{
		// The background panel stays hidden until a Setup*View call loads a texture into it
		// through LoadModelBG.
		m_bgPanel.gameObject.SetActive(false);
	}

	void LateUpdate()
	{
	}

	public void SetParent( GameObject parent )
	{
		m_parent = parent;
	}

	public void SetupCostumeView( GameObject modelView, int index, Color color )
	{
		if ( gameObject == null || transform == null )
		{	// OnDestroy일 때 NullReferenceException 발생
			return;
		}
		m_currentState = State.Costume;

		// At low graphics quality MakeRenderTexture shrinks this to 206x248, each side divided by
		// 1.5 and truncated.
		MakeRenderTexture( 310, 372 );
		modelView.GetComponent< UITexture >().mainTexture = m_renderTexture;
		m_modelCamera.targetTexture = m_renderTexture;
		// Each view parks the viewer at its own local position (x -1000, y stepping by 300 per
		// view); costume views use x -1500 and step y by index so several costume slots can
		// coexist.
		transform.localPosition = new Vector3( -1500, 300 * index, 0 );

		// The background is tinted to two thirds of the given colour, while the camera clear
		// colour below uses one quarter with zero alpha.
		LoadModelBG( "modelbg_common", modelView, new Color(color.r * 2 / 3, color.g * 2 / 3, color.b * 2 / 3, 1) );

		m_modelCamera.orthographic = true;
		m_panelHolder.transform.localPosition = new Vector3( -1.8f, -0.1f, -32f );
		m_panelHolder.transform.localScale = new Vector3( 9.5f, 1.0f, 22f );
		m_modelCamera.transform.localPosition = new Vector3( 0f, 47.5f, 200f );
		m_modelCamera.transform.localEulerAngles = new Vector3( 11f, 180f, 0f );
		m_modelCamera.pixelRect = new Rect( 0, 0, 310, 372 );
		SetSize( 13.5f );
        m_modelCamera.backgroundColor = new Color( color.r/4,  color.g/4, color.b/4, 0 );
	}

	public void SetupCardSlotView( GameObject modelView )
	{
		if ( gameObject == null || transform == null )
		{	// OnDestroy일 때 NullReferenceException 발생
			return;
		}
		// Fixed yellow tint for this view; the background becomes (0.667, 0.617, 0.212) and the
		// camera clear colour (0.25, 0.231, 0.079, 0).
		Color color = new Color( 1.0f, 0.9254902f, 0.31764707f, 1 );
		m_currentState = State.CardSlot;

		MakeRenderTexture( 913, 596 );
		modelView.GetComponent< UITexture >().mainTexture = m_renderTexture;
		m_modelCamera.targetTexture = m_renderTexture;
		transform.localPosition = new Vector3( -1000, 0, 0 );

		LoadModelBG( "modelbg_common", modelView, new Color(color.r * 2 / 3, color.g * 2 / 3, color.b * 2 / 3, 1) );

		m_modelCamera.orthographic = true;
		m_panelHolder.transform.localPosition = new Vector3( -1.8f, -0.1f, -34f );
		m_panelHolder.transform.localScale = new Vector3( 10.5f, 1.0f, 23f );
		m_modelCamera.transform.localPosition = new Vector3( 0f, 45.5f, 214.5f );
		m_modelCamera.transform.localEulerAngles = new Vector3( 11f, 180f, 0f );
		m_modelCamera.pixelRect = new Rect( 0f, 0f, 913f, 596f );
		SetSize( 19.0f );
		m_modelCamera.backgroundColor = new Color( color.r/4,  color.g/4, color.b/4, 0 );
	}

	public void SetupCharacterMainView( GameObject modelView )
	{
		if ( gameObject == null || transform == null )
		{	// OnDestroy일 때 NullReferenceException 발생
			return;
		}
		m_currentState = State.CharacterMain;

		MakeRenderTexture( 1170, 640 );
		modelView.GetComponent< UITexture >().mainTexture = m_renderTexture;
		m_modelCamera.targetTexture = m_renderTexture;
		transform.localPosition = new Vector3( -1000, 300, 0 );

		LoadModelBG( "modelbg_inn", modelView, Color.white );

		m_modelCamera.orthographic = true;
		m_panelHolder.transform.localPosition = new Vector3( 0, -0.1f, -48f );
		m_panelHolder.transform.localScale = new Vector3( 5.8f, 1.0f, 15.9f );
		m_modelCamera.transform.localPosition = new Vector3( -1f, 50.1f, 210f );
		m_modelCamera.transform.localEulerAngles = new Vector3( 11f, 180f, 0f );
		m_modelCamera.pixelRect = new Rect( 0f, 0f, 1170f, 640f );
		SetSize( 15.0f );

		// Only the character main view adds the looping inn fire effect, anchored at
		// m_innFirePosition.
		PrefabManager.LoadUIEffectLoop( m_innFirePosition, PrefabManager.UIEffect.Character_InnFireEffect );
	}

	public void SetupMonsterInfoView( AttrType attribution, GameObject modelView )
	{
		if ( gameObject == null || transform == null )
		{	// OnDestroy일 때 NullReferenceException 발생
			return;
		}
		m_currentState = State.MonsterInfo;

		MakeRenderTexture( 322, 434 );
		modelView.GetComponent< UITexture >().mainTexture = m_renderTexture;
		m_modelCamera.targetTexture = m_renderTexture;
		transform.localPosition = new Vector3( -1000, 600, 0 );

		Color color = Color.white;
		// Attribute picks the tint; Fire (1, 0.118, 0.035) gives a background of (0.667, 0.078,
		// 0.024) and a camera clear colour of (0.25, 0.029, 0.009, 0). Any other attribute falls
		// back to the Earth yellow.
		if ( attribution == AttrType.Earth )
		{
			color = new Color( 1.0f, 0.84705883f, 0.0f, 1 );
		}
		else if ( attribution == AttrType.Fire )
		{
			color = new Color( 1.0f, 0.11764706f, 0.035294119f, 1 );
		}
		else if ( attribution == AttrType.Air )
		{
			color = new Color( 0.0f, 1.0f, 0.4627451f, 1 );
		}
		else if ( attribution == AttrType.Water )
		{
			color = new Color( 0.0f, 0.8352941f, 1.0f, 1 );
		}
		else
		{
			color = new Color( 1.0f, 0.84705883f, 0.0f, 1 );
		}
		LoadModelBG( "modelbg_common", modelView, new Color( color.r * 2 / 3, color.g * 2 / 3, color.b * 2 / 3, 1) );

		m_modelCamera.orthographic = true;
		m_panelHolder.transform.localPosition = new Vector3( -1.8f, -0.1f, -32.0f );
		m_panelHolder.transform.localScale = new Vector3( 9.5f, 1.0f, 22f );
		m_modelCamera.transform.localPosition = new Vector3( 0f, 49f, 192.0f );
		m_modelCamera.transform.localEulerAngles = new Vector3( 11f, 180f, 0f );
		m_modelCamera.pixelRect = new Rect( 0f, 0f, 322f, 434f );
		SetSize( 15.3f );
		m_modelCamera.backgroundColor = new Color( color.r/4,  color.g/4, color.b/4, 0 );
	}

	public void SetupFriendHomeView( GameObject modelView )
	{
		if ( gameObject == null || transform == null )
		{	// OnDestroy일 때 NullReferenceException 발생
			return;
		}
		Color color = new Color( 1.0f, 0.9254902f, 0.31764707f, 1 );
		m_currentState = State.FriendHome;

		MakeRenderTexture( 923, 618 );
		modelView.GetComponent< UITexture >().mainTexture = m_renderTexture;
		m_modelCamera.targetTexture = m_renderTexture;
		transform.localPosition = new Vector3( -1000, 900, 0 );

		LoadModelBG( "modelbg_common", modelView, new Color(color.r * 2 / 3, color.g * 2 / 3, color.b * 2 / 3, 1) );

		m_modelCamera.orthographic = true;
		m_panelHolder.transform.localPosition = new Vector3( -1.8f, -0.1f, -32f );
		m_panelHolder.transform.localScale = new Vector3( 10.5f, 1.0f, 23.5f );
		m_modelCamera.transform.localPosition = new Vector3( -6.5f, 41.5f, 200f );
		m_modelCamera.transform.localEulerAngles = new Vector3( 11f, 180f, 0f );
		m_modelCamera.pixelRect = new Rect( 0f, 0f, 923f, 618f );
		SetSize( 19.0f );
		m_modelCamera.backgroundColor = new Color( color.r/4,  color.g/4, color.b/4, 0 );
	}

	public void SetupGuildHomeView( GameObject modelView )
	{
		if ( gameObject == null || transform == null )
		{	// OnDestroy일 때 NullReferenceException 발생
			return;
		}
		m_currentState = State.GuildHome;

		MakeRenderTexture( 910, 592 );
		modelView.GetComponent< UITexture >().mainTexture = m_renderTexture;
		m_modelCamera.targetTexture = m_renderTexture;
		transform.localPosition = new Vector3( -1000, 1200, 0 );
	
		// Guild views keep the background untinted and leave the camera clear colour as it was.
		LoadModelBG( "modelbg_guild", modelView, Color.white );

		m_modelCamera.orthographic = true;
		m_panelHolder.transform.localPosition = new Vector3( 0f, -0.1f, -127.9f );
		m_panelHolder.transform.localScale = new Vector3( 20.7f, 1.0f, 57.6f );
		m_modelCamera.transform.localPosition = new Vector3( -26.9f, 58.4f, 200f );
		m_modelCamera.transform.localEulerAngles = new Vector3( 11f, 180f, 0f );
		m_modelCamera.pixelRect = new Rect( 0, 0, 910, 592 );
		SetSize( 50.0f );
	}

	public void SetupEmblemView( GameObject modelView )
	{
		if ( gameObject == null || transform == null )
		{	// OnDestroy일 때 NullReferenceException 발생
			return;
		}
		Color color = new Color( 1.0f, 0.9254902f, 0.31764707f, 1 );
		m_currentState = State.GuildEmblem;

		MakeRenderTexture( 915, 541 );
		modelView.GetComponent< UITexture >().mainTexture = m_renderTexture;
		m_modelCamera.targetTexture = m_renderTexture;
		transform.localPosition = new Vector3( -1000, 1500f, 0 );

		LoadModelBG( "modelbg_common", modelView, new Color(color.r * 2 / 3, color.g * 2 / 3, color.b * 2 / 3, 1) );

		m_modelCamera.orthographic = true;
		m_panelHolder.transform.localPosition = new Vector3( -1.8f, -0.1f, -32f );
		m_panelHolder.transform.localScale = new Vector3( 10.5f, 1.0f, 23f );
		m_modelCamera.transform.localPosition = new Vector3( -19f, 47.5f, 200f );
		m_modelCamera.transform.localEulerAngles = new Vector3( 11f, 180f, 0f );
		m_modelCamera.pixelRect = new Rect( 0f, 0f, 915f, 541f );
		SetSize( 19.0f );
		m_modelCamera.backgroundColor = new Color( color.r/4,  color.g/4, color.b/4, 0 );
	}

	public void SetupGuildView( GameObject modelView )
	{
		if ( gameObject == null || transform == null )
		{	// OnDestroy일 때 NullReferenceException 발생
			return;
		}
		m_currentState = State.GuildMain;

		MakeRenderTexture( 1170, 640 );
		modelView.GetComponent< UITexture >().mainTexture = m_renderTexture;
		m_modelCamera.targetTexture = m_renderTexture;
		transform.localPosition = new Vector3( -1000, 1800f, 0 );

		LoadModelBG( "modelbg_guild", modelView, Color.white );

		m_modelCamera.orthographic = true;
		m_panelHolder.transform.localPosition = new Vector3( 0f, -0.1f, -152.8f );
		m_panelHolder.transform.localScale = new Vector3( 17.9f, 1.0f, 52.5f );
		m_modelCamera.transform.localPosition = new Vector3( 0f, 67f, 192f );
		m_modelCamera.transform.localEulerAngles = new Vector3( 11f, 180f, 0f );
		m_modelCamera.pixelRect = new Rect( 0, 0, 1170, 640 );
		SetSize( 50.0f );
	}

	public void SetupPartyView( int partySize, string mapPath, GameObject modelView )
	{
		if ( gameObject == null || transform == null )
		{	// OnDestroy일 때 NullReferenceException 발생
			return;
		}
		m_currentState = State.PartyPopup;

		MakeRenderTexture( 615, 330 );
		modelView.GetComponent< UITexture >().mainTexture = m_renderTexture;
		m_modelCamera.targetTexture = m_renderTexture;
		transform.localPosition = new Vector3( -1000, 2100f, 0 );

		// The map path is used directly as the background image name.
		LoadModelBG( mapPath, modelView, Color.white );

		m_modelCamera.orthographic = true;
		m_panelHolder.transform.localPosition = new Vector3( 0, -0.1f, -37.5f );
		m_modelCamera.transform.localPosition = new Vector3( 0f, 48.18f, 210f );
		m_modelCamera.transform.localEulerAngles = new Vector3( 11f, 180f, 0f );
		m_modelCamera.pixelRect = new Rect( 0f, 0f, 615f, 330f );
		// Only sizes 4 and 5 set panel scale and camera size; any other value keeps whatever the
		// previous view left, and SetupPartyMark below then uses the five-slot layout.
		if ( partySize == 4 )
		{
			m_panelHolder.transform.localScale = new Vector3( 6.7f, 1.0f, 18.8f );
			SetSize( 18f );
		}
		else if ( partySize == 5 )
		{
			m_panelHolder.transform.localScale = new Vector3( 7.4f, 1.0f, 20.8f );
			SetSize( 20f );
		}

		// Must run for SetPositionMark to have any marks to toggle.
		SetupPartyMark( partySize );
	}

	public void SetupBattleResultView( int partySize, bool win, string mapPath, GameObject modelView )
	{
		if ( gameObject == null || transform == null )
		{	// OnDestroy일 때 NullReferenceException 발생
			return;
		}
		m_currentState = State.BattleResult;

		MakeRenderTexture( 825, 446 );
		modelView.GetComponent< UITexture >().mainTexture = m_renderTexture;
		m_modelCamera.targetTexture = m_renderTexture;
		transform.localPosition = new Vector3( -1000, 2400f, 0 );

		// A win loads the map-specific result background; a loss always uses the single lose
		// background.
		string modelBg = "modelbg_result_" + mapPath;
		if ( !win )
		{
			modelBg = "modelbg_lose";
		}
		LoadModelBG( modelBg, modelView, Color.white );

		m_modelCamera.orthographic = true;
		// Losing on the pvp or guild map moves the floor panel nearer (z -22 instead of -37.7) and
		// uses different panel scales below.
		if ( ( mapPath == "map_pvp_01" || mapPath == "map_guild_01" ) && win== false )
			m_panelHolder.transform.localPosition = new Vector3( 0f, -0.1f, -22f );
		else
			m_panelHolder.transform.localPosition = new Vector3( 0f, -0.1f, -37.7f );
		m_modelCamera.transform.localPosition = new Vector3( 0f, 48.18f, 210f );
		m_modelCamera.transform.localEulerAngles = new Vector3( 11f, 180f, 0f );
		m_modelCamera.pixelRect = new Rect( 0f, 0f, 825f, 446f );
		if ( partySize >= 4 )
		{
			if ( ( mapPath == "map_pvp_01" || mapPath == "map_guild_01" ) && win== false )
				m_panelHolder.transform.localScale = new Vector3( 7.0f, 1.0f, 23.5f );
			else
	 			m_panelHolder.transform.localScale = new Vector3( 7.1f, 1.0f, 19.8f );

			SetSize( 19f );

			if ( partySize == 5 )
			{
				// Five models shrink to 90% through the shared holder; this scale is not reset by
				// the other setup paths here.
				m_modelHolder.transform.localScale = Vector3.one * 0.9f;
			}
		}
		else
		{
			if ( ( mapPath == "map_pvp_01" || mapPath == "map_guild_01" ) && win== false )
				m_panelHolder.transform.localScale = new Vector3( 7f, 1.0f, 22f );
			else
				m_panelHolder.transform.localScale = new Vector3( 7f, 1.0f, 17.8f );

			SetSize( 17f );
		}
	}

	/// <summary>
	/// Creates a render texture with a 16-bit depth buffer, 2x antialiasing and clamped, trilinear
	/// sampling; low graphics quality divides each side by 1.5 and truncates, e.g. 1170x640 becomes
	/// 780x426.
	/// </summary>
	private void MakeRenderTexture( int width, int height)
	{
		if ( BaseBehaviour.gameManager.gq_re == GameManager.GQ_RE.Low )
		{
			width = ( int )( width / 1.5f );
			height = ( int )( height / 1.5f );
		}

		m_renderTexture = new RenderTexture( width, height, 16 );
		m_renderTexture.antiAliasing = 2;
		m_renderTexture.anisoLevel = 2;
		m_renderTexture.useMipMap = false;
		m_renderTexture.filterMode = FilterMode.Trilinear;
		m_renderTexture.wrapMode = TextureWrapMode.Clamp;
	}

	private void SetSize( float size )
	{
		m_modelCamera.orthographicSize = size;
	}

	/// <summary>
	/// Instantiates three marks per slot (empty, own character, friend) under the mark holder, all
	/// inactive, laid flat with a -90 degree x rotation, scaled to 0.7 and raised 0.1 above the
	/// PARTY_4 or PARTY_5 slot position.
	/// </summary>
	private void SetupPartyMark( int partySize )
	{
		m_empty = new GameObject[ partySize ];
		m_myChar = new GameObject[ partySize ];
		m_friendChar = new GameObject[ partySize ];

		Vector3[] values = null;
		// Any size other than 4 uses the five-slot table, so sizes above 5 would index past its
		// end.
		if ( partySize == 4 )
		{
			values = PARTY_4;
		}
		else
		{
			values = PARTY_5;
		}

		for ( int i = 0 ; i < partySize ; i++ )
		{
			m_empty[ i ] = PrefabManager.LoadUIEffectLoop( m_partyMarkHolder, PrefabManager.UIEffect.Party_PartyMarkBase );
			m_myChar[ i ] = PrefabManager.LoadUIEffectLoop( m_partyMarkHolder, PrefabManager.UIEffect.Party_PartyMarkPlayer );
			m_friendChar[ i ] = PrefabManager.LoadUIEffectLoop( m_partyMarkHolder, PrefabManager.UIEffect.Party_PartyMarkFriend );

			m_empty[ i ].transform.localEulerAngles = new Vector3( -90.0f, 0f, 0f );
			m_empty[ i ].transform.localScale = Vector3.one * 0.7f;
			// Marks are moved to this object's layer so the model camera renders them.
			GameObjectUtil.SetLayerAllChild( m_empty[ i ], gameObject.layer );
			m_empty[ i ].transform.localPosition = values[ i ] + new Vector3( 0f, 0.1f, 0f );
			m_empty[ i ].name = i + "Empty";
			m_empty[ i ].SetActive( false );

			m_myChar[ i ].transform.localEulerAngles = new Vector3( -90.0f, 0f, 0f );
			m_myChar[ i ].transform.localScale = Vector3.one * 0.7f;
			GameObjectUtil.SetLayerAllChild( m_myChar[ i ], gameObject.layer );
			m_myChar[ i ].transform.localPosition = values[ i ] + new Vector3( 0f, 0.1f, 0f );
			m_myChar[ i ].name = i + "MyChar";
			m_myChar[ i ].SetActive( false );

			m_friendChar[ i ].transform.localEulerAngles = new Vector3( -90.0f, 0f, 0f );
			m_friendChar[ i ].transform.localScale = Vector3.one * 0.7f;
			GameObjectUtil.SetLayerAllChild( m_friendChar[ i ], gameObject.layer );
			m_friendChar[ i ].transform.localPosition = values[ i ] + new Vector3( 0f, 0.1f, 0f );
			m_friendChar[ i ].name = i + "Friend";
			m_friendChar[ i ].SetActive( false );
		}
	}

	/// <summary>
	/// Loads the named background from the "modelbg" resources, applies the texture and tint to the
	/// panel material, and shows both the panel and the UI target.
	/// </summary>
	private void LoadModelBG( string bgPath, GameObject modelView, Color color )
	{
		m_bgName = bgPath;
		Texture2D bg = resourceManager.LoadImageFromResource( "modelbg", m_bgName );
		m_bgPanel.GetComponent< MeshRenderer >().material.mainTexture = bg;
		m_bgPanel.GetComponent< MeshRenderer >().material.color = color;
		m_bgPanel.gameObject.SetActive( false );
		// Turning the panel off and back on makes it pass through its enable handling again even
		// when it was already active.
		m_bgPanel.gameObject.SetActive( true );
		modelView.SetActive( true );
	}

	public void SetModel( string modelPath, OnLoad onLoad )
	{
		// Single-model placement at the stage centre facing forward, with no explicit animation.
		SetModel( modelPath, CENTER, Vector3.zero, null, onLoad );
	}

	/// <summary>
	/// Party-popup placement: the model stands on the PARTY_4 slot when partySize is 4, otherwise
	/// on the PARTY_5 slot, turned -45 degrees about y; position must be within that table.
	/// </summary>
	public void SetModel( string modelPath, int partySize, int position, OnLoad onLoad )
	{
		Vector3[] values = null;
		if ( partySize == 4 )
		{
			values = PARTY_4;
		}
		else
		{
			values = PARTY_5;
		}

		SetModel( modelPath, values[ position ], new Vector3( 0f, -45f, 0f ), null, onLoad );
	}

	/// <summary>
	/// Battle-result placement: partySize must be 1 to 5, otherwise values stays null and indexing
	/// it throws; position must be below partySize.
	/// </summary>
	public void SetModel( string modelPath, int partySize, int position, string animationName, bool isWin, OnLoad onLoad )
	{
		Vector3[] values = null;
		if ( partySize == 1 )
		{
			values = RESULT_1;
		}
		else if ( partySize == 2 )
		{
			values = RESULT_2;
		}
		else if ( partySize == 3 )
		{
			values = RESULT_3;
		}
		else if ( partySize == 4 )
		{
			values = RESULT_4;
		}
		else if ( partySize == 5 )
		{
			values = RESULT_5;
		}

		Vector3 offset = Vector3.zero;
		// On a loss each model is lifted 4 units, e.g. member 0 of 2 moves from (9.5, 0, 0) to
		// (9.5, 4, 0).
		if ( !isWin )
		{
			offset = new Vector3( 0f, 4f, 0f );
		}

		SetModel( modelPath, values[ position ] + offset, Vector3.zero, animationName, onLoad );
	}

	public void SetModel( string modelPath, Vector3 position, Vector3 rotation, string animationName, OnLoad onLoad )
	{
		// Registered before the request so the callback can tell whether ClearModel ran in the
		// meantime.
		m_loadingObject.Add( modelPath );
		resourceManager.LoadModelingPrefab( gameObject, modelPath, delegate ( string name, Object asset )
		{
			// ClearModel empties the pending list, so a callback for a cleared request ends here
			// without creating a model or calling onLoad.
			if ( !m_loadingObject.Contains( modelPath ) )
			{
				return;
			}
			if ( gameObject == null || m_modelHolder == null )
			{	// null will happen when get result after destroy
				return;
			}

			GameObject prefab = asset as GameObject;
			if ( prefab == null )
			{
				// A missing prefab only logs a warning; instantiation is still attempted and
				// onLoad still runs with whatever results.
				Debug.LogWarning( string.Format( "ModelingPrefab '{0}' is not exist!\n{1}", name, modelPath ) );
			}

			GameObject model = InstantiatePrefab( m_modelHolder, prefab, false, false, true );
			if ( model != null )
			{
				model.name = modelPath;
				resourceManager.ResetShader( model );
				m_models.Add( model );
				// Layer is set before positioning so the model and all children are rendered only
				// by the model camera's layer.
				GameObjectUtil.SetLayerAllChild( model, gameObject.layer );
				model.transform.localPosition = position;
				model.transform.localEulerAngles = rotation;
				// Lets the user rotate the model by dragging.
				model.AddComponent< SpinWithMouse >();

				// Status-style views prefer the idle_status01 clip at a random start time and fall
				// back to idle_battle; battle results play the requested clip when one is given;
				// all other cases loop idle_battle from a random time.
				if ( m_currentState == State.CharacterMain ||
					 m_currentState == State.CardSlot ||
					 m_currentState == State.FriendHome ||
					 m_currentState == State.Costume )
				{
					if ( model.animation.GetClip( "idle_status01" ) != null )
					{
						Play( model, "idle_status01" );
						SetRandomAnimationTime( model );
					}
					else
					{
						Play( model, "idle_battle" );
					}
				}
				else if ( m_currentState == State.BattleResult && !string.IsNullOrEmpty( animationName ) )
				{
					Play( model, animationName );
				}
				else
				{
					Play( model, "idle_battle" );
					SetRandomAnimationTime( model );
				}
			}

			if ( onLoad != null )
			{
				onLoad( model );
			}

			// Removes one entry for this path, so two pending requests for the same path each keep
			// their own entry until each completes.
			m_loadingObject.Remove( modelPath );

		} );
	}

	/// <summary>
	/// Cancels all pending model loads, then releases each live model's "model_" bundle reference
	/// under its name (set to the model path on load) and destroys it.
	/// </summary>
	public void ClearModel()
	{
		m_loadingObject.Clear();

		foreach ( GameObject model in m_models )
		{
			// Double negation uses Unity's bool conversion, skipping entries already destroyed
			// elsewhere.
			if ( !!model )
			{
				resourceManager.RemoveAssetBundleReferrer( gameObject, "model_", model.name );
				Destroy( model );
			}
		}
		m_models.Clear();
	}

	/// <summary>
	/// Only models this viewer created are released; others or null are ignored.
	/// </summary>
	public void DeleteModel( GameObject model )
	{
		if ( model != null && m_models.Contains( model ) )
		{
			resourceManager.RemoveAssetBundleReferrer( gameObject, "model_", model.name );
			m_models.Remove( model );
			Destroy( model );
		}
	}

	/// <summary>
	/// Derives the deck rank and the strongest attack attribute from the character, then delegates
	/// to the explicit overload.
	/// </summary>
	public void SetWeaponEffect( GameObject model, Character character )
	{
		int rank = CharacterUtil.GetDeckRankNumber( character );
		AttrValueSet total = CharacterUtil.GetTotalAtk( character );

		SetWeaponEffect( model, character.ihsn, rank, total.maxAttribution );
	}

	public void SetWeaponEffect( GameObject model, int ihsn, int deckRankNumber, AttrType attrType )
	{
		if ( model == null )
		{
			return;
		}

		// Weapon effects go on both the right and left weapon dummies; a model lacking one of them
		// simply gets no effect there.
		ShowWeaponEffect( model, "d_weapon", ihsn, deckRankNumber, attrType );
		ShowWeaponEffect( model, "d_weapon_l", ihsn, deckRankNumber, attrType );
	}

	/// <summary>
	/// Replaces the effect under the named dummy: keeps it if a child already has the wanted effect
	/// name, otherwise destroys all the dummy's children, then loads the new effect unless the
	/// computed name is empty.
	/// </summary>
	private void ShowWeaponEffect( GameObject model, string dummyName, int icsn, int deckRankNumber, AttrType attrType )
	{
		if ( model == null )
		{
			return; 
		}

		if ( string.IsNullOrEmpty( dummyName ) )
		{
			return;
		}

		Transform dummy = FindDummy( model, dummyName );
		if ( dummy == null )
		{
			return;
		}

		string effectName = CharacterUtil.GetWeaponEffectName( icsn, deckRankNumber, attrType );

		// An empty effect name skips this check and falls to the else branch, so existing effects
		// are cleared and nothing new is loaded.
		if ( !string.IsNullOrEmpty( effectName ) && dummy.FindChild( effectName ) != null )
		{
			return;
		}
		else
		{
			// Iterates backwards so child indices stay valid while destroying.
			for ( int i = dummy.childCount - 1; i >= 0; i-- )
			{
				Destroy( dummy.GetChild( i ).gameObject );
			}
		}

		if ( string.IsNullOrEmpty( effectName ) )
		{
			return;
		}

		resourceManager.LoadEffectPrefab( gameObject, effectName, delegate ( string name, Object asset )
		{
			// The model may have been destroyed while the effect loaded; Unity's bool conversion
			// catches that.
			if ( !dummy )
			{
				return;
			}

			GameObject effectPrefab = asset as GameObject;
			GameObject effect = InstantiatePrefab( dummy.gameObject, effectPrefab );
			if ( effect )
			{
				effect.name = effectName;
				resourceManager.ResetShader( effect );
				BaseBehaviourBase.SetActive( effect, true );
				// The effect is renamed to its effect name so a later call finds it and skips
				// reloading.
				GameObjectUtil.SetLayerAllChild( effect, gameObject.layer );
			}
		} );
	}

	/// <summary>
	/// Collects every descendant whose name starts with the dummy name, then returns the first
	/// exact match in depth-first order; searching "d_weapon" also collects "d_weapon_l", and the
	/// exact comparison skips it. Returns null when none matches.
	/// </summary>
	public Transform FindDummy( GameObject parent, string dummy )
	{
		List< Transform > children = new List< Transform >();
		GetChildren( parent.transform, dummy, ref children );

		foreach ( Transform child in children )
		{
			if ( child == null )
			{
				continue;
			}
			if ( child.name == dummy )
			{
				return child;
			}
		}

		return null;
	}

	/// <summary>
	/// Depth-first pre-order walk adding each matching descendant, and every descendant when the
	/// prefix is empty.
	/// </summary>
	private void GetChildren( Transform transform, string prefix, ref List< Transform > children )
	{
		foreach ( Transform child in transform )
		{
			if ( string.IsNullOrEmpty( prefix ) || child.name.StartsWith( prefix ) )
			{
				children.Add( child );
			}

			GetChildren( child, prefix, ref children );
		}
	}

	/// <summary>
	/// Same pending-list scheme as SetModel but for emblems; the emblem is placed and scaled as
	/// given, then either plays idle02 followed by idle01, or loops idle01 from a random time.
	/// </summary>
	public void SetEmblemModel( string emblemPath, Vector3 position, Vector3 rotation, Vector3 scale, bool playAni, OnLoad onLoad )
	{
		m_loadingEmblem.Add( emblemPath );
		resourceManager.LoadModelingPrefab( gameObject, emblemPath, delegate( string name, Object asset )
		{
			if ( !m_loadingEmblem.Contains( emblemPath ) )
			{
				return;
			}
			if ( gameObject == null || m_emblemHolder == null )
			{ // null will happen when get result after destroy
				return;
			}

			GameObject emblemPrefab = asset as GameObject;
			GameObject emblem = InstantiatePrefab( m_emblemHolder, emblemPrefab, false, false, false );

			if ( emblem != null )
			{
				emblem.name = emblemPath;
				resourceManager.ResetShader( emblem );
				m_emblems.Add( emblem );
				GameObjectUtil.SetLayerAllChild( emblem, gameObject.layer );
				emblem.transform.localPosition = position;
				emblem.transform.localEulerAngles = rotation;
				emblem.transform.localScale = scale;

				if ( playAni )
				{
					Play( emblem, "idle02" );
					PlayQueued( emblem, "idle01" );
				}
				else
				{
					Play( emblem, "idle01" );
					SetRandomAnimationTime( emblem );
				}	
			}

			if ( onLoad != null )
			{
				onLoad.Invoke( emblem );
			}

			m_loadingEmblem.Remove( emblemPath );

		});
	}

	/// <summary>
	/// Cancels pending emblem loads and destroys every live emblem; unlike ClearModel it releases
	/// no bundle references.
	/// </summary>
	public void ClearEmblem()
	{
		m_loadingEmblem.Clear();

		foreach ( GameObject emblem in m_emblems )
		{
			if ( !!emblem )
			{
				Destroy( emblem );
			}
		}
		m_emblems.Clear();
	}

	/// <summary>
	/// Plays a one-off reaction followed by the idle: idle_status02 then idle_status01 when the
	/// model has that clip, otherwise attack then idle_battle; a click while the reaction is still
	/// playing does nothing.
	/// </summary>
	public void OnClickModel( GameObject model, InfoHero2 infoHero )
	{
		if ( !!model && !!model.animation )
		{
			Animation animation = model.animation;

			bool playing = false;
			if ( animation.GetClip( "idle_status02" ) )
			{
				playing = animation.IsPlaying( "idle_status02" );
				if ( !playing )
				{
					Play( model, "idle_status02" );
					PlayQueued( model, "idle_status01" );
				}
			}
			else
			{
				playing = animation.IsPlaying( "attack" );
				if ( !playing )
				{
					Play( model, "attack" );
					PlayQueued( model, "idle_battle" );
				}
			}

			// The sound plays only when a reaction starts, after stopping every sound effect, so
			// repeated clicks do not stack voices.
			if ( !playing )
			{
                audioManager.StopAllSE();
				audioManager.PlaySE( CharacterUtil.GetAniSfx( infoHero, CharacterUtil.CharAniSfxType.StatusIdle ) );
			}
		}
	}

	/// <summary>
	/// A positive duration animates the camera with a position tween using the given easing; zero
	/// or negative snaps it immediately.
	/// </summary>
	public void TweenCameraPosition( Vector3 targetPosition, float duration, UITweener.Method method )
	{
		if ( duration > 0f )
		{
			TweenPosition.Begin( m_modelCamera.gameObject, duration, targetPosition ).method= method;
		}
		else
		{
			m_modelCamera.transform.localPosition = targetPosition;
		}
	}

	/// <summary>
	/// Shows exactly one of the three marks for a slot: empty when unoccupied, otherwise own or
	/// friend; calls before SetupPartyMark or past the last slot are ignored.
	/// </summary>
	public void SetPositionMark( int position, bool isOccupied, bool isMyChar )
	{
		if ( m_empty == null || position >= m_empty.Length )
		{
			return;
		}

		m_empty[ position ].SetActive( !isOccupied );
		m_myChar[ position ].SetActive( isOccupied && isMyChar );
		m_friendChar[ position ].SetActive( isOccupied && !isMyChar );
	}

	/// <summary>
	/// Spawns the level-up effect at the model's ground dummy and, when asked, plays buff before
	/// returning to idle_battle; models without a ground dummy are left unchanged.
	/// </summary>
	public void ShowLevelUp( GameObject modeling, bool showMotion )
	{
		if ( modeling == null )
		{
			return;
		}

		Transform dummy = FindDummy( modeling, "d_ground" );
		if ( dummy == null )
		{
			return;
		}

		PrefabManager.LoadUIEffect( dummy.gameObject, PrefabManager.UIEffect.Battle_Result_LevelUpVFX );

		if ( showMotion )
		{
			Play( modeling, "buff" );
			PlayQueued( modeling, "idle_battle" );
		}
	}

	/// <summary>
	/// Plays the clip only when the object is alive, has an Animation component and contains that
	/// clip; otherwise it silently does nothing.
	/// </summary>
	private void Play( GameObject go, string clipName )
	{
		if ( !go )
		{
			return;
		}
		if ( !go.GetComponent< Animation >() )
		{
			return;
		}
		if ( !go.animation.GetClip( clipName ) )
		{
			return;
		}
		go.animation.Play( clipName );
	}

	/// <summary>
	/// Same guards as Play, but queues the clip to start after the current one finishes.
	/// </summary>
	private void PlayQueued( GameObject go, string clipName )
	{
		if ( !go )
		{
			return;
		}
		if ( !go.GetComponent< Animation >() )
		{
			return;
		}
		if ( !go.animation.GetClip( clipName ) )
		{
			return;
		}
		go.animation.PlayQueued( clipName );
	}

	/// <summary>
	/// Moves the default clip's playback time to a random point; objects without an Animation or
	/// default clip are skipped.
	/// </summary>
	private void SetRandomAnimationTime( GameObject go )
	{
		if ( !go )
		{
			return;
		}
		if ( !go.GetComponent< Animation >() )
		{
			return;
		}
		if ( !go.animation.clip )
		{
			return;
		}

		go.animation[ go.animation.clip.name ].time = go.animation.clip.name.Length * Random.value;
	}

	/// <summary>
	/// Gathers the pattern, highlight and symbol file names of every loaded emblem that has a
	/// GuildEmblemModel, three per emblem. The same list instance is cleared and refilled on each
	/// call, so an earlier result changes too.
	/// </summary>
	public List< string > GetUsingTextureList()
	{
		m_usingTextureList.Clear();

		foreach ( GameObject emblem in m_emblems )
		{
			GuildEmblemModel model = emblem.GetComponent< GuildEmblemModel >();
			if ( model != null )
			{
				m_usingTextureList.Add( model.patternFileName );
				m_usingTextureList.Add( model.highlightFileName );
				m_usingTextureList.Add( model.symbolFileName );
			}
		}

		return m_usingTextureList;
	}

	/// <summary>
	/// Frees the render texture made by the last setup and, while the resource manager still
	/// exists, returns the last background image to its pool.
	/// </summary>
	private void OnDestroy()
	{
		Destroy( m_renderTexture );

		if ( resourceManager != null )
		{
			resourceManager.UnloadImageFromPool( m_bgName );
		}
	}
}

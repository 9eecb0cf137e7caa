/*
 * Shows a tutorial NPC portrait on the left or right side of the screen, with a name label, a base
 * image and an overlaid expression image, all loaded from the "npc" resources. SetNpc looks up the
 * NPC record, then positions, names and loads the images in that order. SetGuardian only places
 * the item and sets the label. RefreshLookType swaps the overlay when the type changes. Disappear
 * reverses the child tweens and destroys the object once the longest one ends, and OnDestroy
 * releases the stored texture names.
 */
using UnityEngine;
using Info;

public class TutorialNpcItem : BaseBehaviour
{
	[SerializeField]
	private UIAnchor m_anchor;
	[SerializeField]
	private GameObject m_nameObj;
	[SerializeField]
	private UILabel m_nameLabel;
	[SerializeField]
	private GameObject m_imgObj;
	[SerializeField]
	private UITexture m_baseTexture;
	[SerializeField]
	private UITexture m_lookTexture;

	private InfoNPC m_inpc;
	public InfoNPC inpc	{ get{ return m_inpc; } }

	private int m_position = 0;		// 0:左　1:右
	private int m_lookType = 0;

	private string m_npcTexName = string.Empty;
	private string m_npcAlphaTexName = string.Empty;
	private string m_lookTexName = string.Empty;
	private string m_lookAlphaTexName = string.Empty;

	public void SetNpc( int npcSN, int lookType, int position )
	{
		m_inpc = infoManager.infoNPCMap[npcSN];
		m_position = position;
		m_lookType = lookType;

		if( m_inpc == null )
		{
			return;
		}

		SetPosition();
		SetName();
		SetImg();
		SetLook();
	}

	public void SetGuardian( string name, int position )
	{
		m_position = position;
		SetPosition();
		m_nameLabel.text = name;
	}

	private void SetPosition()
	{
		m_anchor.side = m_position == 0 ? UIAnchor.Side.Left : UIAnchor.Side.Right;
		// Abs then sign keeps the name offset mirrored without flipping on repeated calls, e.g. x
		// = -120 becomes 120 on the left and -120 on the right.
		m_nameObj.transform.localPosition = new Vector3( Mathf.Abs(m_nameObj.transform.localPosition.x) * (m_position == 0 ? 1 : -1), m_nameObj.transform.localPosition.y, m_nameObj.transform.localPosition.z );

		if( m_inpc == null )
		{
			return;
		}

		// On the right side, a symmetric NPC gets a negative x scale, which mirrors the image
		// horizontally.
		m_baseTexture.transform.localScale = new Vector3( m_position == 1 && m_inpc.is_symmetry == "Y" ? -m_inpc.width : m_inpc.width
														, m_inpc.height
														, 1 );
		// A non-symmetric NPC on the right is not mirrored, so it is shifted by its width minus
		// offset_x instead, e.g. posx 100, width 400, offset_x 50 gives -100 - 400 + 50 = -450.
		m_baseTexture.transform.localPosition = new Vector3( m_position == 0 ? m_inpc.posx : -m_inpc.posx + ( m_inpc.is_symmetry == "Y" ? 0 : (-m_inpc.width + m_inpc.offset_x ) )
														   , m_inpc.posy
														   , 2f );

		m_lookTexture.transform.localScale = new Vector3( m_position == 1 && m_inpc.is_symmetry == "Y" ? -m_inpc.look_width : m_inpc.look_width
														, m_inpc.look_height
														, 1 );
		// The overlay follows the same mirrored or shifted placement as the base image, so the two
		// stay aligned.
		m_lookTexture.transform.localPosition = new Vector3( m_position == 0 ? m_inpc.look_posx : (m_inpc.is_symmetry == "Y" ? -m_inpc.look_posx : (m_inpc.look_posx - m_inpc.posx*2 - m_inpc.width + m_inpc.offset_x) )
														   , m_inpc.look_posy
														   , 1f );

		// The slide-in starts 50 units to the left for position 0 and 50 to the right for position
		// 1.
		m_imgObj.GetComponent<TweenPosition>().from = new Vector3( m_position == 0 ? -50f : 50f
																 , 0f
																 , 0f
																 );
	}

	private void SetName()
	{
		m_nameLabel.text = m_inpc.title;
	}

	private void SetImg()
	{
		if( string.IsNullOrEmpty( m_inpc.filename ) )
		{
			return;
		}

		// The base image is the "_1" variant, which is why look type 1 hides the overlay below.
		m_npcTexName = m_inpc.filename + "_1";
		m_npcAlphaTexName = m_inpc.filename + "_1_alpha";

		Texture2D texture = resourceManager.LoadImageFromResource( "npc",m_npcTexName );
		Texture2D alpha = resourceManager.LoadImageFromResource( "npc", m_npcAlphaTexName );

		m_baseTexture.mainTexture = texture;
		m_baseTexture.alphaTexture = alpha;
		m_baseTexture.gameObject.SetActive( true );
	}

	private void SetLook()
	{
		if( string.IsNullOrEmpty( m_inpc.filename ) )
		{
			return;
		}

		// Type 5 reuses the type 3 images.
		if( m_lookType == 5 )
		{
			m_lookType = 3;
		}

		if( m_lookType == 1 )
		{
			m_lookTexture.gameObject.SetActive( false );
			return;
		}
		string lookTexName = m_inpc.filename + "_" + m_lookType.ToString();
		string lookAlphaTexName = m_inpc.filename + "_" + m_lookType.ToString() + "_alpha";
		Texture2D texture = resourceManager.LoadImageFromResource( "npc",lookTexName );
		Texture2D alpha = resourceManager.LoadImageFromResource( "npc", lookAlphaTexName );
		m_lookTexture.mainTexture = texture;
		m_lookTexture.alphaTexture = alpha;

		// The previous overlay is released only when the name changes, so an image that is still
		// in use is not unloaded.
		if( lookTexName != m_lookTexName )
		{
			resourceManager.UnloadImageFromPool( m_lookTexName );
			m_lookTexName = lookTexName;
		}
		if( lookAlphaTexName != m_lookAlphaTexName )
		{
			resourceManager.UnloadImageFromPool( m_lookAlphaTexName );
			m_lookAlphaTexName = lookAlphaTexName;
		}

		// Turning the object off and on makes its components run their enable logic again.
		m_lookTexture.gameObject.SetActive( false );
		m_lookTexture.gameObject.SetActive( true );
	}

	public void RefreshLookType( int lookType )
	{
		if( lookType == 5 )
		{
			lookType = 3;
		}
		// The comparison runs after 5 is mapped to 3, so switching from 5 to 3 does not reload
		// anything.
		if( lookType == m_lookType )
		{
			return;
		}

		m_lookType = lookType;
		SetLook();
	}

	public void Disappear()
	{
		float maxtime = 0f;
		m_nameObj.SetActive( false );

		// Play(false) runs each tween backward, and maxtime keeps the longest duration so the
		// destroy waits for every tween.
		UITweener[] tweens = gameObject.GetComponentsInChildren<UITweener>();
		foreach( UITweener tween in tweens )
		{
			tween.Play( false );
			
			if( tween.duration > maxtime )
			{
				maxtime = tween.duration;
			}
		}

		SetTimeout( maxtime, () => {
			Destroy( this.gameObject );
		});
	}

	private void OnDestroy()
	{
		resourceManager.UnloadImageFromPool( m_npcTexName );
		resourceManager.UnloadImageFromPool( m_npcAlphaTexName );
		resourceManager.UnloadImageFromPool( m_lookTexName );
		resourceManager.UnloadImageFromPool( m_lookAlphaTexName );
	}
}

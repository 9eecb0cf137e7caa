/*
 * Fades the color of every renderer under the object by swapping in private material copies: Start
 * saves each renderer's shared materials and installs copies, OnUpdate lerps one color and writes
 * it to all copies, and OnFinished puts the saved materials back. A restored flag makes the next
 * update reinstall the copies, so a replay shows again. Updates before Start only change color,
 * because the copy list is still empty.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Material Color")]
public class TweenRendererColor : UITweener
{
	private Renderer[] m_renderers;

	public Color from = Color.white;
	public Color to   = Color.white;

	public Color color = Color.white;

	private List<Material>                         m_materials = new List<Material>();
	private Dictionary<Renderer, Material[]>       m_backup    = new Dictionary<Renderer, Material[]>();
	private Dictionary<Renderer, Material[]>       m_copies    = new Dictionary<Renderer, Material[]>();
	private bool                                   m_restored  = false;

	void Start()
	{
		m_renderers = GetComponentsInChildren<Renderer>();

		foreach( var r in m_renderers )
		{
			if( r == null )
				continue;

			var materials = r.sharedMaterials;

			// Keeps the original array so OnFinished can give each renderer back exactly what it
			// had.
			m_backup[ r ] = r.sharedMaterials;

			int num = materials.Length;

			Material[] mats = new Material[num];

			for( int i = 0; i < num; ++i )
			{
				Material m = materials[ i ];

				// A null slot stays null in the copy array, matching the original layout.
				if( m == null )
					continue;

				Material mCopy = new Material( m.shader );

				mCopy.mainTexture = m.mainTexture;
				// The copy has the same shader and properties, so tinting it leaves the shared
				// material asset unchanged.
				mCopy.CopyPropertiesFromMaterial( m );
				mCopy.name = m.name + " (Fadeout)";

				mats[ i ] = mCopy;

				m_materials.Add( mCopy );
			}

			r.sharedMaterials = mats;
			m_copies[ r ] = mats;
		}
	}
	
	/// <summary>
	/// Tween the value.
	/// </summary>

	override protected void OnUpdate (float factor, bool isFinished)
	{
		color.r = Mathf.Lerp( from.r, to.r, factor );
		color.g = Mathf.Lerp( from.g, to.g, factor );
		color.b = Mathf.Lerp( from.b, to.b, factor );
		color.a = Mathf.Lerp( from.a, to.a, factor );

		if( m_materials == null )
			return;

		// After a restore, the copies go back onto the renderers before tinting, so a replayed
		// tween is visible again.
		if( m_restored )
		{
			m_restored = false;
			foreach( var pair in m_copies )
			{
				if( pair.Key != null )
					pair.Key.sharedMaterials = pair.Value;
			}
		}

		foreach( var m in m_materials )
		{
			m.color = color;
		}

		// On the last step the original materials are put back and the onFinished listener is
		// called.
		if( isFinished )
		{	
			OnFinished();
		}
	}


	/// <summary>
	/// Calls Reset, then restores the original materials and fires onFinished without running a
	/// final update.
	/// </summary>
	public void Finish()
	{
		Reset();
		OnFinished();
	}

	private void OnFinished()
	{
		// The empty fallback lets this run before Start has filled m_renderers.
		foreach( var r in m_renderers ?? new Renderer[0] )
		{
			if( r == null )
				continue;

			Material[] materials;

			if( m_backup.TryGetValue( r, out materials ) )
			{
				r.sharedMaterials = materials;
			}
		}

		m_restored = true;

		if( onFinished != null )
		{
			onFinished( this );
		}
	}

	/// <summary>
	/// Start the tweening operation.
	/// </summary>

	static public TweenRendererColor Begin(GameObject go, float duration, Color pos)
	{
		TweenRendererColor comp = UITweener.Begin<TweenRendererColor>(go, duration);
		
		// from is the last color this component computed, white on a new one, not the color of any
		// material.
		comp.from = comp.color;
		comp.to = pos;

		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}

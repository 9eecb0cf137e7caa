/*
 * Fades the materials on this object's particle, mesh and skinned mesh renderers through NGUI's
 * tween machinery. Awake collects those renderers' materials and records each one's colour from
 * _Color, or from _TintColor when _Color is absent. The alpha setter rebuilds each colour from
 * that recorded RGB with the new alpha, so later RGB changes to the materials are overwritten. The
 * getter returns the alpha of the first listed material that has either property, or 0 when none
 * does.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 알파값 지속 시간 등을 설정
/// </summary>


public class TweenMatAlpha : TweenAlpha
{
    /// <summary>
    /// Ordered particle, then mesh, then skinned mesh; the alpha getter reads the first suitable
    /// entry.
    /// </summary>
    List<Material> mPMaterial = new List<Material>();
    Dictionary<Material, Color> mColor = new Dictionary<Material, Color>();

    public float alpha
    { 
	    
		get
		{
			foreach ( var material in mPMaterial )
			{
				if ( material.HasProperty ("_Color") )
				{
					Color tintColor = material.GetColor( "_Color" );
					return tintColor.a;
				}
				else if ( material.HasProperty ("_TintColor") )
				{
					return material.GetColor( "_TintColor" ).a;
				}
			}
			return 0f;
		}
		set
		{
			foreach ( var material in mPMaterial )
			{
				if ( material.HasProperty ("_Color") )
				{
					material.SetColor( "_Color", 
						new Color(mColor[material].r, mColor[material].g, mColor[material].b, value) );
				}
				else if ( material.HasProperty ("_TintColor") )
				{
					material.SetColor( "_TintColor", 
						new Color(mColor[material].r, mColor[material].g, mColor[material].b, value) );
				}
			}	
		}
		
	}
    void Awake()
    {
        foreach (var particle in GetComponents<ParticleSystemRenderer>())
        {
            this.mPMaterial.AddRange(particle.materials);
        }
		foreach ( var mesh in GetComponents<MeshRenderer>() )
		{
			this.mPMaterial.AddRange( mesh.materials );
		}
        foreach (var mesh in GetComponents<SkinnedMeshRenderer>())
        {
            this.mPMaterial.AddRange(mesh.materials);
        }

		foreach ( var material in mPMaterial )
		{
			if ( material.HasProperty ("_Color") )
			{
				mColor.Add( material, material.GetColor( "_Color" ) );
			}
			else if ( material.HasProperty ("_TintColor") )
			{
				mColor.Add( material, material.GetColor( "_TintColor" ) );
			}
		}
	}
	protected override void OnUpdate(float factor, bool isFinished)
	{ 
		// Linear in factor; for example from 1 and to 0 at factor 0.25 gives alpha 0.75.
		alpha = Mathf.Lerp (from, to, factor); 
	}
		
	/// <summary>
	/// Tween the value.
	/// </summary>
	
	static public TweenMatAlpha Begin (GameObject go, float duration, float alpha)
	{
		// Starts from the current material alpha. A duration of zero or less applies the end value
		// at once and disables the tween.
		TweenMatAlpha comp = UITweener.Begin<TweenMatAlpha>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;

		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}

    static public TweenMatAlpha BeginFrom(GameObject go, float duration, float alpha)
    {
        TweenMatAlpha comp = UITweener.Begin<TweenMatAlpha>(go, duration);
        // The reverse of Begin: starts at the given alpha and ends at the current one.
        comp.from = alpha;
        comp.to = comp.alpha;

        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }

    static public TweenMatAlpha BeginFromTo(GameObject go, float duration, float fromAlpha, float toAlpha)
    {
        TweenMatAlpha comp = UITweener.Begin<TweenMatAlpha>(go, duration);
        comp.from = fromAlpha;
        comp.to = toAlpha;

        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

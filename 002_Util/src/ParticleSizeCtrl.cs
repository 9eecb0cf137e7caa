/*
 * Scales a particle system's start size relative to its size when first found. Awake caches the
 * system and stores that size, and the static helper adds this component when it is missing.
 */
using UnityEngine;



public class ParticleSizeCtrl : MonoBehaviour
{
	ParticleSystem m_particleSystem = null;

	[SerializeField] float m_baseSize = 1.0f;

	void Awake ()
	{
        if (!m_particleSystem)
        {
            m_particleSystem = GetComponent<ParticleSystem>();
            if (m_particleSystem)
            {
                m_baseSize = m_particleSystem.startSize;
            }
        }
	}

	// Use this for initialization
	void Start ()
	{
		Awake();
	}

	public static void SetParticleSize (GameObject go, float size)
	{
		ParticleSizeCtrl particleSize = go.GetComponent<ParticleSizeCtrl>();
		if (!particleSize)
		{
			particleSize = go.AddComponent<ParticleSizeCtrl>();
		}
		particleSize.SetParticleSize(size);
	}

	public void SetParticleSize (float size)
	{
		Awake();
		if (m_particleSystem)
		{
			// A base of 2 and a size of 1.5 give a start size of 3.
			m_particleSystem.startSize = m_baseSize * size;
		}
	}
}

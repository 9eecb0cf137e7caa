/*
 * Offsets a particle system's start rotation from the rotation it had when first found. Awake
 * caches the system and stores that rotation in degrees, and the static helper adds this component
 * when it is missing.
 */
using UnityEngine;



public class ParticleAngleCtrl : MonoBehaviour
{
	ParticleSystem m_particleSystem = null;

	[SerializeField] float m_baseAngle = 1.0f;

	void Awake ()
	{
        if (!m_particleSystem)
        {
            m_particleSystem = GetComponent<ParticleSystem>();
            if (m_particleSystem)
            {
                m_baseAngle = m_particleSystem.startRotation * Mathf.Rad2Deg;
            }
        }
	}
	
	// Use this for initialization
	void Start ()
    {
        Awake();
	}

	public static void SetParticleAngle (GameObject go, float angle)
	{
		ParticleAngleCtrl particleAngle = go.GetComponent<ParticleAngleCtrl>();
		if (!particleAngle) particleAngle = go.AddComponent<ParticleAngleCtrl>();
		particleAngle.SetParticleAngle(angle);
	}

	public void SetParticleAngle (float angle)
	{
		Awake();
		if (m_particleSystem)
		{
			// A base of 30 and an angle of 10 give 20 degrees, about 0.349 radians.
			m_particleSystem.startRotation = Mathf.Deg2Rad * (m_baseAngle - angle);
		}
	}
}

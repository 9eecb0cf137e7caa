/*
 * Ramps the global time scale from a start speed to an end speed over a duration that begins after
 * a delay, multiplied by the battle speed when a battle manager exists, then restores 1 and
 * destroys the object.
 */
using UnityEngine;
using Battle;

public class VfxBattleSpeed : MonoBehaviour {

	[SerializeField] float m_delay;
	float m_startTime;
	float m_endTime;
	[SerializeField] float m_startSpeed = 1.0f;
	[SerializeField] float m_endSpeed = 1.0f;
	[SerializeField] float m_duartion = 0.5f;

	void OnEnable()
	{
		if ( !Application.isPlaying ) return;

		m_startTime = Time.time + m_delay;
		m_endTime = m_startTime + m_duartion;

		// Keeps both speeds within 0.01 to 8.
		m_startSpeed = Mathf.Clamp( m_startSpeed, 0.01f, 8f );
		m_endSpeed = Mathf.Clamp( m_endSpeed, 0.01f, 8f );
	}

	void OnDisable()
	{
		if ( !Application.isPlaying ) return;
		SetTimeScale( 1f );
		Destroy( gameObject );
	}

	void FixedUpdate () 
	{
		// Until OnEnable runs in play mode the start time is 0, so nothing happens.
		if ( m_startTime <= 0 ) return;
		var time = Time.time;
		if ( time > m_endTime )
		{
			// Disabling runs OnDisable, which resets the scale and destroys the object.
			enabled = false;
			return;
		}
		var t = time - m_startTime;
		if ( t < 0 ) return;
		// With speeds 1 and 2 and a duration of 0.5, t = 0.25 gives 1.5 before the battle
		// multiplier.
		SetTimeScale( Mathf.Lerp( m_startSpeed, m_endSpeed, t / m_duartion ) );
	}

	void SetTimeScale( float timeScale )
	{
		if ( BattleManager.currentInstance )
		{
			timeScale *= BattleManager.currentInstance.GetBattleSpeed();
		}
		Time.timeScale = timeScale;
	}
}

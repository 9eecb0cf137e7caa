/*
 * Cycles three arrow sprites through a fixed pattern. While playing, Update advances one step each
 * time more than 0.1 s has built up. Steps 1 to 9 map to sprite indices, and step 9 resets the
 * counter so the cycle repeats.
 */
using UnityEngine;

public class ArrowAnimation : BaseBehaviour {

	[SerializeField]
	private	UISprite	m_arrow1;
	[SerializeField]
	private	UISprite	m_arrow2;
	[SerializeField]
	private	UISprite	m_arrow3;

	[SerializeField]
	private	string[]	m_spriteName	= new string[3];

	[SerializeField]
	private	bool		m_isPlaying;
	private	float		m_delta;
	private	float		m_delay	= 0.1f;

	private	int			m_currentStep;

	void Update()
	{
		if(m_isPlaying)
		{
			m_delta	+= Time.deltaTime;
			if (m_delta > m_delay)
			{
				// Pre-increment, so the first step shown after Reset is 1.
				PlayNextStep(++m_currentStep);
				m_delta	= 0f;
			}
		}
	}

	public void Reset()
	{
		SetSprite(1,1,1);
		m_currentStep	= 0;
	}

	public void Play()
	{
		m_isPlaying	= true;
	}

	public void Stop()
	{
		m_isPlaying	= false;
	}

	private void PlayNextStep(int nextStep)
	{

		if(nextStep == 1)
		{
			SetSprite(2,1,1);
		}
		else if(nextStep == 2)
		{
			// Index 3 moves from the first arrow to the third over steps 2 to 5 and then fades
			// out; steps 7 to 9 hold all arrows at 1 as a pause.
			SetSprite(3,2,1);
		}
		else if(nextStep == 3)
		{
			SetSprite(3,3,2);
		}
		else if(nextStep == 4)
		{
			SetSprite(2,3,3);
		}
		else if(nextStep == 5)
		{
			SetSprite(1,2,3);
		}
		else if(nextStep == 6)
		{
			SetSprite(1,1,2);
		}
		else if(nextStep == 7)
		{
			SetSprite(1,1,1);
		}
		else if(nextStep == 8)
		{
			SetSprite(1,1,1);
		}
		else if(nextStep == 9)
		{
			SetSprite(1,1,1);

			// The next Update increments this to 1, restarting the pattern.
			m_currentStep	= 0;
		}
	}

	private void SetSprite(int arrow1, int arrow2, int arrow3)
	{
		// Indices are 1-based and must be 1 to 3 to match the three names.
		m_arrow1.spriteName	= m_spriteName[arrow1-1];
		m_arrow2.spriteName	= m_spriteName[arrow2-1];
		m_arrow3.spriteName	= m_spriteName[arrow3-1];
	}

	public	void	SetDisable()
	{
		m_arrow1.color	= Color.gray;
		m_arrow2.color	= Color.gray;
		m_arrow3.color	= Color.gray;
	}

	public	void	SetEnable()
	{
		m_arrow1.color	= Color.white;
		m_arrow2.color	= Color.white;
		m_arrow3.color	= Color.white;
	}



}

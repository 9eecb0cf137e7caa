using UnityEngine;

/// <summary>
/// Animates an experience bar from its initial value to a target, wrapping across each level change
/// and sending label, level and finish callbacks.
/// </summary>
public class ExpBarCtrl : BaseBehaviour
{
	public delegate void OnChangeLevel(bool isLevelUp); 
	public delegate void OnFinishAni();
	public delegate void SetLabelPercent( float sliderValue ); 
	public delegate void SetLabelFraction( int numerator, int denominator ); 

	public enum SpeedType { NONE, CONST_SPEED, CONST_VALUE, DURING_TIME, CONST_STEP };

	[SerializeField]
	private UISlider m_slider;
	[SerializeField]
	private GameObject m_maxObj;
	[SerializeField]
	private GameObject m_labelObj;
	[SerializeField]
	private bool m_playSound = true;

	private OnChangeLevel m_onChangeLevel;
	private OnFinishAni m_onFinishAni;
	private SetLabelPercent m_setLabelPercent;
	private SetLabelFraction m_setLabelFraction;

	private SpeedType m_speedType = SpeedType.NONE;

	private Data.Card m_card;
	private Data.Character m_character;

	private bool m_isPlaying = false;
	/// <summary>
	/// Experience needed for the level the bar is animating through, updated on each wrap.
	/// </summary>
	private int m_denominator = 0; // 분모
	private float m_currValue = 0;
	private float m_targetValue = 0;
	/// <summary>
	/// Counts down toward zero as wraps happen; a positive value means level-ups and a negative
	/// value means level-downs.
	/// </summary>
	private int m_levelToChange = 0; // 앞으로 오르게 될 레벨
	/// <summary>
	/// With CONST_STEP this holds seconds per step, while m_speed holds the derived value per
	/// second.
	/// </summary>
	private float m_speedValue = 0; // 속도는 각 타입에 따라 아래 m_speed와 값이 달라진다
	private float m_speed = 0;
	private float m_direction = 1f;

	// 초기 percent 세팅에서 pertent, numerator, denominotor를 월드 단위글 넘겨주기 위해 가지고 있는 멤버들
	private int m_initNumerator = 0;
	private int m_finalNumerator = 0;
	private int m_initDenominator = 0;
	private int m_finalDenominator = 0;

	private bool m_inited = false;

	void Awake()
	{
		// Guarded because InitExp calls Awake directly, which can happen before Unity does.
		if( m_inited )
		{
			return;
		}

		if( m_slider == null )
			m_slider = GetComponent<UISlider>();

		if( m_slider.thumb != null )
			m_slider.thumb.gameObject.SetActive(false);

		if( m_maxObj != null )
			m_maxObj.SetActive(false);

		if( m_labelObj != null )
			m_labelObj.SetActive(true);

		m_inited = true;
	}

	public void InitCardExp( Data.Card card, SetLabelPercent setLabelPercent, SetLabelFraction setLabelFraction, OnChangeLevel onChangeLevel, OnFinishAni onFinishAni = null )
	{
		// A private copy is kept because its level is incremented on every wrap during playback.
		m_card = new Data.Card();
		m_card.CopyFrom( card ); // 숫자는 레벨업 시마다 하나씩 증가시켜 준다
		m_denominator = Util.CardUtil.getNeedExpForLevel( m_card.level + 1, infoManager.infoCardMap[m_card.icsn].rarity );
		// The numerator is rebuilt from the experience still needed; for example, 100 needed in
		// all and 30 still to go gives 70 of 100.
		m_initNumerator = m_denominator - Util.CardUtil.getNeedExpForNextLevel( m_card.exp , infoManager.infoCardMap[m_card.icsn].rarity ); // 실제 exp 는 단계에서 시작하는게 아니라 돈게 되어있다. 여기서 보정을 해준다
		m_initDenominator = m_denominator;

		InitExp( Util.CardUtil.GetCardExpRatio( m_card ), setLabelPercent, setLabelFraction, onChangeLevel, onFinishAni );
	}

	public void InitCharacterExp( Data.Character character, SetLabelPercent setLabelPercent, SetLabelFraction setLabelFraction, OnChangeLevel onChangeLevel, OnFinishAni onFinishAni )
	{
		m_character = new Data.Character();
		m_character.CopyFrom( character ); // 숫자는 레벨업 시마다 하나씩 증가시켜 준다
		m_denominator = Util.CharacterUtil.GetNextExp( m_character );
		m_initNumerator = Util.CharacterUtil.GetCurrentExp( m_character );
		m_initDenominator = m_denominator;

		InitExp( (float)Util.CharacterUtil.GetCurrentExp( m_character ) / m_denominator, setLabelPercent, setLabelFraction, onChangeLevel, onFinishAni );
	}

	public void InitGuardianExp( Data.Character character, SetLabelPercent setLabelPercent = null, SetLabelFraction setLabelFraction = null, OnChangeLevel onChangeLevel = null, OnFinishAni onFinishAni = null )
	{
		m_character = new Data.Character();
		m_character.CopyFrom( character ); // 숫자는 레벨업 시마다 하나씩 증가시켜 준다
		m_denominator = Util.GuildUtil.GetNextExp( m_character );
		m_initNumerator = Util.GuildUtil.GetCurrentExp( m_character );
		m_initDenominator = Util.GuildUtil.GetNextExp( m_character );

		InitExp( (float)Util.GuildUtil.GetCurrentExp( m_character ) / (float)m_denominator, setLabelPercent, setLabelFraction, onChangeLevel, onFinishAni );
	}

	void InitExp( float currValue, SetLabelPercent setLabelPercent, SetLabelFraction setLabelFraction, OnChangeLevel onChangeLevel, OnFinishAni onFinishAni )
	{
		// Ensures references and the initial visibility are set even if Init runs before Awake.
		Awake();

		if( m_isPlaying ) // 로딩중이었다면 완료 후 세팅
		{
			ForceFinish();
		}

		// Rounds to two decimals, so 0.6666 becomes 0.67.
		m_currValue = Mathf.Round( currValue * 100f ) / 100f; // 소숫점 두재짜리 까지 반올림을 위해..(EXPUI 해킹 슬라이더에서 백분율에 가까움 계산해서 나오는 값때문에...)
		if( float.IsNaN( m_currValue ) ) // 1을 나누어 주다보니 NaN이 나오는 경우가 있어서..
		{
			m_currValue = 0;
		}
		m_slider.sliderValue = m_currValue;
		m_setLabelPercent = setLabelPercent;
		m_setLabelFraction = setLabelFraction;
		m_onChangeLevel = onChangeLevel;
		m_onFinishAni = onFinishAni;
		SendSetLabel( true );
	}

	public void PlayCardExpAni( Data.Card card, SpeedType speedType, float speedValue )
	{
		m_finalDenominator = Util.CardUtil.getNeedExpForLevel( card.level + 1, infoManager.infoCardMap[card.icsn].rarity );
		m_finalNumerator = m_finalDenominator - Util.CardUtil.getNeedExpForNextLevel( card.exp , infoManager.infoCardMap[card.icsn].rarity ); // 실제 exp 는 단계에서 시작하는게 아니라 돈게 되어있다. 여기서 보정을 해준다

		// The level difference is measured against the copy kept at init, so Init must have been
		// called with the same card first.
		PlayExpAni( Util.CardUtil.GetCardExpRatio( card ), card.level - m_card.level,  speedType, speedValue );
	}

	public void PlayCharacterExpAni( Data.Character character, SpeedType speedType, float speedValue )
	{
		m_finalNumerator = Util.CharacterUtil.GetCurrentExp( character );
		m_finalDenominator = Util.CharacterUtil.GetNextExp( character );

		PlayExpAni( (float)Util.CharacterUtil.GetCurrentExp( character ) / (float)Util.CharacterUtil.GetNextExp( character ), character.level - m_character.level, speedType, speedValue );
	}

	public void PlayGuardianExpAni( Data.Character character, SpeedType speedType, float speedValue )
	{
		m_finalNumerator = Util.GuildUtil.GetCurrentExp( character );
		m_finalDenominator = Util.GuildUtil.GetNextExp( character );

		PlayExpAni( (float)Util.GuildUtil.GetCurrentExp( character ) / (float)Util.GuildUtil.GetNextExp( character ), character.level - m_character.level, speedType, speedValue );
	}

	void PlayExpAni( float targetValue, int levelToChange, SpeedType speedType, float speedValue )
	{
		m_targetValue = targetValue;

		// No movement and no level change means the bar finishes at once, so the finish callback
		// still fires.
		if( m_targetValue == m_currValue && levelToChange == 0 ) // 목표지점과 최종 레벨에 모두 해당되지 않으면 그냥 끝냄
		{
			FinishPlaying();
			return;
		}

		m_levelToChange = levelToChange;
		if ( m_levelToChange > 0 )
		{
			m_direction = 1f;
		}
		else if( m_levelToChange < 0 )
		{
			m_direction = -1f;
		}
		else
		{
			// With no level change, the direction follows whether the target lies above or below
			// the current value.
			m_direction = m_targetValue >= m_currValue ? 1f : -1f;
		}


		// 프로퍼티 적용
		m_speedType = speedType;
		m_speedValue = speedValue;

		SetSpeed();

		m_isPlaying = true;

		// 콘텐츠후에 베틀에서 모델로 사용, 다른 오브트 자식으로 들가가서 무시 될수있다.
		if( m_slider.thumb != null )
			m_slider.thumb.gameObject.SetActive(true);
	}

	/// <summary>
	/// Only CONST_STEP derives a rate; the other types use the given value as it is.
	/// </summary>
	void SetSpeed()
	{
		if( m_speedType == SpeedType.CONST_SPEED )
		{
			m_speed = m_speedValue;
		}
		else if( m_speedType == SpeedType.CONST_VALUE )
		{
			m_speed = m_speedValue;
		}
		else if( m_speedType == SpeedType.DURING_TIME ) // 목표치에 도달하기까지 걸려야하는 시간을 기준으로 한다
		{
			m_speed = m_speedValue;
		}
		else if( m_speedType == SpeedType.CONST_STEP ) // 레벨간 거리를 기준으로 일정 시간이 걸림, 0~1 사이를 걸어가야 함
		{
			float distance = 0;
			if ( m_levelToChange > 0 )
			{
				// Until the level change is reached, the distance runs to the end of the bar in
				// the direction of travel.
				distance = 1f - m_currValue;
			}
			else if( m_levelToChange < 0 )
			{
				distance = m_currValue;
			}
			else
			{
				distance = Mathf.Abs( m_targetValue - m_currValue );
			}

			// 총 거리를 해당 스텝에 가야하는 시간으로 나누어 주면 값이 나온다
			m_speed = distance / m_speedValue;
		}
	}

	void Update()
	{
		if( m_isPlaying )
		{
			PlayExpBar( Time.deltaTime );
		}
	}

	void PlayExpBar( float deltaTime )
	{
		// When the bar reaches full while rising, it either wraps for a pending level-up or
		// finishes.
		if( m_currValue >= 1f && 0 < m_direction ) // 레벨업하고 슬라이드를 진행해야 함..
		{
			if( m_levelToChange > 0 ) // 레벨업을 필요로함
			{
				if( m_onChangeLevel != null ) // 레벨업 트리거
				{
					// 레벨과 연관된 다른 정보들을 변경 하도록
					m_onChangeLevel(true);
				}

				// 레벨업 처리를 했다고 가정하고 슬라이드 값 원복
				m_currValue = 0;
				m_slider.sliderValue = m_currValue;

				if( m_card != null )
				{
					m_card.level++; // 레벨을 올렸다고 가정했음으로 카드 레벨 업
					m_denominator = Util.CardUtil.getNeedExpForLevel( m_card.level + 1, infoManager.infoCardMap[m_card.icsn].rarity );

					// 레벨업 소리 플레이
					if( m_playSound )
					{
						audioManager.PlaySE( AudioManager.SE_SOUND.sfx_strengthen_2_1 );
					}
				}
				else if( m_character != null )
				{
					m_character.level++;

					if( Util.GuildUtil.IsGuardian( m_character.ihsn ) )
					{
						m_denominator = Util.GuildUtil.GetNextExp( m_character);
					}
					else
					{
						m_denominator = Util.CharacterUtil.GetNextExp( m_character );
					}
				}

				SendSetLabel( false );

				m_levelToChange--; // 레벨 차이에 따라 몇번이고 재생

				// Recomputed because the distance for CONST_STEP changes once the bar wraps.
				SetSpeed(); // 레벨이 바뀌었으므로 목표까지 가는 속력을 재설정

				return; // 다음 프레임에 슬라이드 바 다시 적용
			}
			else
			{
				FinishPlaying();
			}
		}
		else if( m_currValue <= 0 && m_direction < 0 )
		{
			if( m_levelToChange < 0 )
			{
				if( m_onChangeLevel != null )
				{
					m_onChangeLevel(false);
				}

				// On a level-down the bar restarts from full and drains toward the previous level.
				m_currValue = 1;
				m_slider.sliderValue = m_currValue;

				if( m_card != null )
				{
					m_card.level--;
					m_denominator = Util.CardUtil.getNeedExpForLevel( m_card.level + 1, infoManager.infoCardMap[m_card.icsn].rarity );

					if( m_playSound )
					{
						audioManager.PlaySE( AudioManager.SE_SOUND.sfx_strengthen_2_1 );
					}
				}
				else if( m_character != null )
				{
					m_character.level--;

					if( Util.GuildUtil.IsGuardian( m_character.ihsn ) )
					{
						m_denominator = Util.GuildUtil.GetNextExp( m_character);
					}
					else
					{
						m_denominator = Util.CharacterUtil.GetNextExp( m_character );
					}
				}

				SendSetLabel( false );

				m_levelToChange++; // 레벨 차이에 따라 몇번이고 재생

				SetSpeed(); // 레벨이 바뀌었으므로 목표까지 가는 속력을 재설정

				return; // 다음 프레임에 슬라이드 바 다시 적용
			}
			else
			{
				FinishPlaying();
			}
		}
		else
		{
			// Clamped so the wrap branches above see exactly 1 or 0 on the following frame.
			m_currValue = Mathf.Clamp01( m_currValue + (m_speed * deltaTime * m_direction ) );
			m_slider.sliderValue = m_currValue;

			SendSetLabel( false );

			// Only the last level stops at the target; earlier levels run to the end of the bar.
			if( m_levelToChange == 0 ) // 레벨업 여부를 파악하여 3 경우로 처리, 레벨업안하고 끝나는 경우
			{
				// 현자위치가 목표지점과 같으면 플레이 종료
				if( 0 < m_direction && m_targetValue <= m_currValue || m_direction < 0 && m_currValue <= m_targetValue )
				{
					FinishPlaying();
				}
			}
		}
	}

	public void ForceFinish()
	{
		if( !m_isPlaying )
		{
			return;
		}

		FinishPlaying();

		// Any level changes still pending are reported as a single callback, so the receiver sees
		// one change rather than one per level.
		if( m_levelToChange != 0 )
		{
			if( m_onChangeLevel != null )
			{
				m_onChangeLevel( m_levelToChange > 0 );
				m_levelToChange = 0;
			}
		}
	}

	/// <summary>
	/// Snaps the bar to the target and turns the thumb off before calling the finish callback.
	/// </summary>
	void FinishPlaying()
	{
		m_isPlaying = false;

		m_currValue = m_targetValue;
		m_slider.sliderValue = m_currValue;

		SendSetLabel( false );

		if( m_slider.thumb != null )
		{
			m_slider.thumb.gameObject.SetActive(false);
		}

		// 애니메이션 콜백
		if( m_onFinishAni != null )
		{
			m_onFinishAni();
		}
	}

	void SendSetLabel( bool isInit )
	{
		if( m_setLabelPercent != null )
		{
			m_setLabelPercent( m_currValue );
		}

		if( m_setLabelFraction != null )
		{
			// 진행하고 있는 중인 경우에는 진행 중인 분모를 적용해 준다( 진행중이며 &&  )
			if( m_isPlaying )
			{
				// While playing, the fraction is derived from the bar; for example, 0.5 of 200
				// shows 100 of 200.
				m_setLabelFraction( Mathf.FloorToInt( m_currValue * m_denominator ), m_denominator );
			}
			// 최초 초기화 때 이거나
			else if( isInit )
			{
				m_setLabelFraction( m_initNumerator, m_initDenominator );
			}
			// 재생이 완료되었을 때
			else
			{
				m_setLabelFraction( m_finalNumerator, m_finalDenominator );
			}
		}

		ShowMax();
	}

	void ShowMax()
	{
		if( m_maxObj != null )
		{
			bool showMax = false;
			if( m_card != null )
			{
				if( m_card.level >= m_card.level_max )
					showMax = true;
			}
			else if( m_character != null )
			{
				// Characters count as maxed from level 50.
				if( m_character.level >= 50 )
					showMax = true;
			}

			m_maxObj.SetActive(showMax);

			// At max, the fill and the label are hidden and only the max marker shows.
			m_slider.foreground.gameObject.SetActive( !showMax );

			if( m_labelObj != null )
				m_labelObj.SetActive( !showMax );
		}
	}
	
}

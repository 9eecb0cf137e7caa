/*
 * Plays background music, one-shot sound effects and looping ambient sounds. Music is loaded with
 * Resources.Load from the "bgm/" folder and plays in a loop on an AudioSource on the manager's own
 * GameObject. Effects and ambient sounds are requested by name plus ".mp3" through
 * DownloadManager.LoadSoundFile. They are cached in m_dicSoundEffect by name and played on a pool
 * of child GameObjects, whose sources are reused once they stop playing. Both volumes are clamped
 * to 0..1, persisted in PlayerPrefs, and loaded lazily on first read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data;
using UnityEngine;


public class AudioManager : ManagerBase<AudioManager>
{
    public delegate void CompleteFunc(AudioClip adc);

    #region soundEffect
    /// <summary>
    /// Each name except sfx_none is turned into a cache key and the file name to fetch (name +
    /// ".mp3"); sfx_none is the "no sound" value that PlaySE and StopSE reject.
    /// </summary>
    public enum SE_SOUND
    {
        sfx_none,
        #region ingame
        #region effect
        sfx_atk,
        sfx_bloodsucking,
        sfx_char_normal_alleria,
        sfx_char_normal_simon,
        sfx_char_normal_tyr,
        sfx_char_strong_alleria,
        sfx_char_strong_simon,
        sfx_char_strong_tyr,
        sfx_char_ult_alleria,
        sfx_char_ult_simon,
        sfx_char_ult_tyr,
        sfx_critical,
        sfx_critical_buff,
        sfx_curse,
        sfx_defense_debuff,
        sfx_dmgreflection,
        sfx_dodge,
        sfx_dodgerate_buff,
        sfx_heal,
        sfx_hit,
        sfx_maxhp_buff,
        sfx_maxhp_debuff,
        sfx_mon_skill_darkspirit,
        sfx_mon_skill_flobully,
        sfx_mon_skill_spaldey,
        sfx_mon_special_lemon,
        sfx_turncount_buff,
        sfx_turncount_debuff,
        sfx_weaken,
        #endregion

        #region battle
        sfx_battlestart,
        sfx_getcard,
        sfx_win,
        sfx_twinkle,
        sfx_getsoul,
        sfx_winiconpopup,
        sfx_wingetcard,
        sfx_dooropen,
        sfx_keypopup,
        sfx_chestopen,
        sfx_lastchestopen,
        sfx_openfield,
        sfx_paperpopup,
        sfx_ultcasting,

        sfx_boss,

        sfx_encounter,
        sfx_cutin,
        #endregion
        #endregion

        #region button

        #region common
        sfx_strengthen_1,
        sfx_strengthen_2_1,
        sfx_strengthen_2_2,
        
        sfx_strengthen_special,
        
        sfx_evolution,
        
        sfx_awakening,
        
        sfx_compose,
        
        sfx_gacha,
        
        sfx_gacha_2_1,
        sfx_gacha_2_2,
        sfx_gacha_2_3,
        sfx_gacha_2_4,
        sfx_gacha_2_5,
        sfx_gacha_2_6,
        
        sfx_firecracker,
        #endregion

        #region panel
        ui_char_cardslot,
        ui_char_releasecard,
        ui_inven_btn,
        
        ui_shop_buygold,
        ui_shop_buysoulston,
        
        ui_achievement,
        ui_arena,
        
        ui_compose,
        ui_explore,
        ui_gacha,
        
        ui_guild,
        ui_shop,
        ui_hero,
        ui_inventory,
        ui_unequip,
        ui_equipcard,
        ui_popup,
        
        ui_gold,
        ui_soulstone,
        
        ui_tap_02,
        
        ui_release,
        #endregion
        #endregion

        #region effect
        sfx_mon_idle_goral,
        sfx_mon_idle_bat,
        sfx_mon_idle_firefly,

        sfx_cha_status_tyr,
        sfx_cha_status_alleria,
        sfx_cha_status_simon,
        sfx_cha_status_gerard,
        sfx_cha_status_ellie,
        sfx_cha_status_sophia,
        sfx_cha_status_lyla,
        sfx_cha_status_erwin,


        sfx_gardigon_baby_buff,
        sfx_gardigon_young_buff,
        sfx_gardigon_adult_buff,

        sfx_mon_skill_firedog,
        sfx_mon_skill_giant,
        sfx_mon_buff_giant,
        sfx_mon_attack_hellfire,
        sfx_mon_skill_hellfire,
        sfx_mon_buff_hellfire,
        sfx_mon_attack_transargo,
        sfx_mon_skill_transargo,
        sfx_mon_buff_transargo,
        sfx_mon_attack_argo,

        sfx_mon_skill_argo,
        sfx_mon_buff_argo,

        sfx_achievement,
        sfx_mission_quest,
        sfx_exp,
        #endregion

        /// <summary>
        /// Shares its name with AmbientSE.sfx_map_sea, so both resolve to the same cache entry and
        /// the same file.
        /// </summary>
        sfx_map_sea,

        #region battle
        sfx_system_chat,
        sfx_start_2nd,
        sfx_start_final,
        sfx_lose,

        sfx_treasure_open,
        sfx_treasure_change,
        sfx_treasure_drop,

        sfx_argo,
        #endregion

        sfx_char_ultimate2_tyr,
        sfx_char_ultimate2_alleria,
        sfx_char_ultimate2_gerard,
        sfx_char_ultimate2_simon,

        sfx_roulette,
        sfx_evolution_fail,
        sfx_menuopen,
        sfx_opening_bgm,
        sfx_opening_text,
    }
	#endregion

	#region ambientSound
	/// <summary>
	/// Names of looping sounds played through PlayASE; they share the effect cache and the pooled
	/// players with SE_SOUND.
	/// </summary>
	public enum AmbientSE
	{
		sfx_none,
        sfx_map_volcano,
        sfx_map_sea,
	}
	#endregion

	/// <summary>
	/// Each name except bgm_none is a resource path under "bgm/"; IsBGM also compares cache keys
	/// against these names.
	/// </summary>
	public enum BGM_SOUND
	{
		bgm_none,
		bgm_main_intro,
		bgm_main_loop,

		bgm_pvpbattle,
		bgm_dungeonbattle,
		bgm_bossbattle,

		bgm_dungeon,
		bgm_shutdoorloop,
		bgm_openeddoorloop
	}

	/// <summary>
	/// Updated only after a clip has loaded and started, so it names the music actually playing.
	/// </summary>
	private BGM_SOUND m_currentBGM;
	private BGM_SOUND m_nextBGM;

	/// <summary>
	/// Pool of child players for effects and ambient sounds; it grows when every player is busy and
	/// is not shrunk in this code.
	/// </summary>
	List<GameObject> m_listAM = new List<GameObject>();

	/// <summary>
	/// Keys are sound names without extension, which are also assigned to the clip's name so that
	/// StopSE can match playing sources.
	/// </summary>
	SafeDictionary<string, AudioClip> m_dicSoundEffect = new SafeDictionary<string, AudioClip>();
	SafeDictionary<string, AudioClip> m_dicBGM = new SafeDictionary<string, AudioClip>();

	private string ext = ".mp3";

	/// <summary>
	/// A negative value means "not read yet"; the first get loads the saved value, defaulting to
	/// 0.5.
	/// </summary>
	private float m_volumnBGM = -1f;
	public  float volumnBGM
	{
		get
		{
			// Goes through the setter, so the stored value is clamped and written back; for
			// example, a saved 1.3 becomes 1.
			if(m_volumnBGM < 0f) volumnBGM = PlayerPrefs.GetFloat ("volumnBGM", 0.5f);
			return m_volumnBGM;
		}

		set 
		{
			value = Mathf.Clamp01(value);
			if(m_volumnBGM == value) return;

			m_volumnBGM = value;
			PlayerPrefs.SetFloat("volumnBGM", m_volumnBGM);

			// Assigns the new volume to the music source immediately, because PlayBGMEx only sets
			// the volume when playback starts.
			if(audioSourceBGM) audioSourceBGM.volume = m_volumnBGM;
		}
	}

	private float m_volumnSE = -1f;
	public float volumnSE
	{
		get
		{
			if(m_volumnSE < 0f) volumnSE = PlayerPrefs.GetFloat ("volumnSE", 0.5f);
			return m_volumnSE;
		}

		set
		{
			value = Mathf.Clamp01(value);
			if(m_volumnSE == value) return;
			
			m_volumnSE = value;
			PlayerPrefs.SetFloat("volumnSE", m_volumnSE);

			// Updates every pooled player, including ones currently looping ambient sounds.
			foreach(GameObject item in m_listAM)
			{
				if(item.audio) item.audio.volume = m_volumnSE;
			}
		}
	}

	public AudioManager.BGM_SOUND curBGM { get { return m_currentBGM; } }
	
	AudioSource audioSourceBGM
	{
		// Reuses the AudioSource on this GameObject or adds one on first use, so music always
		// plays on a single source.
		get { AudioSource source = gameObject.GetComponent<AudioSource> (); return source ? source : gameObject.AddComponent<AudioSource>(); }
	}

	#region bgm

	void Start()
	{
		// Puts the scene's listener on the manager object.
		gameObject.AddComponent<AudioListener>();
	}


	public bool PlayBGM(BGM_SOUND bgm)
	{
		Debug.Log (string.Format ("PlayBGM({0})", bgm));

		// Returns false, without reloading, when the requested track is already current or is
		// bgm_none.
		if(m_currentBGM == bgm || bgm == BGM_SOUND.bgm_none) return false;

        string _bgm = bgm.ToString();
		
		AudioClip _ac = Resources.Load("bgm/" + _bgm, typeof(AudioClip)) as AudioClip;

        if(!_ac) return false;
        
        PlayBGMEx(_bgm, _ac);
        // Set after PlayBGMEx because a running track makes PlayBGMEx call StopBGM, which resets
        // m_currentBGM to bgm_none.
        m_currentBGM = bgm;

        return true;
	}

	/// <summary>
	/// Stops the music source, unloads the cached clip of the current track and forgets it, leaving
	/// no current track.
	/// </summary>
	public void StopBGM()
	{
		audioSourceBGM.Stop ();

		string key = m_currentBGM.ToString();

		AudioClip ac;

		if(m_dicBGM.TryGetValue(key, out ac))
        {
			if(ac)
            {
				Debug.Log("Unload : " + key);

				Resources.UnloadAsset(ac);
			}

			m_dicBGM.Remove(key);
		}

		m_currentBGM = BGM_SOUND.bgm_none;
	}
	
	/// <summary>
	/// On success, caches the downloaded clip under the file name without extension and retries
	/// PlayBGM with the waiting track; m_nextBGM is cleared in both cases.
	/// </summary>
	private void OnLoadBGM(string filename, WWW www)
	{
		if(string.IsNullOrEmpty(www.error))
		{
			string key = Path.GetFileNameWithoutExtension(filename);
			m_dicBGM[key] = www.GetAudioClip (false);
			
			// 재생요청중인 것과 대기중인거 알려줘
			PlayBGM(m_nextBGM);
		}
		else
		{
			Debug.LogWarning(www.error);
		}
		
		// 요청 끝
		m_nextBGM = BGM_SOUND.bgm_none;
	}
	
	private void OnLoadFailBGM(string filename)
	{
		m_nextBGM = BGM_SOUND.bgm_none;
		Debug.LogWarning("OnLoadFailBGM : " + filename);
	}

	private void PlayBGMEx(string bgmName, AudioClip ac)
	{
		Debug.Log("Play bgm");

		if(audioSourceBGM.isPlaying)
		{
			StopBGM ();
		}

		// The clip is renamed and registered under the same key that StopBGM later computes from
		// m_currentBGM.
		ac.name = bgmName;
		audioSourceBGM.clip = ac;
		audioSourceBGM.volume = volumnBGM;
		audioSourceBGM.loop = true;
		audioSourceBGM.Play();

		m_dicBGM.Add (bgmName, ac);
	}
	#endregion
	
	#region soundEffect
	public bool PlaySE(SE_SOUND se)
	{
		return PlaySE(se, false);
	}

	/// <summary>
	/// 효과음 재생
	/// </summary>
	/// <returns>The SE.</returns>
	/// <param name="se">재생할 사운드</param>
	public bool PlaySE(SE_SOUND se, bool applyTimeScale)
	{
		Debug.Log (string.Format ("PlaySE({0})", se));

		if(se == SE_SOUND.sfx_none) return false;
		
		return PlaySE (se.ToString (), applyTimeScale);		
	}

	public bool PlaySE(string seName)
	{
		return PlaySE(seName, false);
	}

	/// <summary>
	/// Returns true whether the sound plays now, is still downloading, or later fails to load; it
	/// returns early when effect volume is 0, so nothing is fetched while muted.
	/// </summary>
	public bool PlaySE(string seName, bool applyTimeScale)
	{
        if(this.volumnSE == 0f)
        {
            return true;
        }

		if(m_dicSoundEffect.ContainsKey(seName))
		{
			PlaySEEx (seName, m_dicSoundEffect [seName], applyTimeScale);
		}
		else
		{
			string filename = seName + ext;

			// The load callbacks receive no flag, so the time-scale choice is carried by picking
			// one of two callbacks.
			if(applyTimeScale) DownloadManager.LoadSoundFile(filename, OnLoadSE_applyTimeScale, OnLoadFailSE);
			else DownloadManager.LoadSoundFile(filename, OnLoadSE, OnLoadFailSE);
		}

		return true;
	}

	private void OnLoadSE(string filename, WWW www)
	{
		if(string.IsNullOrEmpty(www.error))
		{
			// 파일 이름만 key로 쓴다.
			string key = Path.GetFileNameWithoutExtension(filename);
			PlaySEEx (key, www.GetAudioClip (false), false);
		}
	}

	private void OnLoadSE_applyTimeScale(string filename, WWW www)
	{
		if(string.IsNullOrEmpty(www.error))
		{
			// 파일 이름만 key로 쓴다.
			string key = Path.GetFileNameWithoutExtension(filename);
			PlaySEEx (key, www.GetAudioClip (false), true);
		}
	}

	private void OnLoadFailSE(string filename)
	{
		Debug.LogWarning("OnLoadFailSE : " + filename);
	}

	/// <summary>
	/// Stores the clip under its name, takes a free pooled player and plays the clip once with the
	/// current effect volume.
	/// </summary>
	private void PlaySEEx(string seName, AudioClip ac, bool applyTimeScale)
	{
        if (ac == null)
            return;

		ac.name = seName;
		m_dicSoundEffect[seName] = ac;
		
		AudioSource a = GetSEAudioSource(seName);
		
		if (a == null)
			return;
		
		a.clip = ac;
		a.volume = volumnSE;
		a.loop = false;
		// With time scale applied, the pitch follows Time.timeScale; for example, a scale of 0.5
		// plays at half pitch and speed, and 1 plays normally.
		a.pitch = applyTimeScale ? Time.timeScale : 1f;
		 
		a.Play();
	}

	/// <summary>
	/// Returns the first pooled player that is not playing, renamed after the new sound, or creates
	/// a child player and adds it to the pool; looping ambient players stay busy until stopped.
	/// </summary>
	private AudioSource GetSEAudioSource(string seName)
	{
		// 사용중이지 않은 플레이어를 사용한다.
		foreach (GameObject item in m_listAM)
		{
			if (!item.audio.isPlaying)
			{
				item.name = "SubAM - " + seName;

				return item.audio;
			}
		}

		// 사용중이지 않은 플레이어가 없으면 새로만든다.
		GameObject gobj = new GameObject("SubAM - " + seName, typeof(AudioSource));
        gobj.transform.parent = this.transform;

        m_listAM.Add(gobj);

		return gobj.audio;
	}

	/// <summary>
	/// 재생중인 모든 효과음을 멈춥니다
	/// </summary>
	public void StopAllSE ()
	{
		// Also stops looping ambient sounds, because they use the same pool.
		foreach (GameObject item in m_listAM)
		{
			item.audio.Stop ();
		}
	}
	#endregion

	#region ambient SE

	public bool PlayASE(AmbientSE ambientSE)
	{
		if(ambientSE == AmbientSE.sfx_none) return false;
		
		return PlayASE (ambientSE.ToString());		
	}
	
	/// <summary>
	/// Works like PlaySE but has no mute check; the clip is played with loop on, so it keeps going
	/// until StopSE or StopAllSE.
	/// </summary>
	public bool PlayASE(string seName)
	{
		if(m_dicSoundEffect.ContainsKey(seName))
		{
			PlayASEEx(seName, m_dicSoundEffect[seName]);
		}
		else
		{
			string filename = seName + ext;
			
			DownloadManager.LoadSoundFile(filename, OnLoadASE, OnLoadFailASE);
		}
		
		return true;
	}
	
	private void OnLoadASE(string filename, WWW www)
	{
		if (string.IsNullOrEmpty (www.error))
		{
			// 파일 이름만 key로 쓴다.
			string key = Path.GetFileNameWithoutExtension (filename);
            PlayASEEx(key, www.GetAudioClip(false));
		}
	}
	
	private void OnLoadFailASE(string filename)
	{
		Debug.LogWarning("OnLoadASE : " + filename);
	}
	#endregion

	private void PlayASEEx(string seName, AudioClip ac)
	{
		ac.name = seName;
		m_dicSoundEffect[seName] = ac;

		AudioSource a = GetSEAudioSource(seName);

		a.clip = ac;
		a.volume = volumnSE;
		a.loop = true;

		a.Play();
	}

	public void StopSE (AmbientSE ambientSE)
	{
		if(ambientSE == AmbientSE.sfx_none) return;

		string seName = ambientSE.ToString();
		StopSE (seName);
	}

	public void StopSE (SE_SOUND se)
	{
		if(se == SE_SOUND.sfx_none) return;
		
		string seName = se.ToString();
		StopSE (seName);
	}

	/// <summary>
	/// Stops every pooled player whose clip name equals seName, so all overlapping copies of that
	/// sound stop together.
	/// </summary>
	public void StopSE(string seName)
	{
        if (m_listAM == null)
            return;

		foreach (GameObject item in m_listAM)
		{
			if(!item.audio) continue;
			if(!item.audio.clip) continue;
			if(item.audio.clip.name != seName) continue;

			item.audio.Stop ();
		}
	}
	
	/// <summary>
	/// 사용중인 SE를 제외한 캐싱된 SE 제거
	/// </summary>
	/// <param name="usingSE">사용중인 SE</param>
	public void ClearSE(List<string> usingSE)
	{
		// Entries are first copied into a separate list and then removed, so the cache is not
		// changed while it is being enumerated.
		Dictionary<string, AudioClip> clearList = new Dictionary<string, AudioClip> ();

		foreach (KeyValuePair<string, AudioClip> item in m_dicSoundEffect)
		{
			// A null usingSE keeps nothing, so every cached clip that is not named after a music
			// track is destroyed.
			if(usingSE != null && usingSE.Contains(item.Key)) continue;

			if(IsBGM(item.Key)) continue;

			clearList.Add(item.Key, item.Value);
		}

		foreach (KeyValuePair<string, AudioClip> item in clearList)
		{
			UnityEngine.Object.Destroy(item.Value);

			m_dicSoundEffect.Remove(item.Key);
		}
	}

	public void ClearSE(SE_SOUND se)
    {
        string seName = se.ToString();

		if(m_dicSoundEffect.ContainsKey(seName))
        {
			UnityEngine.Object.Destroy(m_dicSoundEffect[seName]);

			m_dicSoundEffect.Remove(seName);
		}
	}

	/// <summary>
	/// Compares the key with the name of every BGM_SOUND value, bgm_none included.
	/// </summary>
	private bool IsBGM(string key)
	{
		BGM_SOUND[] list = (BGM_SOUND[])System.Enum.GetValues(typeof(BGM_SOUND));

		foreach (BGM_SOUND item in list)
		{
			if(item.ToString() == key) return true;
		}

		return false;
	}
}

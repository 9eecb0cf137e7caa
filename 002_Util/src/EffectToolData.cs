using UnityEngine;
using System;
using Battle;
#if UNITY_EDITOR
using UnityEditor;
#endif

[System.Serializable]
public class EffectToolData : NullCheck {
	[SerializeField]
	string m_effectName;
	
	[SerializeField]
	bool m_enabled = true;
	public bool enabled {
		get { return m_enabled; }
		set {
			if(m_enabled == value) return;
			m_enabled = value;
			changed = true;
		}
	}

	public string effectName {
		get { return m_effectName; }
		set {
			if(m_effectName == value) return;
			m_effectName = value;
			changed = true;
		}
	}

	[SerializeField]
	string m_target = string.Empty;

	public Battle.SkillEffectTargetType targetType {
		get { return ParseEnum<Battle.SkillEffectTargetType>(m_target); }
	}

	public string target {
		get { return m_target; }
		set {
			if(m_target == value) return;
			m_target = value;
			changed = true;
		}
	}

	[SerializeField]
	string m_targetDummyName = string.Empty;
	public Battle.EffectDummyType targetDummyType {
		get { return ParseEnum<Battle.EffectDummyType>(m_targetDummyName); }
	}
	public string targetDummyName {
		get { return m_targetDummyName; }
		set {
			if(m_targetDummyName == value) return;
			m_targetDummyName = value;
			changed = true;
		}
	}

	[SerializeField]
	bool m_traceDummy;
	public bool traceDummy {
		get { return m_traceDummy; }
		set {
			if(m_traceDummy == value) return;
			m_traceDummy = value;
			changed = true;
		}
	}

	[SerializeField]
	Battle.EffectType m_type;
	public Battle.EffectType type {
		get { return m_type; }
		set {
			if(m_type == value) return;
			m_type = value;
			changed = true;
		}
	}

	[SerializeField]
	string m_projectileDummyName = "d_weapon";
	public Battle.EffectDummyType projectileDummyType {
		get { return ParseEnum<Battle.EffectDummyType>(m_projectileDummyName); }
	}

	public string projectileDummyName {
		get { return m_projectileDummyName; }
		set {
			if(m_projectileDummyName == value) return;
			m_projectileDummyName = value;
			changed = true;
		}
	}

	[SerializeField]
	Battle.EffectTimingType m_timingType;
	public Battle.EffectTimingType timingType {
		get { return m_timingType; }
		set {
			if(m_timingType == value) return;
			m_timingType = value;
			changed = true;
		}
	}

	[SerializeField]
	float m_delay;
	public float delay {
		get { return m_delay; }
		set {
			if(m_delay == value) return;
			m_delay = value;
			changed = true;
		}
	}

	[SerializeField]
	float m_duration = 1f;
	public float duration {
		get { return m_duration; }
		set {
			if(m_duration == value) return;
			m_duration = value;
			changed = true;
		}
	}

	[SerializeField]
	float m_projectile_delay;
	public float projectile_delay {
		get { return m_projectile_delay; }
		set {
			if(m_projectile_delay == value) return;
			m_projectile_delay = value;
			changed = true;
		}
	}

	[SerializeField]
	float m_projectile_duartion;
	public float projectile_duartion {
		get { return m_projectile_duartion; }
		set {
			if(m_projectile_duartion == value) return;
			m_projectile_duartion = value;
			changed = true;
		}
	}

	bool m_changed;
	public bool changed {
		get { return m_changed; }
		set { m_changed = value; }
	}

	T ParseEnum<T>(string s)
	{
		T result;
		result = default(T);
		try {
			result = (T)System.Enum.Parse(typeof(T), s);
		}
		catch(Exception) {
		}
		return result;
	}
}

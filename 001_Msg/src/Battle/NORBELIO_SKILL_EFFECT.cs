namespace Battle
{
	/// <summary>
	/// Negative Map value targets the map rather than a unit; None (0) targets nothing.
	/// </summary>
	public enum SkillEffectTargetType
	{
		Map = -1, // 맵 타겟 : 데미지는 맵에 적용됨
		None = 0, // 아무대상도 없음
		Self = 1, // 스킬을 사용한 유닛 자신
		SkillTarget = 2, // 스킬에 설정된 타겟 하나
		AllParty = 3, // 이펙트 적용한 유닛이 속한 파티 전체
		AllEnemy = 4, // 이펙트 적용한 유닛이 속한 파티의 적군 전체
		AllPartyButTarget = 5, // 이펙트 적용한 유닛이 속한 파티 전체 (스킬 타겟 제외)
		AllEnemyButTarget = 6, // 이펙트 적용한 유닛이 속한 파티 적군 전체 (스킬 타겟 제외)
		Friend = 7, // 아군 우정유닛
	}

	/// <summary>
	/// Decides when an effect applies and how long it stays on a unit.
	/// </summary>
	public enum SkillEffectTimeType
	{
		None = 0,
		Instant = 1,	// 즉시 발동 
		Duration = 2,	// 일정시간동안 유지
		Permanent = 3,	// 계속 남아있음
		/// <summary>
		/// ExtraTurn pushes an effect that would otherwise fire at once to the following turn.
		/// </summary>
		ExtraTurn = 4,	// 스킬 이펙트 턴 갱신 로직에서 즉시 발동하던 것을 한 턴 연기시켜 한 턴 후에 발동
	}

	/// <summary>
	/// Values are numbered by hand and are likely kept in data tables, so existing numbers must not
	/// change; add new ones at the end.
	/// </summary>
	public enum SkillEffectType
	{
		None = 0,
		Atk = 1,
		Def = 2,
		DmgReflection = 3,
		MaxHp = 4,
		HitRate = 5,
		DodgeRate = 6,
		CritRate = 7,
		Speed = 8,
		Heal = 9,
		BloodSuckingByAtk = 10,
		Stun = 11,
		AttributeCurse = 12, // 속성 특화 증가
		AttackReduction = 13, // 탱커 보호 (공격 감소)
		Bleeding = 14, // 출혈
		BuffDispel = 15, // 버프 해제
		DebuffDispel = 16, // 디버프 해제
		NotDispel = 17, // 해제불가
		Damage = 18,  // 피해량 감소

		Revival = 19,	// 부활
		ImdSpeed = 20, // 즉시 속도 적용
		Kill = 21,		// 즉시 사망
		GiveTurn = 22, // 턴 갱신
		Silence = 23, // 침묵
		SkillCooldown = 24, // 스킬 쿨타임 재계산
		FixedDamage = 25,		// 고정뎀지
		SetHpAsAtk = 26,	// 공격력을 체력으로 바꾸기 (단, 체력은 그대로 유지)
		/// <summary>
		/// SetAtkAsHp makes attack follow HP on every tick, so healing and life steal also raise
		/// attack.
		/// </summary>
		SetAtkAsHp = 27,	// 체력을 공격력으로 바꾸기 (단, 이렇게 할 경우 체력이 공격틱마다 변화하므로 체력회복이나 흡혈의 경우이미 공격력이 바뀌었으므로 체력이 높아짐)
		ChangeAttr = 28,	// 속성 변경
		IgnoreDef = 29,		// 방어력 무시
		Sleep = 30,			// 수면
		WideAttack = 31,	// 광역 공격
		Confuse = 32,		// 혼란
		Provocation = 33, // 도발

		SwitchPos = 34, // 진영 바꾸기

		AutoCounter = 35,	// 자동 반격

		Resistance = 36, // 상태이상 저항

		DelayedDamage = 37, // 데미지 지연 저장
		ImmuneDamage = 38,	// 무적
		IgnoreDeath = 39,	// 데미지를 받아 죽지 않음
		HealByCritical = 40,	// 회심 시 전체 아군 회복

		DefByHp = 41,	// 체력당 방어력
		/// <summary>
		/// AtkOnAttack is added last, after all other attack modifiers.
		/// </summary>
		AtkOnAttack = 42,		// 공격시 공격력 증가(BattleUnit.Atk 제일 마지막에 +됨)
		BuffDuration = 43,		// 버프 지속 시간 증감
		SealTurn = 44,			// 봉인의 턴

		SuperSophia = 45,
		Loyalty = 46,
		CommandFriend = 47,
		PurifyFriend = 48,

		BloodSuckingByDamage = 49,		// 가한 피해 HP로 회복
		DIRECT_HIT = 50,
		DIRECT_HIT_DEFLATION = 51,
		CHARGE = 52,
		UP_ULTIMATE = 53,
		POSION = 54,
		ExtraAction = 55,
		GangedAction = 56,
		GroupAction = 57,
		AutoSkillWhenDie = 58,
		ChairmanImmobilize = 59,
	}

	/// <summary>
	/// Member names are lower case, which suggests they match animation clip names; keep the
	/// spelling as it is.
	/// </summary>
	public enum AnimationType
	{
		None = 0,
		stun = 1,
		attack = 2,
		skill = 3,
		buff = 4,
		idle_battle = 5,
		idle_act = 6,
		attacked = 7,
		die = 8,
		ultimate = 9,
		ultimate_stop = 10,
		dodge = 11,
		story_buff01 = 12,
		story_buff02 = 13,

		boss_kill = 14,
		boss_kill_loop = 15,
		Idle0 = 16,
		Sleep = 17,
		Taunt = 18,
		Events_2 = 19,
		Win = 20,
		Camera3 = 21,
		Attacked2 = 22,
		CenterZoom = 23,
	}

	/// <summary>
	/// Min and Max variants test the lower and upper bound; Value compares absolute HP, Rate
	/// compares a ratio.
	/// </summary>
	public enum SkillActiveCondition
	{
		None = 0,
		HpValueMin = 1,
		HpValueMax = 2,
		HpRateMin = 3,
		HpRateMax = 4,
		EnemyHpValueMin = 5,
		EnemyHpValueMax = 6,
		EnemyHpRateMin = 7,
		EnemyHpRateMax = 8,
		OnDead = 9,
		LastPhase = 10,
		/// <summary> 시전자 HP 조건 </summary>
		CasterHpValueMin = 11,
		CasterHpValueMax = 12,
		CasterHpRateMin = 13,
		CasterHpRateMax = 14,
		/// <summary> 스테이지의 마지막 페이즈 시작 </summary>
		LastPhaseStart = 15,
	}
}

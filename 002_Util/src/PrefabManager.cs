/*
 * Turns enum members into Resources paths and instantiates the matching UI prefabs and effects
 * under a given parent through ResourceManager.InstantiateResource. Prefab members become paths
 * under "UIPrefab/Prefab/" through PrefabPath, while UIEffect members turn every underscore into a
 * slash. One-shot effects pick a high or low quality folder from gameManager.gq_ef and fall back
 * to the high folder when the low one lacks the asset. They are then destroyed after the span
 * GetEffectDuration measures from their animated components. Looping effects skip both the quality
 * choice and the timed destruction, so the caller must destroy them.
 */
using UnityEngine;
using System;

/// <summary>
/// All members are static, so gameManager, which they read for the effect quality setting, is
/// reached as a static member too.
/// </summary>
public class PrefabManager : BaseBehaviour
{
	/// <summary>
	/// Each member name is the asset path itself: the name is read with ToString and split by
	/// PrefabPath, so renaming a member changes the asset it loads, and a new prefab needs a member
	/// whose name matches its folder and file name. None resolves to the bare path
	/// "UIPrefab/Prefab/None".
	/// </summary>
	public enum Prefab
	{
        None,
        PvP_ArenaRankingItem,
        PvP_PvPUser,
        PvP_ArenaGradeIcon,
        PvP_FriendBattleItem,
        Battle_BattleResultCharacters,
        Battle_BattleResultDungeon,
        Battle_BattleResultInfinite,
        Battle_BattleResultPVP,
        Battle_BattleResultRewards,
        Battle_BattleRewardCharacter,
        Battle_BattleRewardItem,
        Battle_Addon_DebugAddOn,
        Battle_Addon_DropsAddOn,
        Battle_Addon_GuardianAddOn,
        Battle_Addon_InfiniteAddOn,
        Battle_Addon_QuestAddOn,
        Card_CardCollectionItem,
        Card_CardCollectionThumbnailUI,
        Card_CardDragUI,
        Card_CardRecipeItem,
        Card_CardRowForCardCollection,
        Card_CardRowForCardSlot,
        Card_CardRowForComposition,
        Card_CardSlotItem,
        Card_CardSlotPreviewItem,
        Card_CardThumbnailRow,
        Card_CardThumbnailUI,
        Card_CardUI,
        Card_MCardListItem,
        Card_Result_AwakeResult,
        Card_Result_GachaBundleResult,
        Card_Result_GachaResult,
        Card_Result_GrowthResult,
        Card_Result_RecipeResult,
        Card_Result_StrengthenResult,
        Character_CharacterMainItem,
        Character_CharacterThumbItem,
        Character_CharacterThumbnail,
        Chatting_ChattingMainUI,
        Chatting_ChattingMainUI_new,
        Common_PageBtnBundle,
        Common_ItemThumbnail,
        Common_RankRewardItem,
        Costume_CostumeItem,
        DailyBuff_DailyBuffMainBanner,
        DailyBuff_DailyBuffBanner,
        DailyMission_DailyMissionItem,
        Dungeon_DungeonListItem,
        Dungeon_DungeonMapItem,
        Dungeon_IDungeonRankItem,
        Dungeon_InfiniteDungeonGrade,
        Friend_FriendListItem,
        Guild_EmblemColorItem,
        Guild_EmblemComponentItem,
        Guild_EmblemThumbnail,
        Guild_GuildAttendListItem,
        Guild_GuildBattleLogItem,
        Guild_GuildBattleMemberRankItem,
        Guild_GuildBoardItem,
        Guild_GuildBuffItem,
        Guild_GuildJoinUI,
        Guild_GuildJoinUserItem,
        Guild_GuildMainUI,
        Guild_GuildMemberItem,
        Guild_GuildRankHOFItem,
        Guild_GuildRankItem,
        Guild_GuildSearchItem,
        Help_BattleHelp,
        Help_CardAwakenHelp,
        Help_CardEvolutionHelp,
        Help_CardGrowthHelp,
        Help_CardRecipeHelp,
        Help_CardSlotHelp,
        Help_CardSlotListHelp,
        Help_CardStrengthenHelp,
        Help_CostumeHelp,
        Help_DungeonHelp,
        Help_DungeonSelectHelp,
        Help_GuildHelp,
        Help_PartyHelp,
        Help_FriendBattleHelp,
        Help_PvpHelp,
        Inventory_Inventory_Item,
        Loading_CardLoading,
        Loading_HelpLoading1,
        Loading_HelpLoading2,
        Loading_HelpLoading3,
        Loading_HelpLoading4,
        Loading_HelpLoading5,
        Loading_HelpLoading6,
        Loading_HelpLoading7,
        Mail_MailItem,
        Mission_MissionAreaItem,
        Mission_MissionListItem,
        Mission_MissionWorldItem,
        ModelViewer_ModelViewer,
        Party_PartyFriendItem,
        Party_PartyStoryAlert,
        PopupShop_PopupShopType1,
        PopupShop_PopupShopType4,
        PopupShop_PopupShopType6,
        PopupShop_PopupShopType4_1,
	}

	/// <summary>
	/// Names map to paths by turning every underscore into a slash, so Battle_UI_TxtDamageEffect
	/// loads "Battle/UI/TxtDamageEffect" under the chosen effect folder. Unlike in Prefab names, an
	/// underscore meant to stay inside a file name would be read as a folder break here.
	/// </summary>
	public enum UIEffect
	{
        None,
        Achievement_AchievementBanner,
        Arena_WinningStreakEffect,
        Battle_Result_BattleWinEffect,
        Battle_Result_BattleRewardEffect,
        Battle_Result_LevelUpBarEffect,
        Battle_Result_LevelUpEffect,
        Battle_Result_LevelUpVFX,
        Battle_UI_BattleStartAni1st,
        Battle_UI_BattleStartAni2nd,
        Battle_UI_BattleStartAniFinal,
        Battle_UI_IDungeonRoundAni,
        Battle_UI_BattleCardSkillEffect,
        Battle_UI_CoolTimeEffect,
        Battle_UI_BreakInTitleEffect,
        Battle_UI_TurnMarkEnemyEffect,
        Battle_UI_TurnMarkPlayerEffect,
        Battle_UI_TxtCriticalEffect,
        Battle_UI_TxtDamageEffect,
        Battle_UI_TxtDodgeEffect,
        Battle_UI_TxtHealEffect,
        Battle_UI_TxtImmuneEffect,
        Battle_UI_TxtMissEffect,
        Battle_UI_TxtResistEffect,
        Battle_UI_TxtSkillEffect,
        Battle_UI_GetEarthSoulEffect,
        Battle_UI_GetFireSoulEffect,
        Battle_UI_GetAirSoulEffect,
        Battle_UI_GetWaterSoulEffect,
        Battle_UI_QuestCompleteEffect,
        Battle_UI_SpiritEarth1Effect,
        Battle_UI_SpiritEarth2Effect,
        Battle_UI_SpiritEarth3Effect,
        Battle_UI_SpiritEarthHitEffect,
        Battle_UI_SpiritFire1Effect,
        Battle_UI_SpiritFire2Effect,
        Battle_UI_SpiritFire3Effect,
        Battle_UI_SpiritFireHitEffect,
        Battle_UI_SpiritAir1Effect,
        Battle_UI_SpiritAir2Effect,
        Battle_UI_SpiritAir3Effect,
        Battle_UI_SpiritAirHitEffect,
        Battle_UI_SpiritWater1Effect,
        Battle_UI_SpiritWater2Effect,
        Battle_UI_SpiritWater3Effect,
        Battle_UI_SpiritWaterHitEffect,
        Battle_UI_StoryRememberEffect,
        Battle_vfx_BattleSelectionEnemy,
        Battle_vfx_BattleSelectionPlayer,
        Battle_vfx_BattleTargetEnemy,
        Battle_vfx_BattleTargetPlayer,
        Battle_vfx_BossMagicCircle,
        Card_CardSlot_CardSlotSelectEffect,
        Card_CardSlot_EquipEarthEffect,
        Card_CardSlot_EquipFireEffect,
        Card_CardSlot_EquipAirEffect,
        Card_CardSlot_EquipWaterEffect,
        Card_CardSlot_LoopEarthEffect,
        Card_CardSlot_LoopFireEffect,
        Card_CardSlot_LoopAirEffect,
        Card_CardSlot_LoopWaterEffect,
        Card_Result_CardLevelUpEffect,
        Card_Result_CardResultTitleEffect,
        Card_Result_FailTitleEffect,
        Card_Result_StrengthenFailEffect,
        Card_Result_StrengthenSuccessEffect,
        Card_UI_Rarity4Effect,
        Card_UI_Rarity5Effect,
        Card_UI_Rarity6Effect,
        Card_UI_GachaStar1Effect,
        Card_UI_GachaStar2Effect,
        Card_UI_GachaStar3Effect,
        Card_UI_GachaStar4Effect,
        Card_UI_GachaStar5Effect,
        Card_UI_GachaStar6Effect,
        Card_UI_GachaAttrEffect,
        Card_UI_GachaResultEffect,
        Card_UI_StrengthenEffect,
        Card_UI_AwakeStarEffect,
        Card_UI_AwakeEffect,
        Character_InnFireEffect,
        Character_SetMainEffect,
        Common_BacklightBigEffect,
        Common_BacklightSmallEffect,
        Common_FireworkEffect,
        Common_HexButtonEffect,
        Common_HelpCloseEffect,
        Common_StaminaFullEffect,
        Common_SmallMenuOpenEffect,
        DailyMission_DailyMissionCompleteEffect,
        Dungeon_ChangeGradeEffect,
        Dungeon_ChestGetEffect,
        Dungeon_ChestOpenEffect,
        Dungeon_ChestUpgradeEffect,
        Dungeon_OpenDoorEffect,
        Gacha_GachaMainEffect,
        Guild_GuardianEvolution1Effect,
        Guild_GuardianEvolution2Effect,
        Guild_GuardianEvolFinishEffect,
        Guild_GuardianFoodEffect,
        Guild_GuardianLevelUpEffect,
        Main_MenuOpenEffect,
        Main_MenuOpen2Effect,
        Party_PartyMarkBase,
        Party_PartyMarkFriend,
        Party_PartyMarkPlayer,
        Story_NecklaceEffect,
        WorldMap_LastMissionEffect,
        WorldMap_MissionClearEffect,
        WorldMap_MissionOpenEffect,
        WorldMap_RoadNodeWorld1,
        WorldMap_RoadNodeWorld2,
        WorldMap_RoadNodeWorld3,
        WorldMap_RoadNodeWorld4,
        WorldMap_RoadNodeWorld5,
        WorldMap_RoadNodeWorld6,
        WorldMap_RoadNodeWorld7,
        WorldMap_RoadNodeWorld8,
	}

    /// <summary>
    /// Returns whatever InstantiateResource returns; no destruction is scheduled, so the caller
    /// owns the instance's lifetime.
    /// </summary>
    public static GameObject LoadPrefab(GameObject parent, PrefabManager.Prefab prefab)
    {
        // For example, Card_Result_GachaResult loads "UIPrefab/Prefab/Card/Result/GachaResult".
        // An underscore splits a folder only before an uppercase part, so Chatting_ChattingMainUI_new
        // resolves to "Chatting/ChattingMainUI_new" and PopupShop_PopupShopType4_1 to
        // "PopupShop/PopupShopType4_1".
        return ResourceManager.InstantiateResource(parent, "UIPrefab/Prefab/" + PrefabPath(prefab.ToString()));
    }

    /// <summary>
    /// Keeps the first part of the name, then joins each later part with "/" when it starts with an
    /// uppercase letter and with "_" otherwise, so lowercase or digit suffixes stay in the file
    /// name.
    /// </summary>
    private static string PrefabPath(string name)
    {
        string[] parts = name.Split('_');
        string path = parts[0];
        for (int i = 1; i < parts.Length; i++)
        {
            // Length > 0 guards the index on an empty part, which comes from a doubled or trailing
            // underscore; such a part is joined with "_", so "A__B" becomes "A_/B".
            path += (parts[i].Length > 0 && char.IsUpper(parts[i][0]) ? "/" : "_") + parts[i];
        }
        return path;
    }

    /// <summary>
    /// Overload for callers that need no notice when the effect is destroyed.
    /// </summary>
    public static GameObject LoadUIEffect(GameObject parent, PrefabManager.UIEffect effect)
    {
        return LoadUIEffect(parent, effect, null);
    }

    /// <summary>
    /// Returns the instance, already scheduled for destruction, or null when neither folder yields
    /// it. onClose is only hooked up when an instance exists, so a failed load never calls it.
    /// </summary>
    public static GameObject LoadUIEffect(GameObject parent, PrefabManager.UIEffect effect, Action<GameObject> onClose)
    {
        string resFolder = string.Empty;
        // Any setting other than High selects the low folder "UIEffect_l".
        if (gameManager.gq_ef == GameManager.GQ_EF.High)
        {
            resFolder = "UIPrefab/UIEffect/";
        }
        else
        {
            resFolder = "UIPrefab/UIEffect_l/";
        }

        GameObject go = ResourceManager.InstantiateResource(parent, resFolder + effect.ToString().Replace('_', '/'));
		// The fallback only runs for the low setting, because under High the first attempt already
		// used the high folder and a retry would load the same path.
		if(go == null)
		{
			if(gameManager.gq_ef != GameManager.GQ_EF.High)
            {
                go = ResourceManager.InstantiateResource(parent, "UIPrefab/UIEffect/" + effect.ToString().Replace('_', '/'));
            }
		}

        if (go != null)
        {
            if (onClose != null)
            {
                // onClose is added to the listener's onDestroy delegate with +=, so it joins any
                // handlers already there rather than replacing them.
                LifeCycleEventListener listener = LifeCycleEventListener.Get(go);
                listener.onDestroy += onClose;
            }

            float gameObjDuration = GetEffectDuration(go);
            if (gameObjDuration == 0)
            {
                gameObjDuration = 1f;
            }

            // Unity's Destroy with a delay removes the object after that many seconds. For
            // example, a particle system with duration 2, startDelay 0.5 and startLifetime 1, plus
            // a tween with delay 0.2 and duration 1, gives max(3.5, 1.2) + 0.1 = 3.6 seconds.
            UnityEngine.Object.Destroy(go, gameObjDuration);
        }

		return go;
    }

    /// <summary>
    /// Always loads from the high-quality folder whatever gq_ef says, with no fallback, callback or
    /// timed destruction, so the returned object lives until the caller destroys it.
    /// </summary>
    public static GameObject LoadUIEffectLoop(GameObject parent, PrefabManager.UIEffect effect)
    {
        return ResourceManager.InstantiateResource(parent, "UIPrefab/UIEffect/" + effect.ToString().Replace('_', '/'));
    }

    /// <summary>
    /// Estimates how long an effect plays by taking the latest end time across four kinds of
    /// components on the object and its children, then adding 0.1 seconds once. An object with none
    /// of them yields 0.1.
    /// </summary>
    public static float GetEffectDuration(GameObject effectObj)
    {
        float duration = 0f;

        // GetComponentsInChildren without arguments includes the object itself but skips
        // components on inactive children, so parts activated later are not measured.
        ParticleSystem[] particles = effectObj.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem particle in particles)
        {
            // A particle system's end time is taken as its emission duration plus its start delay
            // plus the lifetime of the last particle emitted.
            if (particle.duration + particle.startDelay + particle.startLifetime > duration)
            {
                duration = particle.duration + particle.startDelay + particle.startLifetime;
            }
        }

        Animation[] animations = effectObj.GetComponentsInChildren<Animation>();
        foreach (Animation anim in animations)
        {
            // Only the default clip of each Animation is measured; other clips the component holds
            // are ignored, and components with no default clip are skipped.
            AnimationClip clip = anim.clip;

            if (clip == null)
            {
                continue;
            }

            if (clip.length > duration)
            {
                duration = clip.length;
            }
        }

        UITweener[] tweeners = effectObj.GetComponentsInChildren<UITweener>();
        foreach (UITweener tween in tweeners)
        {
            // A tween's end time is taken as its delay plus one duration.
            if (tween.delay + tween.duration > duration)
            {
                duration = tween.delay + tween.duration;
            }
        }

        NcCurveAnimation[] curveAnim = effectObj.GetComponentsInChildren<NcCurveAnimation>();
        foreach (NcCurveAnimation temp in curveAnim)
        {
            // The same delay-plus-duration rule is read from the NcCurveAnimation fields.
            if (temp.m_fDelayTime + temp.m_fDurationTime > duration)
            {
                duration = temp.m_fDelayTime + temp.m_fDurationTime;
            }
        }

        // The 0.1 is added once to the overall maximum, not to each component.
        return duration + 0.1f;
    }
}

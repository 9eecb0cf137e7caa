/// <summary>
/// Every member sets its number explicitly, from COMMON_YES at 0 through CONFIRM at 118
/// with no gaps. Moving a member keeps its value, and a new key needs an unused number. An unset
/// Script field equals COMMON_YES. Some summaries repeat, for example ARENA_NO_SCORE and
/// ARENA_NO_RANKING, so tell keys apart by name and number.
/// </summary>
public enum Script
{
	///<summary>
	///共通_はい
	///</summary>
	COMMON_YES = 0,

	///<summary>
	///共通_いいえ
	///</summary>
	COMMON_NO = 1,

	///<summary>
	///共通_存在しない時表示
	///</summary>
	COMMON_NOT_EXISTS = 2,

	///<summary>
	///共通_なし
	///</summary>
	COMMON_NONE = 3,

	///<summary>
	///共通_準備中
	///</summary>
	COMMON_INDEV = 4,

	///<summary>
	///共通_終了するか確認
	///</summary>
	COMMON_CONFIRM_EXIT = 5,

	///<summary>
	///共通_ランキング情報なし
	///</summary>
	COMMON_NO_RANK = 6,

	///<summary>
	///共通_自分のランクインキング表示
	///</summary>
	COMMON_MY_RANK = 7,

	///<summary>
	///共通_ゴールド
	///</summary>
	COMMON_GOLD = 8,

	///<summary>
	///共通_キャッシュ
	///</summary>
	COMMON_CASH = 9,

	///<summary>
	///共通_ＧＣ
	///</summary>
	COMMON_GC = 10,

	///<summary>
	///共通_スタミナ
	///</summary>
	COMMON_FP = 11,

	///<summary>
	///共通_最終ログイン
	///</summary>
	COMMON_LAST_LOGIN_TIME = 12,

	///<summary>
	///共通_日
	///</summary>
	COMMON_DAY = 13,

	///<summary>
	///共通_時間
	///</summary>
	COMMON_HOUR = 14,

	///<summary>
	///共通_分
	///</summary>
	COMMON_MINUTE = 15,

	///<summary>
	///共通_秒
	///</summary>
	COMMON_SECOND = 16,

	///<summary>
	///共通_つい先ほど
	///</summary>
	COMMON_NOT_LONG_AGO = 17,

	///<summary>
	///共通_残り投稿
	///</summary>
	COMMON_REMAIN_POST = 18,

	///<summary>
	///共通_レベル
	///</summary>
	COMMON_CHAR_LEVEL = 19,

	///<summary>
	///共通_レベル名
	///</summary>
	COMMON_CHAR_LEVEL_NAME = 20,

	///<summary>
	///共通_魔力
	///</summary>
	COMMON_CHAR_STAMINA = 21,

	///<summary>
	///共通_火力_地属性
	///</summary>
	COMMON_CHAR_ATK_EARTH = 22,

	///<summary>
	///共通_火力_火属性
	///</summary>
	COMMON_CHAR_ATK_FIRE = 23,

	///<summary>
	///共通_火力_風属性
	///</summary>
	COMMON_CHAR_ATK_AIR = 24,

	///<summary>
	///共通_火力_水属性
	///</summary>
	COMMON_CHAR_ATK_WATER = 25,

	///<summary>
	///共通_火力_地属性遠防
	///</summary>
	COMMON_CHAR_ATK_RANGE_EARTH = 26,

	///<summary>
	///共通_火力_火属性遠防
	///</summary>
	COMMON_CHAR_ATK_RANGE_FIRE = 27,

	///<summary>
	///共通_火力_風属性遠防
	///</summary>
	COMMON_CHAR_ATK_RANGE_AIR = 28,

	///<summary>
	///共通_火力_水属性遠防
	///</summary>
	COMMON_CHAR_ATK_RANGE_WATER = 29,

	///<summary>
	///フォーマット(数字)
	///</summary>
	FORMAT_NUMBER = 30,

	///<summary>
	///フォーマット(数値)
	///</summary>
	FORMAT_NUMBERING = 31,

	///<summary>
	///カードデータベース_説明文
	///</summary>
	DamageDescription = 32,

	///<summary>
	///無効コマンドダイアログ_説明
	///</summary>
	DisabledCommandDescription = 33,

	///<summary>
	///バトルスキルロック表示
	///</summary>
	BATTLE_SKILL_LOCK_INFO = 34,

	///<summary>
	///バトルUI_スマッシュロックアイコン表示
	///</summary>
	BATTLE_UI_SMASH_LOCK_INFO = 35,

	///<summary>
	///バトルUI_スマッシュロックアイコン表示_封印発動
	///</summary>
	BATTLE_UI_SMASH_LOCK_INFO_FC = 36,

	///<summary>
	///バトルUI_「スペル」ロックアイコン表示
	///</summary>
	BATTLE_UI_SPELL_LOCK_INFO = 37,

	///<summary>
	///バトルUI_「スペル」ロックアイコン表示_封印発動
	///</summary>
	BATTLE_UI_SPELL_LOCK_INFO_FC = 38,

	///<summary>
	///バトルUI_カード未装備時表示
	///</summary>
	BATTLE_UI_NO_CARD_EQUIPED = 39,

	///<summary>
	///バトルUI_アイテム未装備時表示
	///</summary>
	BATTLE_UI_NO_ITEM_EQUIPED = 40,

	///<summary>
	///バトルUI_バトル加速アイテム非装備
	///</summary>
	BATTLE_UI_NO_BATTLE_ACCELERATOR = 41,

	///<summary>
	///バトルUI_オートバトルの説明
	///</summary>
	BATTLE_UI_AUTO_DESCRIPTION = 42,

	///<summary>
	///バトルUI_加速時と守護獣コンボ消費状態のお知らせ表示
	///</summary>
	BATTLE_UI_ACCELERATOR_GUARDIAN = 43,

	///<summary>
	///バトルUI_使用できないコマンドをタップしたときのヒントのテキスト
	///</summary>
	BATTLE_UI_HINT_CANT_USE = 44,

	///<summary>
	///パーティーミッション表示用タイトル
	///</summary>
	PARTY_MISSION_TITLE = 45,

	///<summary>
	///アリーナ試合失敗時のエラー表示
	///</summary>
	ARENA_MATCH_FAILED = 46,

	///<summary>
	///アリーナランキング表示用タイトル
	///</summary>
	ARENA_RANKING_TITLE = 47,

	///<summary>
	///アリーナランキング対象外時の表示
	///</summary>
	ARENA_NO_SCORE = 48,

	///<summary>
	///アリーナランキング表示
	///</summary>
	ARENA_RANKING = 49,

	///<summary>
	///アリーナランキング対象外時の表示
	///</summary>
	ARENA_NO_RANKING = 50,

	///<summary>
	///アリーナ戦闘記録(攻撃)表示用
	///</summary>
	ARENA_ATTACK_RECORD = 51,

	///<summary>
	///アリーナ戦闘記録(防御)表示用
	///</summary>
	ARENA_DEFENSE_RECORD = 52,

	///<summary>
	///アリーナ戦チケットが足りない場合のエラーメッセージ
	///</summary>
	ARENA_NO_TICKET = 53,

	///<summary>
	///アリーナ戦チケットを利用した際の挑戦券数表示
	///</summary>
	ARENA_TICKET_COUNT = 54,

	///<summary>
	///アリーナ_連勝記録データ(タイトル)
	///</summary>
	ARENA_WINNING_STREAK_TITLE = 55,

	///<summary>
	///アリーナ_連勝記録データ(勝利回数表示)
	///</summary>
	ARENA_WINNING_STREAK_WINNING_TEXT = 56,

	///<summary>
	///アリーナ_連勝記録データ(勝利)
	///</summary>
	ARENA_WINNING_STREAK_WIN_TEXT = 57,

	///<summary>
	///アリーナ_連敗記録データ(タイトル)
	///</summary>
	ARENA_WINNING_STREAK_LOSE_TITLE = 58,

	///<summary>
	///アリーナ_連敗記録データ(敗北)
	///</summary>
	ARENA_WINNING_STREAK_LOSE_TEXT = 59,

	///<summary>
	///アリーナ_ランキング報酬表示用_グループ１
	///</summary>
	ARENA_RANKING_REWARD_GROUP1 = 60,

	///<summary>
	///アリーナ_ランキング報酬表示用_グループ１_週末
	///</summary>
	ARENA_RANKING_REWARD_GROUP1_LAST = 61,

	///<summary>
	///アリーナ_ランキング報酬表示用_グループ３
	///</summary>
	ARENA_RANKING_REWARD_GROUP3 = 62,

	///<summary>
	///アリーナ_ランキング報酬表示用_参加賞
	///</summary>
	ARENA_RANKING_REWARD_PARTICIPATION = 63,

	///<summary>
	///アリーナ_ランキング報酬表示用_ランキング報酬
	///</summary>
	ARENA_RANKING_REWARD_RANKING = 64,

	///<summary>
	///アリーナ_挑戦回数表示_最終結果
	///</summary>
	ARENA_ATTACK_COUNT = 65,

	///<summary>
	///アリーナ_グレードランキング対象外時
	///</summary>
	ARENA_GRADE_RANKING = 66,

	///<summary>
	///グレードの表示と評価倍率表示用
	///</summary>
	ARENA_GRADE_RATIO = 67,

	///<summary>
	///友達対戦_対戦できる時
	///</summary>
	FRIEND_BATTLE_CAN_BATTLE = 68,

	///<summary>
	///友達対戦_対戦できない時
	///</summary>
	FRIEND_BATTLE_ALREADY_BATTLE = 69,

	///<summary>
	///友達対戦制限_いいね順
	///</summary>
	FB_SORT_LIKE = 70,

	///<summary>
	///友達対戦制限_挑戦可能順
	///</summary>
	FB_SORT_CAN_BATTLE = 71,

	///<summary>
	///友達対戦制限_登録順
	///</summary>
	FB_SORT_REGISTER = 72,

	///<summary>
	///友達対戦制限_レベル順
	///</summary>
	FB_SORT_LEVEL = 73,

	///<summary>
	///友達対戦制限_ログイン順
	///</summary>
	FB_SORT_LOGIN = 74,

	///<summary>
	///アリーナ_戦闘ログ(勝利時のみ表示)
	///</summary>
	ARENA_LOG_WIN = 75,

	///<summary>
	///アリーナ_戦闘ログ(敗北時のみ表示)
	///</summary>
	ARENA_LOG_LOSE = 76,

	///<summary>
	///バトルコンティニューポップアップテキスト(MISSION編)
	///</summary>
	BATTLE_CONTINUE_TEXT1 = 77,

	///<summary>
	///バトルコンティニューポップアップテキスト(QUEST編)
	///</summary>
	BATTLE_CONTINUE_TEXT2 = 78,

	///<summary>
	///バトルコンティニューポップアップ_スタミナ不足はい/いいえ用テキスト
	///</summary>
	BATTLE_CONTINUE_YES_NO = 79,

	///<summary>
	///対戦中止戻るダイアログ_はい
	///</summary>
	BattleContinueYesButton = 80,

	///<summary>
	///対戦中止戻るダイアログ_いいえ
	///</summary>
	BattleContinueNoButton = 81,

	///<summary>
	///バトルコンティニューポップアップ_チャージ用テキスト
	///</summary>
	BATTLE_CONTINUE_CHARGE = 82,

	///<summary>
	///コンティニューチャージで魔晶石の表示
	///</summary>
	BattleContinueChargeYesButton = 83,

	///<summary>
	///対戦中止戻るダイアログ_はい
	///</summary>
	BattleContinueChargeNoButton = 84,

	///<summary>
	///守護獣__ボスの撃破数
	///</summary>
	BATTLE_GUARDIAN_JOIN_USER = 85,

	///<summary>
	///守護獣__聖獣のダメージ
	///</summary>
	BATTLE_GUARDIAN_COMBO_BONUS = 86,

	///<summary>
	///守護獣__聖獣ダメージ推移
	///</summary>
	BATTLE_GUARDIAN_COMBO_BONUS_NONE = 87,

	///<summary>
	///守護獣__守護獣始まる前
	///</summary>
	BATTLE_GUARDIAN_ALREADY_BATTLE_END = 88,

	///<summary>
	///キャラクター購入条件_対象アバター
	///</summary>
	HERO_BUY_TERMS_HERO = 89,

	///<summary>
	///キャラクター購入条件_対象アバターのレベルが
	///</summary>
	HERO_BUY_TERMS_HEROLEVEL = 90,

	///<summary>
	///キャラクター購入条件_対象ミッションクリア
	///</summary>
	HERO_BUY_TERMS_MISSION = 91,

	///<summary>
	///ゴールド購入条件_対象アバター
	///</summary>
	HERO_BUY_TERMS_GOLD_HERO = 92,

	///<summary>
	///ゴールド購入条件_対象アバターのレベルが
	///</summary>
	HERO_BUY_TERMS_GOLD_HEROLEVEL = 93,

	///<summary>
	///ゴールド購入条件_対象ミッションクリア
	///</summary>
	HERO_BUY_TERMS_GOLD_MISSION = 94,

	///<summary>
	///キャラクター解放条件_対象のアバター
	///</summary>
	HERO_UPGRADE_TERMS_HERO = 95,

	///<summary>
	///キャラクター解放条件_のレベルが
	///</summary>
	HERO_UPGRADE_TERMS_HEROLEVEL = 96,

	///<summary>
	///キャラクター解放条件_されている
	///</summary>
	HERO_UPGRADE_TERMS_MISSION = 97,

	///<summary>
	///ゴールド解放条件_対象のアバター
	///</summary>
	HERO_UPGRADE_TERMS_GOLD_HERO = 98,

	///<summary>
	///ゴールド解放条件_のレベルが
	///</summary>
	HERO_UPGRADE_TERMS_GOLD_HEROLEVEL = 99,

	///<summary>
	///ゴールド解放条件_を撃破
	///</summary>
	HERO_UPGRADE_TERMS_GOLD_MISSION = 100,

	///<summary>
	///キャラクター購入ボタンに表示するためのテキスト(魔晶石)
	///</summary>
	HERO_BUY_CASH = 101,

	///<summary>
	///のキャラクター購入ボタンに表示するためのテキスト(ゴールド)
	///</summary>
	HERO_BUY_GOLD = 102,

	///<summary>
	///キャラクター解放ボタンに表示するためのテキスト(魔晶石)
	///</summary>
	HERO_UPGRADE_CASH = 103,

	///<summary>
	///キャラクター解放ボタンに表示するためのテキスト(ゴールド)
	///</summary>
	HERO_UPGRADE_GOLD = 104,

	///<summary>
	///キャラクター詳細情報タイトル
	///</summary>
	HERO_DETAIL_INFO_TITLE = 105,

	///<summary>
	///滅びの君主解放詳細情報タイトル
	///</summary>
	HERO_UPGRADE_INFO_TITLE = 106,

	///<summary>
	///解放されていない英雄キャラクター情報
	///</summary>
	HERO_INFO_TITLE = 107,

	///<summary>
	///転職魔晶石が不足した時表示が変わる(のEurus)
	///</summary>
	HERO_CONFIRM_CHANGE_EURO = 108,

	///<summary>
	///転職魔晶石が不足した時表示が変わる(のRo)
	///</summary>
	HERO_CONFIRM_CHANGE_RO = 109,

	///<summary>
	///キャラクター購入のダイアログに最後につくテキスト(のEurus)
	///</summary>
	HERO_BUY_EUL = 110,

	///<summary>
	///キャラクター購入のダイアログに最後につくテキスト(のRo)
	///</summary>
	HERO_BUY_REUL = 111,

	///<summary>
	///購入画面で購入時に表示するテキスト(------)
	///</summary>
	SHOP_CHARGE_BONUS = 112,

	///<summary>
	///共通_エラー
	///</summary>
	COMMON_ERROR = 113,

	///<summary>
	///共通_単位_人
	///</summary>
	COMMON_UNIT_PERSON = 114,

	///<summary>
	///フレンドバトル_対戦可能1
	///</summary>
	FRIEND_BATTLE_CAN_BATTLE1 = 115,

	///<summary>
	///フレンドバトル_対戦可能2
	///</summary>
	FRIEND_BATTLE_CAN_BATTLE2 = 116,

	///<summary>
	///パーティ_なし
	///</summary>
	PARTY_NONE = 117,

	///<summary>
	///確認
	///</summary>
	CONFIRM = 118,
}

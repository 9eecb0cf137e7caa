using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

#pragma warning disable 0219
#pragma warning disable 0414

namespace Info
{
    //==================================================================================================
    /// <summary>
    /// Database info class for InfoTutorial.
    /// </summary>
    [Serializable]
    public class InfoTutorial : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Class name
        /// </summary>
        public const string ClassName = "InfoTutorial";

        /// <summary>
        /// 番号
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int sn = 0;

        /// <summary>
        /// チュートリアル種別(1:警告帯(後半チュートリアル用)、2:枠付きメッセージ、4:指定タブ（アイテム選択の前に挿入すると、アイテム選択だけの表示になる）、8:指定したタブのボタン、16:お知らせ、32:パーティ勢力、64:召喚玉、128:カメラ操作)
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int type = 0;

        /// <summary>
        /// NPC番号
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int npc_id = 0;

        /// <summary>
        /// 表示位置タイプ（1:表示位置変更。 2:下に固定。3:吹き出し）
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int lookType = 0;

        /// <summary>
        /// 表示位置（上、下、左、右）
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int position = 0;

        /// <summary>
        /// スクリプト文
        /// </summary>
        public string script = null;

        /// <summary>
        /// 押下可能領域X
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int click_posx = 0;

        /// <summary>
        /// 押下可能領域Y
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int click_posy = 0;

        /// <summary>
        /// 押下可能領域幅
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int click_width = 0;

        /// <summary>
        /// 押下可能領域高さ
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int click_height = 0;

        /// <summary>
        /// ポップアップX
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int box_posx = 0;

        /// <summary>
        /// ポップアップY
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int box_posy = 0;

        /// <summary>
        /// ポップアップ幅
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int box_width = 0;

        /// <summary>
        /// ポップアップ高さ
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int box_height = 0;

        /// <summary>
        /// テキストX
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int text_posx = 0;

        /// <summary>
        /// テキストY
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int text_posy = 0;

        /// <summary>
        /// 矢印アイコンX(旧手アイコン)
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int arr_posx = 0;

        /// <summary>
        /// 矢印アイコンY(旧手アイコン)
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int arr_posy = 0;

        /// <summary>
        /// 矢印アイコン回転(旧手アイコン)
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int arr_rot = 0;

        /// <summary>
        /// 完遂後停止フラグ
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int isStopStep = 0;

        /// <summary>
        /// ターゲットにするゲームオブジェクト
        /// </summary>
        public string gameObject = null;

        /// <summary>
        /// 呼び出すメソッド
        /// </summary>
        public string method = null;

        /// <summary>
        /// ディレイ
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int delay = 0;

        /// <summary>
        /// 吹き出しアンカー
        /// </summary>
        public string anchor = null;

        /// <summary>
        /// 足止めターン
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int battleTurn = 0;

        /// <summary>
        /// ステップ
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int step = 0;

        /// <summary>
        /// ステップイベント
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int start_imdsn = 0;


        #region Other Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public InfoTutorial()
        {
            // Starts from the same all-zero, all-null state that Clear defines, so a record built
            // here and one built by Parse begin identical before Load overlays any fields.
            Clear();
        }

        /// <summary>
        /// Assigns every field directly without calling Clear, so the argument order must match the
        /// field list exactly; all 27 parameters are positional and most are int, so swapped
        /// arguments still compile.
        /// </summary>
        public InfoTutorial(int sn, int type, int npc_id, int lookType, int position, string script, int click_posx, int click_posy, int click_width, int click_height, int box_posx, int box_posy, int box_width, int box_height, int text_posx, int text_posy, int arr_posx, int arr_posy, int arr_rot, int isStopStep, string gameObject, string method, int delay, string anchor, int battleTurn, int step, int start_imdsn)
        {
            this.sn = sn;
            this.type = type;
            this.npc_id = npc_id;
            this.lookType = lookType;
            this.position = position;
            this.script = script;
            this.click_posx = click_posx;
            this.click_posy = click_posy;
            this.click_width = click_width;
            this.click_height = click_height;
            this.box_posx = box_posx;
            this.box_posy = box_posy;
            this.box_width = box_width;
            this.box_height = box_height;
            this.text_posx = text_posx;
            this.text_posy = text_posy;
            this.arr_posx = arr_posx;
            this.arr_posy = arr_posy;
            this.arr_rot = arr_rot;
            this.isStopStep = isStopStep;
            this.gameObject = gameObject;
            this.method = method;
            this.delay = delay;
            this.anchor = anchor;
            this.battleTurn = battleTurn;
            this.step = step;
            this.start_imdsn = start_imdsn;
        }
        
        /// <summary>
        /// Get ClassName
        /// </summary>
        /// <returns>Class name</returns>
        public string GetClassName()
        {
            return ClassName;
        }

        //----------------------------------------------------------------------------------------------
        
        /// <summary>
        /// Get attribute value [sn] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[sn] 番号</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[sn] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_sn(InfoTutorial value)
        {
            // A null record reads as 0 here, which is also the key a record gets when its JSON
            // omits "sn", so callers cannot tell a missing record from one keyed 0.
            return value != null ? value.sn : 0;
        }
        
        /// <summary>
        /// Get attribute value [type] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[type] チュートリアル種別(1:警告帯(後半チュートリアル用)、2:枠付きメッセージ、4:指定タブ（アイテム選択の前に挿入すると、アイテム選択だけの表示になる）、8:指定したタブのボタン、16:お知らせ、32:パーティ勢力、64:召喚玉、128:カメラ操作)</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[type] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_type(InfoTutorial value)
        {
            // The listed kinds are powers of two (1, 2, 4 … 128), so each kind occupies its own
            // bit of this value.
            return value != null ? value.type : 0;
        }
        
        /// <summary>
        /// Get attribute value [npc_id] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[npc_id] NPC番号</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[npc_id] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_npc_id(InfoTutorial value)
        {
            return value != null ? value.npc_id : 0;
        }
        
        /// <summary>
        /// Get attribute value [lookType] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[lookType] 表示位置タイプ（1:表示位置変更。 2:下に固定。3:吹き出し）</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[lookType] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_lookType(InfoTutorial value)
        {
            return value != null ? value.lookType : 0;
        }
        
        /// <summary>
        /// Get attribute value [position] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[position] 表示位置（上、下、左、右）</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[position] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_position(InfoTutorial value)
        {
            return value != null ? value.position : 0;
        }
        
        /// <summary>
        /// Get attribute value [script] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[script] スクリプト文</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[script] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static string Get_script(InfoTutorial value)
        {
            // Strings default to null rather than an empty string, both for a null record and for
            // a field never loaded.
            return value != null ? value.script : null;
        }

        /// <summary>
        /// Builds a lookup label for this field from the class name, field name and key; for sn 12
        /// the result is "InfoTutorial.script.sn=12".
        /// </summary>
        public string GetSource_script()
        {
            // GetClassName returns the constant ClassName, so the label prefix does not change
            // under subclassing unless that method is hidden.
            string s = GetClassName() + ".script";
            // The key part comes from GetPK1, which is sn, so two records sharing an sn produce
            // the same label.
            s += ".sn=" + GetPK1().ToString();
            return s;
        }
        
        /// <summary>
        /// Get attribute value [click_posx] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[click_posx] 押下可能領域X</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[click_posx] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_click_posx(InfoTutorial value)
        {
            return value != null ? value.click_posx : 0;
        }
        
        /// <summary>
        /// Get attribute value [click_posy] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[click_posy] 押下可能領域Y</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[click_posy] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_click_posy(InfoTutorial value)
        {
            return value != null ? value.click_posy : 0;
        }
        
        /// <summary>
        /// Get attribute value [click_width] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[click_width] 押下可能領域幅</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[click_width] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_click_width(InfoTutorial value)
        {
            return value != null ? value.click_width : 0;
        }
        
        /// <summary>
        /// Get attribute value [click_height] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[click_height] 押下可能領域高さ</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[click_height] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_click_height(InfoTutorial value)
        {
            return value != null ? value.click_height : 0;
        }
        
        /// <summary>
        /// Get attribute value [box_posx] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[box_posx] ポップアップX</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[box_posx] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_box_posx(InfoTutorial value)
        {
            return value != null ? value.box_posx : 0;
        }
        
        /// <summary>
        /// Get attribute value [box_posy] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[box_posy] ポップアップY</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[box_posy] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_box_posy(InfoTutorial value)
        {
            return value != null ? value.box_posy : 0;
        }
        
        /// <summary>
        /// Get attribute value [box_width] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[box_width] ポップアップ幅</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[box_width] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_box_width(InfoTutorial value)
        {
            return value != null ? value.box_width : 0;
        }
        
        /// <summary>
        /// Get attribute value [box_height] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[box_height] ポップアップ高さ</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[box_height] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_box_height(InfoTutorial value)
        {
            return value != null ? value.box_height : 0;
        }
        
        /// <summary>
        /// Get attribute value [text_posx] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[text_posx] テキストX</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[text_posx] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_text_posx(InfoTutorial value)
        {
            return value != null ? value.text_posx : 0;
        }
        
        /// <summary>
        /// Get attribute value [text_posy] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[text_posy] テキストY</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[text_posy] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_text_posy(InfoTutorial value)
        {
            return value != null ? value.text_posy : 0;
        }
        
        /// <summary>
        /// Get attribute value [arr_posx] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[arr_posx] 矢印アイコンX(旧手アイコン)</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[arr_posx] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_arr_posx(InfoTutorial value)
        {
            return value != null ? value.arr_posx : 0;
        }
        
        /// <summary>
        /// Get attribute value [arr_posy] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[arr_posy] 矢印アイコンY(旧手アイコン)</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[arr_posy] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_arr_posy(InfoTutorial value)
        {
            return value != null ? value.arr_posy : 0;
        }
        
        /// <summary>
        /// Get attribute value [arr_rot] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[arr_rot] 矢印アイコン回転(旧手アイコン)</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[arr_rot] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_arr_rot(InfoTutorial value)
        {
            return value != null ? value.arr_rot : 0;
        }
        
        /// <summary>
        /// Get attribute value [isStopStep] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[isStopStep] 完遂後停止フラグ</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[isStopStep] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_isStopStep(InfoTutorial value)
        {
            return value != null ? value.isStopStep : 0;
        }
        
        /// <summary>
        /// Get attribute value [gameObject] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[gameObject] ターゲットにするゲームオブジェクト</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[gameObject] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static string Get_gameObject(InfoTutorial value)
        {
            return value != null ? value.gameObject : null;
        }

        /// <summary>
        /// Same label format as GetSource_script; for sn 12 this gives
        /// "InfoTutorial.gameObject.sn=12".
        /// </summary>
        public string GetSource_gameObject()
        {
            string s = GetClassName() + ".gameObject";
            s += ".sn=" + GetPK1().ToString();
            return s;
        }
        
        /// <summary>
        /// Get attribute value [method] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[method] 呼び出すメソッド</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[method] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static string Get_method(InfoTutorial value)
        {
            return value != null ? value.method : null;
        }

        /// <summary>
        /// Same label format as GetSource_script; for sn 12 this gives "InfoTutorial.method.sn=12".
        /// </summary>
        public string GetSource_method()
        {
            string s = GetClassName() + ".method";
            s += ".sn=" + GetPK1().ToString();
            return s;
        }
        
        /// <summary>
        /// Get attribute value [delay] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[delay] ディレイ</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[delay] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_delay(InfoTutorial value)
        {
            return value != null ? value.delay : 0;
        }
        
        /// <summary>
        /// Get attribute value [anchor] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[anchor] 吹き出しアンカー</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[anchor] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static string Get_anchor(InfoTutorial value)
        {
            return value != null ? value.anchor : null;
        }

        /// <summary>
        /// Same label format as GetSource_script; for sn 12 this gives "InfoTutorial.anchor.sn=12".
        /// </summary>
        public string GetSource_anchor()
        {
            string s = GetClassName() + ".anchor";
            s += ".sn=" + GetPK1().ToString();
            return s;
        }
        
        /// <summary>
        /// Get attribute value [battleTurn] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[battleTurn] 足止めターン</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[battleTurn] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_battleTurn(InfoTutorial value)
        {
            return value != null ? value.battleTurn : 0;
        }
        
        /// <summary>
        /// Get attribute value [step] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[step] ステップ</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[step] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_step(InfoTutorial value)
        {
            return value != null ? value.step : 0;
        }
        
        /// <summary>
        /// Get attribute value [start_imdsn] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[start_imdsn] ステップイベント</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[start_imdsn] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_start_imdsn(InfoTutorial value)
        {
            return value != null ? value.start_imdsn : 0;
        }

        //----------------------------------------------------------------------------------------------

        /// <summary>
        /// Parse jsonText and return InfoTutorial.
        /// </summary>
        /// <param name="jsonText">A 'JSON' formatted string</param>
        /// <returns>InfoTutorial or null if parsing fails.</returns>
        public static InfoTutorial Parse(string jsonText)
        {
            // Empty text and the literal text "null" both mean no record, so null is returned
            // instead of an all-default instance.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }
            
            // The result of Load is not checked: text that fails to parse as an object still
            // yields a non-null record holding the Clear defaults, with only a logged warning.
            var ret = new InfoTutorial();
            ret.Load(jsonText);
            return ret;
        }

        /// <summary>
        /// Parse JObject and return InfoTutorial.
        /// </summary>
        /// <param name="json">A 'JSON' JObject</param>
        /// <returns>InfoTutorial or null if parsing fails.</returns>
        public static InfoTutorial Parse(JObject json)
        {
            // A null JObject yields null, which the map loaders rely on to skip array elements
            // that are not objects.
            if (json == null)
            {
                return null;
            }
            
            // Every field absent from the JSON keeps the default set by the constructor.
            var ret = new InfoTutorial();
            ret.Load(json);
            return ret;
        }
        
        /// <summary>
        /// Clear member variables
        /// </summary>
        public void Clear()
        {
            // Resets to the same values as the field initialisers; keep the two lists in step when
            // adding a field.
            sn = 0;
            type = 0;
            npc_id = 0;
            lookType = 0;
            position = 0;
            script = null;
            click_posx = 0;
            click_posy = 0;
            click_width = 0;
            click_height = 0;
            box_posx = 0;
            box_posy = 0;
            box_width = 0;
            box_height = 0;
            text_posx = 0;
            text_posy = 0;
            arr_posx = 0;
            arr_posy = 0;
            arr_rot = 0;
            isStopStep = 0;
            gameObject = null;
            method = null;
            delay = 0;
            anchor = null;
            battleTurn = 0;
            step = 0;
            start_imdsn = 0;
        }

        /// <summary>
        /// Get Primary Key value(1)
        /// </summary>
        /// <returns>Primary Key value(1)</returns>
        public int GetPK1()
        {
            // The single key is sn; the map classes key records by this same field, so changing it
            // here alone would split the two.
            return sn;
        }

        /// <summary>
        /// Load values in JSON
        /// </summary>
        /// <param name="jsonText">JSON format string</param>
        /// <returns>true:success, false:failure</returns>
        public bool Load(string jsonText)
        {
            // Returns false without logging for empty or "null" text, unlike malformed text, which
            // is logged below.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            JObject json = null;
            try
            {
                // JObject.Parse throws when the text is valid JSON but not an object, such as an
                // array or a bare number, so those cases land in the catch as well.
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                // The exception is only logged; json stays null and the overload below then logs
                // again and returns false.
                UnityEngine.Debug.LogWarning(e.ToString());
            }

            return Load(json);
        }

        /// <summary>
        /// Load values from JSON(jo)
        /// </summary>
        /// <param name="json">JSON handler</param>
        /// <returns>true : success, false : failure</returns>
        public bool Load(JObject json)
        {
            // Fields are not cleared before loading, so on a reused instance any property missing
            // from the JSON keeps its previous value.
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("InfoTutorial.Load : Cannot load JObject(null)!");
                return false;
            }

            // Walks properties in document order; names not listed in the switch are ignored, so
            // extra keys in the data are harmless.
            for (JToken jt = json.First; jt != null; jt = jt.Next)
            {
                // A JObject's children are properties, so this check only guards the cast below.
                if (!(jt is JProperty))
                {
                    continue;
                }
                var jp = jt as JProperty;
                string name = jp.Name;
                var jv = jp.Value;

                // Names are matched case-sensitively and must equal the field names exactly,
                // including the mixed-case ones such as "lookType" and "isStopStep".
                switch(name)
                {
                    case "sn" :
                        // Integer conversion is delegated to JsonClassUtil.ToInteger, which
                        // decides how nulls, strings and out-of-range numbers are treated.
                        sn = JsonClassUtil.ToInteger(jv);
                        break;

                    case "type" :
                        type = JsonClassUtil.ToInteger(jv);
                        break;

                    case "npc_id" :
                        npc_id = JsonClassUtil.ToInteger(jv);
                        break;

                    case "lookType" :
                        lookType = JsonClassUtil.ToInteger(jv);
                        break;

                    case "position" :
                        position = JsonClassUtil.ToInteger(jv);
                        break;

                    case "script" :
                        // String fields go through JsonClassUtil.ToString, which decides how JSON
                        // null and non-string tokens are turned into text.
                        script = JsonClassUtil.ToString(jv);
                        break;

                    case "click_posx" :
                        click_posx = JsonClassUtil.ToInteger(jv);
                        break;

                    case "click_posy" :
                        click_posy = JsonClassUtil.ToInteger(jv);
                        break;

                    case "click_width" :
                        click_width = JsonClassUtil.ToInteger(jv);
                        break;

                    case "click_height" :
                        click_height = JsonClassUtil.ToInteger(jv);
                        break;

                    case "box_posx" :
                        box_posx = JsonClassUtil.ToInteger(jv);
                        break;

                    case "box_posy" :
                        box_posy = JsonClassUtil.ToInteger(jv);
                        break;

                    case "box_width" :
                        box_width = JsonClassUtil.ToInteger(jv);
                        break;

                    case "box_height" :
                        box_height = JsonClassUtil.ToInteger(jv);
                        break;

                    case "text_posx" :
                        text_posx = JsonClassUtil.ToInteger(jv);
                        break;

                    case "text_posy" :
                        text_posy = JsonClassUtil.ToInteger(jv);
                        break;

                    case "arr_posx" :
                        arr_posx = JsonClassUtil.ToInteger(jv);
                        break;

                    case "arr_posy" :
                        arr_posy = JsonClassUtil.ToInteger(jv);
                        break;

                    case "arr_rot" :
                        arr_rot = JsonClassUtil.ToInteger(jv);
                        break;

                    case "isStopStep" :
                        isStopStep = JsonClassUtil.ToInteger(jv);
                        break;

                    case "gameObject" :
                        gameObject = JsonClassUtil.ToString(jv);
                        break;

                    case "method" :
                        method = JsonClassUtil.ToString(jv);
                        break;

                    case "delay" :
                        delay = JsonClassUtil.ToInteger(jv);
                        break;

                    case "anchor" :
                        anchor = JsonClassUtil.ToString(jv);
                        break;

                    case "battleTurn" :
                        battleTurn = JsonClassUtil.ToInteger(jv);
                        break;

                    case "step" :
                        step = JsonClassUtil.ToInteger(jv);
                        break;

                    case "start_imdsn" :
                        start_imdsn = JsonClassUtil.ToInteger(jv);
                        break;
                }
            }
            // Reports success even when no property matched, for example for an empty object "{}".
            return true;
        }

		/// <summary>
		/// Store values in JSON format.
		/// </summary>
		/// <returns>JSON format string. Return null if parsing fails.</returns>
		public string Store()
		{
			// The compact form without indentation is the default for storage.
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/// <summary>
		/// Store values in JSON format.
		/// </summary>
		/// <param name="formatting">Formatting.</param>
		/// <returns>JSON format string. Return null if parsing fails.</returns>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string ret = null;
            var json = ToJObject();
            // ToJObject returns null only if building the object threw; in that case Store returns
            // null as well.
            if (json != null)
            {
                ret = json.ToString(formatting);
            }
            return ret;
        }

        /// <summary>
        /// Store values in JObject format.
        /// </summary>
        /// <returns>JObject format string(Store values). Return null if parsing fails.</returns>
        public JObject ToJObject()
        {
            // Stays null until construction succeeds, so the catch below can return null without a
            // partly built object escaping.
            JObject json = null;
		
            try
            {
                json = new JObject();

                // Property names must match the switch cases in Load so that a stored record loads
                // back into the same fields; JObject.Add throws on a repeated name, which the
                // catch turns into a null result.
                json.Add("sn", sn);
                json.Add("type", type);
                json.Add("npc_id", npc_id);
                json.Add("lookType", lookType);
                json.Add("position", position);
                // A null string is written as a JSON null value, not omitted.
                json.Add("script", script);
                json.Add("click_posx", click_posx);
                json.Add("click_posy", click_posy);
                json.Add("click_width", click_width);
                json.Add("click_height", click_height);
                json.Add("box_posx", box_posx);
                json.Add("box_posy", box_posy);
                json.Add("box_width", box_width);
                json.Add("box_height", box_height);
                json.Add("text_posx", text_posx);
                json.Add("text_posy", text_posy);
                json.Add("arr_posx", arr_posx);
                json.Add("arr_posy", arr_posy);
                json.Add("arr_rot", arr_rot);
                json.Add("isStopStep", isStopStep);
                json.Add("gameObject", gameObject);
                json.Add("method", method);
                json.Add("delay", delay);
                json.Add("anchor", anchor);
                json.Add("battleTurn", battleTurn);
                json.Add("step", step);
                json.Add("start_imdsn", start_imdsn);
            }
            catch
            {
                // Any failure while building discards the whole object instead of returning a
                // partial one.
                return null;
            }
            
            return json;
        }

        /// <summary>
        /// Share fields with the specified instance.
        /// </summary>
        /// <param name="value">Instance</param>
        public bool CopyFrom(object value)
        {
            // Returns false for null or any other type, so callers can use the result to tell
            // whether anything was copied.
            if (value is InfoTutorial)
            {
                return CopyFrom((InfoTutorial)value);
            }
            return false;
        }

        /// <summary>
        /// Share fields with the specified instance.
        /// </summary>
        /// <param name="value">Instance</param>
        public bool CopyFrom(InfoTutorial value)
        {
            // A null source leaves this record unchanged and returns false.
            if (value == null)
            {
                return false;
            }
            
            // Copies by assignment: strings end up shared between the two records, and sn is
            // overwritten too, so the key of this record can change.
            sn = value.sn;
            type = value.type;
            npc_id = value.npc_id;
            lookType = value.lookType;
            position = value.position;
            script = value.script;
            click_posx = value.click_posx;
            click_posy = value.click_posy;
            click_width = value.click_width;
            click_height = value.click_height;
            box_posx = value.box_posx;
            box_posy = value.box_posy;
            box_width = value.box_width;
            box_height = value.box_height;
            text_posx = value.text_posx;
            text_posy = value.text_posy;
            arr_posx = value.arr_posx;
            arr_posy = value.arr_posy;
            arr_rot = value.arr_rot;
            isStopStep = value.isStopStep;
            gameObject = value.gameObject;
            method = value.method;
            delay = value.delay;
            anchor = value.anchor;
            battleTurn = value.battleTurn;
            step = value.step;
            start_imdsn = value.start_imdsn;
            return true;
        }

        #endregion Other Methods
    }
}

using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Util; // for IHAUtil
using Data; // for Store()
using Msg; // for CheckJsonLoad()

namespace Msg {
	// AnsSellCard 메시지 클래스.
	// RestKit 프레임워크에서 사용하는 JSON 메시지 형식에 대한 구조체로서 모든 메시지 클래스는 아래의 메서드를 구현하여야 한다.
	// 
	// 이 파일은 메시지 전용 코드 생성기에 의해 자동 생성된 것으로 메시지 규격이 변경되면 이 파일을 수정하는 것이 아니라 
	// 원본 메시지 파일로부터 이 파일을 재생성하여야 한다. 이 파일을 직접 수정하는 것은 매우 위험하다.
	// 올바른 메시지 정의에 대해서는 "SF Frame JSON Message Instruction.pdf" 문서를 참고한다.
	[Serializable]
	public class AnsSellCard : NullCheck, IJsonClass {
		/// <summary>
		/// Name returned by GetClassName, so callers can identify the message type without
		/// reflection.
		/// </summary>
		public const string ClassName = "AnsSellCard";

		   
			public int msgCode;
			public String msgStr;
			public int d_gold;
			public int c_gold;

		/// <summary>
		/// Starts from Clear() so all four fields are zero or null before any load.
		/// </summary>
		public AnsSellCard() {
			
			this.Clear();
		}
		
		public AnsSellCard(int msgCode, String msgStr, int d_gold, int c_gold) {
			
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_gold = d_gold;
			this.c_gold = c_gold;
		}
		
		public string GetClassName() { return AnsSellCard.ClassName ; }
		/// <summary>
		/// Static getters return 0 or null for a null reply, so a missing reply reads as zero gold.
		/// </summary>
		public static int Get_msgCode (AnsSellCard value) { return (value!=null) ? value.msgCode : 0; }
		public static String Get_msgStr (AnsSellCard value) { return (value!=null) ? value.msgStr : null; }
		public static int Get_d_gold (AnsSellCard value) { return (value!=null) ? value.d_gold : 0; }
		public static int Get_c_gold (AnsSellCard value) { return (value!=null) ? value.c_gold : 0; }
		
		/// <summary>
		/// Returns null only for null, empty or the literal text "null". Malformed JSON still
		/// returns an object with msgCode -7296 and the localized error text.
		/// </summary>
		public static AnsSellCard Parse(string jsonText) {
			
			if (string.IsNullOrEmpty(jsonText) || jsonText=="null") {
				return null;
			}
			
			AnsSellCard result = new AnsSellCard();
			
			result.Load(jsonText);
			
			return result;
		}
		
		public static AnsSellCard Parse(JObject json) {
		
			if (json == null) {
				return null;
			}
		
			AnsSellCard result = new AnsSellCard();
			
			result.Load(json);
			
			return result;
		}
		
		public void Clear() {
			
this.msgCode = 0;
			this.msgStr = null;
			this.d_gold = 0;
			this.c_gold = 0;
		}
		
		/// <summary>
		/// Returns false on empty input or a parse failure. The error code and message set in the
		/// catch survive, because Load(null) only logs.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText=="null") {
				return (false);
			}
			
			JObject json = null;
			
			try {
				json = JObject.Parse(jsonText);
				
			}
			catch (System.Exception e) {
				// JSON 파싱 에러가 발생할 경우 에러 코드를 강제로 설정하고 메시지를 클라이언트 언어에 맞도록 변경한다.
				this.msgCode = -7296;
				this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", this.msgCode);
				
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}
		
		/// <summary>
		/// Fields are not cleared first: a reply without d_gold or c_gold leaves the previous
		/// values in place. Unknown keys are ignored.
		/// </summary>
		public bool Load(JObject json)
		
		{
			
			if (json == null) {
				Debug.LogWarning("AnsSellCard.Load : Cannot load JObject(null)!");
				return (false);
			}
			
			
			for (JToken token = json.First; token != null; token = token.Next) {
				if(token is JProperty) {
					JProperty prop = token as JProperty;
					
					string name = prop.Name;
					JToken value = prop.Value;
					
					switch(name) {
					
					case "msgCode":
							this.msgCode = JsonClassUtil.ToInteger(value);
							break;
case "msgStr":
							this.msgStr = JsonClassUtil.ToString(value);
							break;
case "d_gold":
							this.d_gold = JsonClassUtil.ToInteger(value);
							break;
case "c_gold":
							this.c_gold = JsonClassUtil.ToInteger(value);
							break;
					}
				}
			}
			return (true);
			
		}
		
		public string Store()
		{
			return Store(Formatting.None);
		}
		
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			
			JObject json = this.ToJObject();
			
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			
			return (jsonText);
		}
		
		/// <summary>
		/// All fields are plain values or strings, so building the object does not depend on any
		/// nested member being non-null.
		/// </summary>
		public JObject ToJObject()
		
		{
			
			JObject json = null;
			
			try {
				json = new JObject();
				
				json.Add("msgCode", this.msgCode);
				json.Add("msgStr", this.msgStr);
				json.Add("d_gold", this.d_gold);
				json.Add("c_gold", this.c_gold);
			}
			catch {
				return (null);
			}
			return (json);
			
		}

		public bool CopyFrom(object value) {
			if (value is AnsSellCard) {
				return this.CopyFrom((AnsSellCard)value);
			}
			else {
				return (false);
			}
		}

		/// <summary>
		/// Copies every field by value. The only reference field is the string msgStr, which is
		/// immutable.
		/// </summary>
		public bool CopyFrom(AnsSellCard value) {
			if (value == null) {
				return (false);
			}
			else {
				this.msgCode = value.msgCode;
				this.msgStr = value.msgStr;
				this.d_gold = value.d_gold;
				this.c_gold = value.c_gold;
				return (true);
			}
		}
	}
}

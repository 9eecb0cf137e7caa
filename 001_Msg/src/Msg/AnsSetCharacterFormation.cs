/*
 * Holds the answer to a character formation change: a status code, two serial numbers, x and y,
 * and the formation as raw JSON. Load copies integers through JsonClassUtil and keeps the
 * formation object itself. ToJObject writes the same keys back, and CopyFrom overwrites the fields
 * from another instance.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Util; // for IHAUtil
using Data; // for Store()
using Msg; // for CheckJsonLoad()

namespace Msg {
	// AnsSetCharacterFormation 메시지 클래스.
	// RestKit 프레임워크에서 사용하는 JSON 메시지 형식에 대한 구조체로서 모든 메시지 클래스는 아래의 메서드를 구현하여야 한다.
	// 
	// 이 파일은 메시지 전용 코드 생성기에 의해 자동 생성된 것으로 메시지 규격이 변경되면 이 파일을 수정하는 것이 아니라 
	// 원본 메시지 파일로부터 이 파일을 재생성하여야 한다. 이 파일을 직접 수정하는 것은 매우 위험하다.
	// 올바른 메시지 정의에 대해서는 "SF Frame JSON Message Instruction.pdf" 문서를 참고한다.
	[Serializable]
	public class AnsSetCharacterFormation : NullCheck, IJsonClass {
		public const string ClassName = "AnsSetCharacterFormation";

		   
			public int msgCode;
			public int userSN;
			public int characterSN;
			public int x;
			public int y;
			/// <summary>
			/// Kept as an untyped JObject rather than a data class, so no nested Parse or Load runs
			/// for it and its contents are not checked here.
			/// </summary>
			public JObject characterFormation;

		public AnsSetCharacterFormation() {
			
			this.Clear();
		}
		
		public AnsSetCharacterFormation(int msgCode, int userSN, int characterSN, int x, int y, JObject characterFormation) {
			
			this.msgCode = msgCode;
			this.userSN = userSN;
			this.characterSN = characterSN;
			this.x = x;
			this.y = y;
			this.characterFormation = characterFormation;
		}
		
		public string GetClassName() { return AnsSetCharacterFormation.ClassName ; }
		public static int Get_msgCode (AnsSetCharacterFormation value) { return (value!=null) ? value.msgCode : 0; }
		public static int Get_userSN (AnsSetCharacterFormation value) { return (value!=null) ? value.userSN : 0; }
		public static int Get_characterSN (AnsSetCharacterFormation value) { return (value!=null) ? value.characterSN : 0; }
		public static int Get_x (AnsSetCharacterFormation value) { return (value!=null) ? value.x : 0; }
		public static int Get_y (AnsSetCharacterFormation value) { return (value!=null) ? value.y : 0; }
		public static JObject Get_characterFormation (AnsSetCharacterFormation value) { return (value!=null) ? value.characterFormation : null; }
		
		/// <summary>
		/// Returns null only for null, empty or "null" text. Malformed text still produces an
		/// instance whose msgCode is -7296.
		/// </summary>
		public static AnsSetCharacterFormation Parse(string jsonText) {
			
			if (string.IsNullOrEmpty(jsonText) || jsonText=="null") {
				return null;
			}
			
			AnsSetCharacterFormation result = new AnsSetCharacterFormation();
			
			result.Load(jsonText);
			
			return result;
		}
		
		public static AnsSetCharacterFormation Parse(JObject json) {
		
			if (json == null) {
				return null;
			}
		
			AnsSetCharacterFormation result = new AnsSetCharacterFormation();
			
			result.Load(json);
			
			return result;
		}
		
		public void Clear() {
			
this.msgCode = 0;
			this.userSN = 0;
			this.characterSN = 0;
			this.x = 0;
			this.y = 0;
			this.characterFormation = null;
		}
		
		/// <summary>
		/// Unlike the other answer messages, this one has no msgStr. A parse failure therefore only
		/// sets msgCode to -7296 before Load(null) logs and returns false.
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
				// JSON 파싱 에러가 발생할 경우 에러 코드를 강제로 설정한다.
				this.msgCode = -7296;
				
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}
		
		public bool Load(JObject json)
		
		{
			
			if (json == null) {
				Debug.LogWarning("AnsSetCharacterFormation.Load : Cannot load JObject(null)!");
				return (false);
			}
			
			
			// Unknown keys are skipped, and keys absent from the JSON leave their fields
			// unchanged.
			for (JToken token = json.First; token != null; token = token.Next) {
				if(token is JProperty) {
					JProperty prop = token as JProperty;
					
					string name = prop.Name;
					JToken value = prop.Value;
					
					switch(name) {
					
					case "msgCode":
							this.msgCode = JsonClassUtil.ToInteger(value);
							break;
case "userSN":
							this.userSN = JsonClassUtil.ToInteger(value);
							break;
case "characterSN":
							this.characterSN = JsonClassUtil.ToInteger(value);
							break;
case "x":
							this.x = JsonClassUtil.ToInteger(value);
							break;
case "y":
							this.y = JsonClassUtil.ToInteger(value);
							break;
case "characterFormation":
							// A value that is not an object, for example an array or a JSON null,
							// leaves the field null.
							this.characterFormation = value as JObject;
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
		
		public JObject ToJObject()
		
		{
			
			JObject json = null;
			
			// No field is dereferenced while building the object, so a freshly cleared instance
			// can still be written out.
			try {
				json = new JObject();
				
				json.Add("msgCode", this.msgCode);
				json.Add("userSN", this.userSN);
				json.Add("characterSN", this.characterSN);
				json.Add("x", this.x);
				json.Add("y", this.y);
				json.Add("characterFormation", this.characterFormation);
			}
			catch {
				return (null);
			}
			return (json);
			
		}

		public bool CopyFrom(object value) {
			if (value is AnsSetCharacterFormation) {
				return this.CopyFrom((AnsSetCharacterFormation)value);
			}
			else {
				return (false);
			}
		}

		public bool CopyFrom(AnsSetCharacterFormation value) {
			if (value == null) {
				return (false);
			}
			else {
				this.msgCode = value.msgCode;
				this.userSN = value.userSN;
				this.characterSN = value.characterSN;
				this.x = value.x;
				this.y = value.y;
				// The same JObject instance ends up referenced by both messages, so a change made
				// through one is visible through the other.
				this.characterFormation = value.characterFormation;
				return (true);
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;

namespace Msg.Tutorial {
	/// <summary>
	/// Request sent to save the player's tutorial step; it holds the step only and has no result
	/// code, so a failed parse leaves it at its defaults.
	/// </summary>
	[Serializable]
	public class ReqSaveTutorialStep : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqSaveTutorialStep";
		
		/// <summary>
		/// 튜토리얼 진행단계
		/// </summary>
		public int step;
		
		// ----------------------------------------------------------------------
		
		private static Dictionary<string, int> dicFieldKeys;
		
		// ----------------------------------------------------------------------
		
		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public ReqSaveTutorialStep()
		{
			// Clear resets step to 0, so a message built this way starts at step 0 until Load or
			// CopyFrom runs.
			Clear();
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public ReqSaveTutorialStep(int step)
		{
			this.step = step;
		}
		#endregion // constructor
		
		#region IJsonClass
		/// <summary>
		/// 클래스명 리턴
		/// </summary>
		public string GetClassName()
		{
			return ClassName;
		}
		#endregion // IJsonClass 
		
		#region Static
		/// <summary>
		/// 튜토리얼 진행단계 얻기
		/// </summary>
		public static int Get_step(ReqSaveTutorialStep value)
		{
			// Returns 0 for a null message, which cannot be told apart from a real step of 0.
			return (value != null ? value.step : default(int));
		}
		
		/// <summary>
		/// Parse<br />
		/// {ReqSaveTutorialStep Document} -> {object ReqSaveTutorialStep}
		/// </summary>
		public static ReqSaveTutorialStep Parse(string jsonText)
		{
			// The literal text "null" is treated like an empty string, so both give a null result
			// instead of an empty message.
			if(!string.IsNullOrEmpty(jsonText) && jsonText != "null")
			{
				ReqSaveTutorialStep newReqSaveTutorialStep = new ReqSaveTutorialStep();
				// The Load result is ignored, so unreadable JSON still returns a message with step
				// 0 rather than null.
				newReqSaveTutorialStep.Load(jsonText);
				return newReqSaveTutorialStep;
			}
			
			return null;
		}
		
		/// <summary>
		/// Parse<br />
		/// {JObject Document} -> {object ReqSaveTutorialStep}
		/// </summary>
		public static ReqSaveTutorialStep Parse(JObject json)
		{
			if(json != null)
			{
				ReqSaveTutorialStep newReqSaveTutorialStep = new ReqSaveTutorialStep();
				newReqSaveTutorialStep.Load(json);
				return newReqSaveTutorialStep;
			}
			
			return null;
		}
		#endregion // Static
		
		#region Method
		/// <summary>
		/// 초기화<br />
		/// {object ReqSaveTutorialStep} -> {}
		/// </summary>
		public void Clear()
		{
			step = default(int);
		}
		
		/// <summary>
		/// Load<br />
		/// {ReqSaveTutorialStep Document} -> {object ReqSaveTutorialStep}
		/// </summary>
		public bool Load(string jsonText)
		{
			// Returns false and leaves step unchanged for empty or "null" input.
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			
			JObject json = null;
			
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch(Exception e)
			{
				// A parse failure is only logged; json stays null, so the Load below logs again
				// and returns false.
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			
			return Load(json);
		}
		
		/// <summary>
		/// Load<br />
		/// {JObject Document} -> {object ReqSaveTutorialStep}
		/// </summary>
		public bool Load(JObject json)
		{
			if(json == null)
			{
				UnityEngine.Debug.LogWarning("ReqSaveTutorialStep.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Walks the properties in document order; unknown names are skipped, and if a name
			// repeats, the last value wins.
			for(JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if(jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;
					
					string name = jProperty.Name;
					JToken value = jProperty.Value;
					
					switch(name)
					{
						// A missing "step" key leaves the current value, 0 after construction.
						case "step" : step = JsonClassUtil.ToInteger(value); break;
					}
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Store<br />
		/// {object ReqSaveTutorialStep} -> {ReqSaveTutorialStep Document}
		/// </summary>
		public string Store()
		{
			// Formatting.None writes compact JSON, for example {"step":3}.
			return Store(Formatting.None);
		}
		
		/// <summary>
		/// Store<br />
		/// {object ReqSaveTutorialStep} -> {ReqSaveTutorialStep Document}
		/// </summary>
		public string Store(Formatting formatting)
		{
			string strPacket = null;
			
			JObject json = ToJObject();
			
			if(json != null)
			{
				strPacket = json.ToString(formatting);
			}
			
			return strPacket;
		}
		
		/// <summary>
		/// ToJObject<br />
		/// {object ReqSaveTutorialStep} -> {JObject Document}
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
									
				json.Add("step", step);
			}
			catch
			{
				// Any failure while building returns null, which Store passes on as a null string.
				return null;
			}
			
			return json;
		}
		
		// IMPLEMENT IJsonClass
		/// <summary>
		/// Copy Data from Target<br />
		/// {target ReqSaveTutorialStep} -> {ReqSaveTutorialStep}
		/// </summary>
		public bool CopyFrom(object value)
		{
			// A value of any other type, or null, returns false and changes nothing.
			if(value is ReqSaveTutorialStep) return CopyFrom((ReqSaveTutorialStep)value);
			return false;
		}
		
		/// <summary>
		/// Copy Data from Target<br />
		/// {target ReqSaveTutorialStep} -> {ReqSaveTutorialStep}
		/// </summary>
		public bool CopyFrom(ReqSaveTutorialStep value)
		{
			if(value == null) return false;

			this.step = value.step;

			return true;
		}
		#endregion // Method
	}
}

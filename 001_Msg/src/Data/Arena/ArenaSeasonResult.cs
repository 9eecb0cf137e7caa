/*
 * Holds one season's arena result (three iarrsn values, total and friend rank, join count and rank
 * ratio) and converts it to and from a flat JSON object. Parse builds a cleared instance and fills
 * it through Load, which sets only the fields whose property names it recognizes. ToJObject and
 * Store write all eight fields back under the same names, and CopyFrom overwrites every field from
 * another instance. GetPK1 returns season, the key ArenaSeasonResultMap stores entries under.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data.Arena
{
	// ArenaSeasonResult
	[Serializable]
	public class ArenaSeasonResult : NullCheck, IJsonClass, IJsonClassMapValue
	{
		// const
		public const string ClassName = "ArenaSeasonResult";
		
		// fields
		// 시즌
		public int season;
		// 대표1.
		public int iarrsn1;
		// 대표2.
		public int iarrsn2;
		// 대표3.
		public int iarrsn3;
		// 종합 순위
		public int total_rank;
		// 친구중 순위
		public int friend_rank;
		// 대전 횟수
		public int join_cnt;
		// 종합 순위 비율(상대평가)
		public float total_rank_ratio;
		
		// construct
		public ArenaSeasonResult() {
			// Zeroing first means any property missing from the loaded JSON reads as 0.
			this.Clear();
		}
		public ArenaSeasonResult(int season, int iarrsn1, int iarrsn2, int iarrsn3, int total_rank, int friend_rank, int join_cnt, float total_rank_ratio) {
			this.season = season;
			this.iarrsn1 = iarrsn1;
			this.iarrsn2 = iarrsn2;
			this.iarrsn3 = iarrsn3;
			this.total_rank = total_rank;
			this.friend_rank = friend_rank;
			this.join_cnt = join_cnt;
			this.total_rank_ratio = total_rank_ratio;
		}
		
		// IJsonClass
		public string GetClassName() {
			return ClassName;
		}
		
		// ArenaSeasonResult Get()
		public static int Get_season(ArenaSeasonResult value) {
			return (value != null) ? value.season : 0;
		}
		public static int Get_iarrsn1(ArenaSeasonResult value) {
			return (value != null) ? value.iarrsn1 : 0;
		}
		public static int Get_iarrsn2(ArenaSeasonResult value) {
			return (value != null) ? value.iarrsn2 : 0;
		}
		public static int Get_iarrsn3(ArenaSeasonResult value) {
			return (value != null) ? value.iarrsn3 : 0;
		}
		public static int Get_total_rank(ArenaSeasonResult value) {
			return (value != null) ? value.total_rank : 0;
		}
		public static int Get_friend_rank(ArenaSeasonResult value) {
			return (value != null) ? value.friend_rank : 0;
		}
		public static int Get_join_cnt(ArenaSeasonResult value) {
			return (value != null) ? value.join_cnt : 0;
		}
		public static float Get_total_rank_ratio(ArenaSeasonResult value) {
			return (value != null) ? value.total_rank_ratio : 0.0f;
		}
		/// <summary>
		/// Returns null only for empty or "null" text; malformed text still yields a non-null
		/// instance with every field at 0, because Load's result is ignored.
		/// </summary>
		public static ArenaSeasonResult Parse(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			var value = new ArenaSeasonResult();
			value.Load(jsonText);
			return value;
		}
		public static ArenaSeasonResult Parse(JObject json) {
			if(json == null)
				return null;
			var value = new ArenaSeasonResult();
			value.Load(json);
			return value;
		}
		
		// Clear
		public void Clear() {
			this.season = 0;
			this.iarrsn1 = 0;
			this.iarrsn2 = 0;
			this.iarrsn3 = 0;
			this.total_rank = 0;
			this.friend_rank = 0;
			this.join_cnt = 0;
			this.total_rank_ratio = 0.0f;
		}
		
		// Get
		public int GetPK1() {
			return this.season;
		}
		
		// Load
		public bool Load(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			// A parse failure is logged and json stays null, so the Load(JObject) call below logs
			// a second warning and returns false.
			try {
				json = JObject.Parse(jsonText);
			} catch(System.Exception e) {
				Debug.LogWarning(e.ToString());
			}
			return this.Load(json);
		}
		public bool Load(JObject json) {
			if(json == null) {
				Debug.LogWarning("ArenaSeasonResult.Load : Cannot load JObject(null)!");
				return false;
			}
			// Walks the properties in order; unknown names are skipped and absent ones keep their
			// current value, so Load on an existing instance updates only the fields present, e.g.
			// {"join_cnt":4} changes join_cnt alone.
			for(JToken node = json.First; node != null; node = node.Next) {
				if(node is JProperty) {
					var prop = node as JProperty;
					var name = prop.Name;
					var value = prop.Value;
					switch(name) {
						case "season":      		this.season = JsonClassUtil.ToInteger(value); break;
						case "iarrsn1":      		this.iarrsn1 = JsonClassUtil.ToInteger(value); break;
						case "iarrsn2":      		this.iarrsn2 = JsonClassUtil.ToInteger(value); break;
						case "iarrsn3":      		this.iarrsn3 = JsonClassUtil.ToInteger(value); break;
						case "total_rank":   		this.total_rank = JsonClassUtil.ToInteger(value); break;
						case "friend_rank":  		this.friend_rank = JsonClassUtil.ToInteger(value); break;
						case "join_cnt":     		this.join_cnt = JsonClassUtil.ToInteger(value); break;
						// total_rank_ratio is read with ToFloat; the other seven fields go through
						// ToInteger.
						case "total_rank_ratio":	this.total_rank_ratio = JsonClassUtil.ToFloat(value); break;
					}
				}
			}
			// Returns true even when no property matched, for example on {}.
			return true;
		}
		
		// Store
		public string Store() {
			// Formatting.None produces compact single-line JSON.
			return this.Store(Formatting.None);
		}
		public string Store(Formatting formatting) {
			string jsonText = null;
			JObject jObject = ToJObject();
			if(jObject != null)
				jsonText = jObject.ToString(formatting);
			return jsonText;
		}
		public JObject ToJObject()
		{
			// If building the object throws, null is returned and Store then returns null instead
			// of text.
			JObject jObject = null;
			try {
				jObject = new JObject();
				jObject.Add("season", this.season);
				jObject.Add("iarrsn1", this.iarrsn1);
				jObject.Add("iarrsn2", this.iarrsn2);
				jObject.Add("iarrsn3", this.iarrsn3);
				jObject.Add("total_rank", this.total_rank);
				jObject.Add("friend_rank", this.friend_rank);
				jObject.Add("join_cnt", this.join_cnt);
				jObject.Add("total_rank_ratio", this.total_rank_ratio);
				return jObject;
			} catch {
				return null;
			}
		}
		
		// IJsonClassMapValue
		// CopyFrom
		public bool CopyFrom(System.Object value) {
			// A null or non-ArenaSeasonResult argument fails the is test and returns false without
			// changing this instance.
			if(value is ArenaSeasonResult) {
				return this.CopyFrom((ArenaSeasonResult)value);
			}
			return false;
		}
		public bool CopyFrom(ArenaSeasonResult value) {
			if(value == null)
				return false;
			this.season = value.season;
			this.iarrsn1 = value.iarrsn1;
			this.iarrsn2 = value.iarrsn2;
			this.iarrsn3 = value.iarrsn3;
			this.total_rank = value.total_rank;
			this.friend_rank = value.friend_rank;
			this.join_cnt = value.join_cnt;
			this.total_rank_ratio = value.total_rank_ratio;
			return true;
		}
	}
}

/*
 * Contract for loading from and storing to JSON text or a JObject, reporting a class name and
 * copying from another object.
 */
using System;
using Newtonsoft.Json.Linq;

public interface IJsonClass
{
	#region Public Method

	string GetClassName();

	bool Load(string jsonText);
	bool Load(JObject jObject);
	string Store();
	JObject ToJObject();

	bool CopyFrom(System.Object value);

	#endregion Public Method
}

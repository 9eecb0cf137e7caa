/*
 * Contract for JSON-backed collections: clear, count, and load or store as a JArray.
 */
using Newtonsoft.Json.Linq;

public interface IJsonClassMap
{
	void Clear();

	bool Load(string jsonText);
	bool Load(JArray jArray);
	int Count { get; }
	string Store();

	JArray ToJArray();
}

/*
 * Keeps string values in one file per key under a per-user folder, with a static in-memory
 * dictionary in front of the files. The int, float and bool getters and setters convert to and
 * from text and all go through GetText and SetText, and each Keys overload uses the enum member's
 * name as the key. A read loads the file into memory on the first miss, a write updates memory and
 * then the file, and Delete clears both.
 */
using UnityEngine;

public class LocalCache : ManagerBase<LocalCache>
{
	public enum Keys : int
	{
		RequestFriendMap,
		BattleHistory,
		BattleHistoryGZip,
		NotifyBattleEnd,
	}

    /// <summary>
    /// Static and shared by every caller, keyed by the key string alone, which is also what the
    /// Keys overloads produce through ToString.
    /// </summary>
    static SafeDictionary<string, string> memCache = new SafeDictionary<string, string>();

    // 문자열 반환
	public static string GetText(Keys key)
    {
        return GetText(key.ToString());
    }
    public static string GetText(string key)
    {
        string text;
        // On a miss, whatever FileManager returns is stored, so later reads of the key skip the
        // file system until SetText or Delete changes the entry.
        if (!memCache.TryGetValue(key, out text))
        {
            // 메모리에 캐싱되어 있지 않으면 파일시스템에서 가져오기
            text = FileManager.GetFileText(GetFileName(key));

            // 메모리에 캐싱
            memCache[key] = text;
        }

        return text;
    }

    // 정수 반환
    public static int GetInt(Keys key)
    {
        return GetInt(key.ToString());
    }
    public static int GetInt(string key)
    {
        string text = GetText(key);

        int value;
        // The TryParse result is ignored, so missing or non-numeric text gives 0: "42" returns 42,
        // while "abc" or an empty string returns 0.
        int.TryParse(text, out value);

        return value;
    }

    // 실수 반환
    public static float GetFloat(Keys key)
    {
        return GetFloat(key.ToString());
    }
    public static float GetFloat(string key)
    {
        string text = GetText(key);

        float value;
        // Parses with the current culture's number format, the same one value.ToString() uses in
        // SetFloat; unparseable text leaves 0f.
        float.TryParse(text, out value);

        return value;
    }

    // 불값 반환
    public static bool GetBool(Keys key)
    {
        return GetBool(key.ToString());
    }
    public static bool GetBool(string key)
    {
        return GetBool(key, false);
    }
    public static bool GetBool(Keys key, bool defaultValue)
    {
        return GetBool(key.ToString(), defaultValue);
    }
    public static bool GetBool(string key, bool defaultValue)
    {
        string text = GetText(key);

        bool value;
        // bool.TryParse ignores case, so the "True" or "False" written by SetBool reads back
        // correctly; empty or other text returns defaultValue.
        if (string.IsNullOrEmpty(text) ||
            !bool.TryParse(text, out value))
        {
            value = defaultValue;
        }

        return value;
    }


    // 문자열 저장
    public static void SetText(Keys key, string text)
    {
        SetText(key.ToString(), text);
    }
    public static void SetText(string key, string text)
    {
        // 메모리 캐싱
        memCache[key] = text;

        // 파일시스템에 저장
        FileManager.SetFileText(GetFileName(key), text);
    }

    // 정수 저장
    public static void SetInt(Keys key, int value)
    {
        SetInt(key.ToString(), value);
    }
    public static void SetInt(string key, int value)
    {
        SetText(key, value.ToString());
    }

    // 실수 저장
    public static void SetFloat(Keys key, float value)
    {
        SetFloat(key.ToString(), value);
    }
    public static void SetFloat(string key, float value)
    {
        SetText(key, value.ToString());
    }

    // 불값 저장
    public static void SetBool(Keys key, bool value)
    {
        SetBool(key.ToString(), value);
    }
    public static void SetBool(string key, bool value)
    {
        SetText(key, value.ToString());
    }

    // 삭제
    public static void Delete(Keys key)
    {
        Delete(key.ToString());
    }
    public static void Delete(string key)
    {
        // Removing the memory entry first makes the next GetText go back to the file system.
        memCache.Remove(key);
        FileManager.DeleteDlcFile(GetFileName(key));
    }

    public static string GetFileName(Keys key)
    {
        return GetFileName(key.ToString());
    }
    public static string GetFileName(string key)
    {
        // For example, key BattleHistory with a USN of 123 gives "LocalCache/123/BattleHistory".
        return string.Format("LocalCache/{0}/{1}", dataManager.GetUSN(), key);
    }
}

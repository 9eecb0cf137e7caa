/*
 * Serializes values into a string of tokens, each ending in '|', and reads them back one token at
 * a time, with backslash escaping so strings may contain '|'. The Store overloads append a token
 * plus '|' to a ref string. The Load overloads take the front token off a ref string through
 * getNextToken, so loads must run in the same order and with the same types as the stores that
 * built the message. getNextTokenEx and getTokenList instead move a cursor without consuming data,
 * and they group several tokens together. The class also reads a numbered text table for the
 * "MISSION" category into a static dictionary the first time it is needed.
 */
using System.Collections.Generic;
using System.Text;

public class CMsgCtrl
{

    static StringBuilder sStringBuilder = new StringBuilder();
    /// <summary>
    /// Appends one token per parameter in order. For example, MakeMsg(5, true, "a|b") yields
    /// 5|1|a\|b|, where every token, including the last, ends in '|'.
    /// </summary>
    public static string MakeMsg( params object[] parameters )
    {
        string msg = string.Empty;
        foreach( object param in parameters )
        {
            Store( param, ref msg );
        }
        return msg;
    }

    /// <summary>
    /// Store - object
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Store(object sd, ref string data)
    {
        // Dispatches on the runtime type to the matching typed overload. Types not listed here,
        // and null, append nothing but still return true. Such a parameter therefore leaves no
        // token, and every later token moves up one position relative to the parameter list.
        if (sd is int)
        {
            Store((int)sd, ref data);
        }
        else if( sd is uint )
        {
            Store((uint)sd, ref data);
        }
        else if (sd is long)
        {
            Store((long)sd, ref data);
        }
        else if (sd is float)
        {
            Store((float)sd, ref data);
        }
        else if (sd is bool)
        {
            Store((bool)sd, ref data);
        }
        else if (sd is string)
        {
            Store((string)sd, ref data);
        }
        else if (sd is char)
        {
            Store((char)sd, ref data);
        }

        return true;
    }


    /// <summary>
    /// Store - int
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Store(int sd, ref string data)
    {
        // The '|' appended after every value is the separator getNextToken splits on.
        data += sd.ToString();
        data += '|';

        return true;
    }



    /// <summary>
    /// Store - uint
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Store(uint sd, ref string data)
    {
        data += sd.ToString();
        data += '|';

        return true;
    }


    /// <summary>
    /// Store - long
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Store(long sd, ref string data)
    {
        data += sd.ToString();
        data += '|';

        return true;
    }


    /// <summary>
    /// Store - float
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Store(float sd, ref string data)
    {
        // float ToString and float.TryParse both follow the current culture, so the decimal
        // separator written here must match the one expected when reading.
        data += sd.ToString();
        data += '|';

        return true;
    }


    /// <summary>
    /// Store - bool
    /// true = "1", false = "0"
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Store(bool sd, ref string data)
    {
        // Booleans travel as 1 or 0; Load(ref bool) also accepts True or False text.
        data += sd ? "1|" : "0|";

        return true;
    }


    /// <summary>
    /// Store - string.
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Store(string sd, ref string data)
    {
        if( sd != null )
        {
            // Backslashes are doubled first and then '|' becomes \|; the reverse order would
            // double the backslash just added for each pipe. For a|b the token becomes a\|b.
            sd = sd.Replace("\\", "\\\\");
            sd = sd.Replace("|", "\\|");
        }

        // A null string appends only the separator, so it reads back as an empty string.
        data += sd;
        data += '|';

        return true;
    }


    /// <summary>
    /// Store - char.
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Store(char sd, ref string data)
    {
        // Characters are stored upper-cased, so the round trip does not preserve case.
        data += char.ToUpper(sd);
        data += '|';

        return true;
    }


    /// <summary>
    /// Load - int.
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Load(ref int sd, ref string data)
    {
        // Every Load returns false only when data is empty or no token can be taken. An unparsable
        // token still counts as success: it is consumed and yields 0.
        if (data.Length == 0)
        {
            return false;
        }

        string next = getNextToken(ref data);
        if( next == null )
        {
            return false;
        }

        if (int.TryParse( next, out sd ) == false)
        {
            sd = 0;
        }

        return true;
    }



    /// <summary>
    /// Load - uint.
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Load(ref uint sd, ref string data)
    {
        if (data.Length == 0)
        {
            return false;
        }

        string next = getNextToken(ref data);
        if (next == null) 
        {
            return false;
        }

        if ( uint.TryParse( next, out sd ) == false ) 
        {
            sd = 0;
        }

        return true;
    }


    /// <summary>
    /// Load - float.
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Load(ref float sd, ref string data)
    {
        if (data.Length == 0)
        {
            return false;
        }

        string next = getNextToken(ref data);
        if ( next == null ) 
        {
            return false;
        }
        if ( float.TryParse( next, out sd ) == false )
        {
            sd = 0.0f;
        }

        return true;
    }


    /// <summary>
    /// Load - bool
    /// "0", "False", false = false
    /// "1", "True", true = true
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Load(ref bool sd, ref string data)
    {
        if (data.Length == 0)
        {
            return false;
        }

        string next = getNextToken(ref data);
        if (next == null)
        {
            return false;
        }

        int val = 0;
        // Any integer token other than zero maps to true, so 2 and -1 read as true. Otherwise
        // bool.TryParse accepts True or False in any letter case, and any other text gives false.
        if (int.TryParse(next, out val))
        {
            sd = (val == 0) ? false : true;
        }
        else if (bool.TryParse(next, out sd) == false)
        {
            sd = false;
        }

        return true;
    }


    /// <summary>
    /// Load - string.
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Load(ref string sd, ref string data)
    {
        if (data.Length == 0)
        {
            return false;
        }

        string next = getNextToken(ref data);

        if (next == null)
        {
            return false;
        }

        // The token arrives already unescaped by getNextToken.
        sd = next;

        return true;
    }

    /// <summary>
    /// load - char
    /// </summary>
    /// <param name="sd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool Load(ref char sd, ref string data)
    {
        if (data.Length == 0)
        {
            return false;
        }

        string next = getNextToken(ref data);
        // Unlike the other loads, an empty token fails here because there is no first character to
        // take; the token has still been consumed.
        if (string.IsNullOrEmpty(next))
        {
            return false;
        }

        sd = char.ToUpper(next[0]);
        return true;
    }

    /// <summary>
    /// Counts consecutive backslashes going left from idx inclusive, stopping at the first other
    /// character or at the start; an idx of -1 gives 0. For data ab\\| and idx 3 the result is 2.
    /// </summary>
    public static int getFrontSlashCnt(int idx, string data )
    {
        int ret = 0;
        for ( int i = idx; i >= 0; --i )
        {
            if ( data[i] == '\\' )
            {
                ret++;
            }
            else
            {
                break;
            }
        }
        return ret;
    }

    
    /// <summary>
    /// Get Next Token.
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static string getNextToken(ref string data )
    {
        // Returns the next token with escapes undone and removes it and its separator from data;
        // null or empty data gives null.
        string next = null;
        int idx = 0;

        if( data == null || data.Length == 0 )
        {
            return next;
        }

        // A pipe preceded by an even number of backslashes is a separator. An odd count means the
        // pipe itself is escaped, and the search resumes after it.
        for ( ; idx < data.Length; ++idx )
        {
            idx = data.IndexOf("|", idx);
            if (idx < 0)
            {
                // With no separator left, the whole remainder is the last token and data is
                // emptied, so the following call returns null.
                next = data;
                data = string.Empty;
                next = next.Replace("\\\\", "\\");
                next = next.Replace("\\|", "|");
                return next;
            }

            // In ab\|c|d the first pipe has one backslash before it and is skipped; the second has
            // none, so the token is ab\|c, unescaped to ab|c, and data becomes d.
            int frontSlash = getFrontSlashCnt(idx - 1, data);
            if(( frontSlash & 1) == 0 /* 짝수 */) 
            {
                // The token excludes its separator, and data is cut just past that separator,
                // which is how each Load consumes exactly one value.
                next = data.Substring(0, idx);
                next = next.Replace("\\\\", "\\");
                next = next.Replace("\\|", "|");
                data = data.Substring(idx + 1);
                return next;
            }

        }

        // Reached only when every remaining pipe is escaped and the last one ends the string; data
        // is then left unchanged.
        return next;
    }


    /// <summary>
    /// Cache of the MISSION text table keyed by number. It is filled on first use and, being
    /// static, lives for the whole process.
    /// </summary>
    static Dictionary<int, string> m_mapScriptMission = new Dictionary<int, string>();
    
    /// <summary>
    /// Returns the text for idx in the given category; only MISSION is backed by data, and other
    /// categories return an empty string. An idx absent from the table makes the dictionary indexer
    /// throw KeyNotFoundException.
    /// </summary>
    public static string getScript(int idx, string cat )
    {
        checkLoad(cat);
        if (cat == "MISSION")
        {
            return m_mapScriptMission[idx];
        }

        return string.Empty;
    }

    /// <summary>
    /// file load.
    /// </summary>
    /// <param name="cat"></param>
    static void checkLoad(string cat )
    {
        // The file is read only while the cache is empty; the path is relative, so it resolves
        // against the process working directory.
        if (cat == "MISSION" && m_mapScriptMission.Count == 0)
        {
            m_mapScriptMission = readFile("../lang/kr/mission.lang");
        }
    }


    /// <summary>
    /// read file.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    static Dictionary<int, string> readFile(string path)
    {
        Dictionary<int, string> ret = new Dictionary<int, string>();

        // Reads the whole file as UTF-8, then treats each newline-separated line of the form
        // number=text as one entry.
        System.IO.FileStream fs = System.IO.File.Open(path, System.IO.FileMode.Open);
        byte[] bt = new byte[fs.Length + 1];
        fs.Read(bt, 0, ( int )fs.Length );
        string str = System.Text.Encoding.UTF8.GetString(bt);

        string[] arr = str.Split('\n');
        foreach( string line in arr )
        {
            // Lines without '=' are skipped; the key is everything before the first '=', so the
            // text itself may contain more '=' characters.
            int nPos = line.IndexOf("=");
            if (nPos < 0)
            {
                continue;
            }
            // int.Parse throws if the part before '=' is not an integer, and a repeated key
            // overwrites the earlier entry.
            ret[int.Parse(line.Substring(0, nPos))] = line.Substring(nPos + 1);
        }


        return ret;
    }

    /// <summary>
    /// Collects every group that getNextTokenEx produces, moving a cursor from the start without
    /// changing data. With data a|b|c and cnt 2 the list is a|b| and c.
    /// </summary>
    public static List<string> getTokenList(ref string data, int cnt )
    {
        List<string> ret = new List<string>();
        int idx = 0;
        string next = getNextTokenEx(ref data, ref idx, cnt );
        while (next != null)
        {
            ret.Add(next);
            next = getNextTokenEx(ref data, ref idx, cnt );
        }

        return ret;
    }

    /// <summary>
    /// Get Next Token Ex.
    /// count를 전달받아서 count 갯수 만큼에 들어있는 값들을
    /// 하나로 뭉쳐서 전달하여준다.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="idx"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    public static string getNextTokenEx(ref string data, ref int idx, int count )
    {
        string next = null;
        // A negative idx marks the end reached by an earlier call, because IndexOf stored -1
        // there.
        if( idx < 0 )
        {
            return next;
        }

        if( data == null || data.Length == 0 )
        {
            return next;
        }

        // startIdx marks where the group begins; idx moves past separators until count unescaped
        // ones have been passed.
        int startIdx = idx;
        while( idx < data.Length )
        {
            idx = data.IndexOf("|", idx);
            if (idx < 0)
            {
                // Without a further separator the rest of data is the final group, and idx stays
                // at -1, so the next call returns null.
                next = data.Substring(startIdx);
                next = next.Replace("\\\\", "\\");
                next = next.Replace("\\|", "|");
                return next;
            }

            int frontSlash = getFrontSlashCnt(idx - 1, data);
            if ((frontSlash & 1) == 0 /* 짝수 */)
            {
                if ( idx >= 0 )
                {
                    idx = idx + 1;
                }
                // Each unescaped separator uses up one of count, and a group keeps its separators;
                // for a|b|c with count 2 the first group is a|b| and idx ends at 4.
                --count;
                if( count <= 0 )
                {
                    if ( idx > startIdx )
                    {
                        next = data.Substring( startIdx, idx - startIdx );
                    }
                    else
                    {
                        next = data.Substring( startIdx );
                    }
                    next = next.Replace("\\\\", "\\");
                    next = next.Replace("\\|", "|");
                    return next;
                }
            }
            else
            {
                // An escaped pipe is stepped over and does not count toward count.
                idx = idx + 1;
            }
        }
        // Returns null once the cursor reaches the end of data, for example after a group that
        // ended exactly on the final separator.
        return next;
    }
}

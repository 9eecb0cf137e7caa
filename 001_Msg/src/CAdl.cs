/*
 * Defines two abstract bases for content data: CAdl for a single record that loads from and stores
 * to a string, and CAdlMap for a keyed collection of such records with both synchronous and
 * coroutine-based loading. The static helpers on CAdl use reflection over the public instance
 * fields declared directly on the runtime subclass. They render a record as brace-wrapped text, as
 * one line per field, or as parallel arrays. Both classes also expose null-tolerant static Clear
 * overloads that forward to the instance Clear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using UnityEngine;




/////////////////////////////////////////////////////////////////////////
/// <summary>
/// Content Asset Description Language.
/// </summary>
/////////////////////////////////////////////////////////////////////////
[Serializable]
public abstract class CAdl
{
    /// <summary>
    /// Subclasses parse adlData into their fields and report success; because the parameter is ref,
    /// an implementation may change the caller's string.
    /// </summary>
    public abstract bool Load(ref string adlData);

    /// <summary>
    /// Returns the record's fields as text, the counterpart of Load.
    /// </summary>
    public abstract string Store();
    
    /// <summary>
    /// Resets the record's fields; the static Clear helpers below call this after a null check.
    /// </summary>
    public abstract void Clear();
   
    /// <summary>
    /// Builds a brace-wrapped, comma-separated list of name: value pairs from the subclass's own
    /// public instance fields, using each value's string conversion, so neither keys nor string
    /// values are quoted. For a subclass with int a = 1 and string b = "x" the result is {a: 1, b:
    /// x}.
    /// </summary>
    public static string ToJSON( CAdl adl )
    {
        Type type = adl.GetType();
        string strJSON = null;

        // Type.GetFields with no binding flags returns public fields only, including static ones
        // and those inherited from base classes; the two checks below drop both kinds.
        FieldInfo[] fieldInfos = type.GetFields();

        foreach ( FieldInfo fieldInfo in fieldInfos )
        {
            // Fields declared on a base class are skipped, so only the runtime subclass's own
            // fields appear.
            if ( fieldInfo.DeclaringType != type )
            {
                continue;
            }
            if ( fieldInfo.IsStatic )
            {
                continue;
            }

            object objValue = fieldInfo.GetValue( adl );
            if (strJSON == null)
            {
                // The first field opens the brace and later fields are prefixed with a comma, so
                // no separator trails the last pair.
                strJSON = "{" + fieldInfo.Name + ": " + objValue;
            }
            else
            {
                strJSON += ", " + fieldInfo.Name + ": " + objValue;
            }
        }
        strJSON += "}";
        return strJSON;
    }

    /// <summary>
    /// Uses the same field selection as ToJSON, but emits one "TypeName name = value" line per
    /// field, joined by newlines; for the example above this gives Int32 a = 1, then String b = x
    /// on the next line.
    /// </summary>
    public static string ToVerticalString( CAdl adl )
    {
        Type type = adl.GetType();
        string strVertical = null;

        FieldInfo[] fieldInfos = type.GetFields();

        foreach ( FieldInfo fieldInfo in fieldInfos )
        {
            if ( fieldInfo.DeclaringType != type )
            {
                continue;
            }
            if ( fieldInfo.IsStatic )
            {
                continue;
            }

            object objValue = fieldInfo.GetValue( adl );
            if (strVertical == null)
            {
                strVertical = fieldInfo.FieldType.Name + " " + fieldInfo.Name + " = " + objValue;
            }
            else
            {
                strVertical += "\n" + fieldInfo.FieldType.Name + " " + fieldInfo.Name + " = " + objValue;
            }
        }

        // No trailing newline is added, and null comes back when the subclass declares no public
        // instance fields.
        return strVertical;
    }

    /// <summary>
    /// Returns three parallel arrays of equal length, where index i in each describes the same
    /// field, in the order GetFields reports them, filtered as in ToJSON.
    /// </summary>
    public static void GetFields( CAdl adl, out Type[] types, out string[] names, out object[] values )
    {
        Type type = adl.GetType();
        FieldInfo[] fieldInfos = type.GetFields();

        int iFieldCount = fieldInfos.Length;

        List<Type> typeList = new List<Type>();
        List<string> nameList = new List<string>();
        List<object> valueList = new List<object>();

        for ( int i = 0; i < iFieldCount; ++i )
        {
            FieldInfo fieldInfo = fieldInfos[i];
            if ( fieldInfo.DeclaringType != type )
            {
                continue;
            }
            if ( fieldInfo.IsStatic )
            {
                continue;
            }

            // Values are read at call time, so the arrays are a snapshot and later field changes
            // do not show up in them.
            object value = fieldInfo.GetValue( adl );

            typeList.Add( fieldInfo.FieldType );
            nameList.Add( fieldInfo.Name );
            valueList.Add( value );
        }

        types = typeList.ToArray();
        names = nameList.ToArray();
        values = valueList.ToArray();
    }

    ///////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Clear.
    /// </summary>
    /// <param name="adl"></param>
    ///////////////////////////////////////////////////////////////////////////
    public static void Clear( CAdl adl )
    {
        // A null record is ignored, so callers can clear an optional record without their own
        // check.
        if ( adl == null )
        {
            return;
        }

        adl.Clear();
    }

    ///////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Clear.
    /// </summary>
    /// <param name="adlMap"></param>
    ///////////////////////////////////////////////////////////////////////////
    public static void Clear( CAdlMap adlMap )
    {
        if ( adlMap == null )
        {
            return;
        }

        adlMap.Clear();
    }
}




/////////////////////////////////////////////////////////////////////////
/// <summary>
/// AdlMap - abstract.
/// </summary>
/////////////////////////////////////////////////////////////////////////
[Serializable]
public abstract class CAdlMap
{
    /// <summary>
    /// Shared, preallocated yield instructions that coroutines can yield repeatedly instead of
    /// creating a new instruction each time.
    /// </summary>
    public static readonly YieldInstruction ConstWaitForFixedUpdate = new WaitForFixedUpdate();
    public static readonly YieldInstruction ConstWaitForEndOfFrame = new WaitForEndOfFrame();

    ///////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// AsyncLoad 진행 중인 count.
    /// </summary>
    ///////////////////////////////////////////////////////////////////////////
    static protected int sLoadAsyncCount = 0;

    /// <summary>
    /// Read-only view of the async load counter; only subclasses can change the protected static
    /// field, and it is shared by every CAdlMap subclass.
    /// </summary>
    public static int loadAsyncCount { get { return sLoadAsyncCount; } }

    /// <summary>
    /// 한 프레임당 파일을 읽어들이는 속도.
    /// </summary>
    public const int LoadAsyncSpeed = 8;

    /// <summary>
    /// Load - 동기식으로 읽어들임.
    /// </summary>
	public abstract bool Load(ref string adlData);

    /// <summary>
    /// Load - 비동기식 Load - Read js - IEnumerator.
    /// </summary>
    public abstract IEnumerator LoadAsync(string adlData, System.Action<CAdlMap> loadAsyncComplete);

	/// <summary>
	/// Writes the map's contents into adlData through the ref parameter and reports success.
	/// </summary>
	public abstract bool Store(ref string adlData);

    /// <summary>
    /// Looks up one record by key; what a key is belongs to each subclass.
    /// </summary>
    public abstract CAdl GetAdl(object key);

    public abstract ICollection Keys { get; }

    public abstract ICollection Values { get; }

    /// <summary>
    /// Fills this map from source; how existing entries are handled is defined by each subclass.
    /// </summary>
    public abstract void CopyFrom(CAdlMap source);

    public abstract void Clear();

    ///////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Clear.
    /// </summary>
    /// <param name="adl"></param>
    ///////////////////////////////////////////////////////////////////////////
    public static void Clear( CAdl adl )
    {
        // Behaves like CAdl.Clear(CAdl): a null record is ignored, otherwise the record's own
        // Clear runs.
        if (adl == null)
        {
            return;
        }

        adl.Clear();
    }

    ///////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Clear.
    /// </summary>
    /// <param name="adlMap"></param>
    ///////////////////////////////////////////////////////////////////////////
    public static void Clear(CAdlMap adlMap)
    {
        // A null map is ignored; otherwise the subclass's Clear empties the map.
        if ( adlMap == null )
        {
            return;
        }

        adlMap.Clear();
    }
}

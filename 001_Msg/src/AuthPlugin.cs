using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// In-App Authentication Plugin.
/// </summary>
public class AuthPlugin
{

    /// <summary>
    /// Login Social Network
    /// </summary>
    /// <param name="type"></param>
    public static void Login(AuthType type) 
    {

    }

    /// <summary>
    /// Only the exact string "1" counts as success. A null result throws on Equals.
    /// </summary>
    public static void LoginCallback (string result) 
    {
        Debug.Log("Login Callback...");
        if (result.Equals("1"))
        {
            Debug.Log("Login success");
        }
        else 
        {
            Debug.Log("Login failed");
        }
    }

    /// <summary>
    /// Auth Types
    /// </summary>
    public enum AuthType 
    {
        None = 0,
        Naver = 1,
        Facebook = 2
    }
}

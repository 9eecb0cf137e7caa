/*
 * Unity asset type holding one serialized server address string.
 */
using UnityEngine;

[System.Serializable]
public class Preferences : ScriptableObject
{
    [SerializeField]
    string server = "http://www.game-server.example/";
    void OnEnable()
    {
    }
}

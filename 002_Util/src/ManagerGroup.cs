/*
 * Holds references to four manager components found on this object or its children, looked up
 * again in Awake, Start and OnEnable, which ExecuteInEditMode also runs in the editor.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class ManagerGroup : MonoBehaviour
{
    public GameManager gameManager { get; private set; }
    public DataManager dataManager { get; private set; }
    public InfoManager infoManager { get; private set; }
    public ResourceManager resourceManager { get; private set; }

    void Awake()
    {
        Init();
    }

    void Start()
    {
        Init();
    }

    void OnEnable()
    {
        Init();
    }

    void Init()
    {
        // GetComponentInChildren searches this object too, skips inactive children, and leaves a
        // property null when no match exists.
        gameManager = GetComponentInChildren<GameManager>();
        dataManager = GetComponentInChildren<DataManager>();
        infoManager = GetComponentInChildren<InfoManager>();
        resourceManager = GetComponentInChildren<ResourceManager>();
    }
}

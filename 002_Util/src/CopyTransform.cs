/*
 * Each frame, sets this object's local position, rotation and scale to the target's, for whichever
 * of the three flags is set; it runs in edit mode too. Cached copies of both transforms' values
 * detect changes, and values are written only when something changed or a copied part differs. A
 * null target makes Update do nothing.
 */
using UnityEngine;

/// <summary>
/// 다른 객체의 Transform을 복사한다.
/// </summary>
[ExecuteInEditMode]
public class CopyTransform : MonoBehaviour
{
    public Transform target;
    public bool copyPosition;
    public bool copyRotation;
    public bool copyScale;

    /// <summary>
    /// Set in Start and OnEnable, so the first Update after enabling always writes the copied
    /// values.
    /// </summary>
    bool m_changed = false;
    Vector3 m_targetPosition = Vector3.zero;
    Quaternion m_targetRotation = Quaternion.identity;
    Vector3 m_targetScale = Vector3.one;

    Vector3 m_position = Vector3.zero;
    Quaternion m_rotation = Quaternion.identity;
    Vector3 m_scale = Vector3.one;

    public static CopyTransform Get(GameObject gameObject)
    {
        if (gameObject == null) return null;

        return gameObject.GetComponent<CopyTransform>();
    }

    public static void SetTarget(GameObject gameObject, Transform target)
    {
        CopyTransform com = Get(gameObject);
        if (com == null) return;
        com.target = target;
    }

    void Start()
    {
        m_position = transform.position;
        m_rotation = transform.rotation;
        m_scale = transform.localScale;
        m_changed = true;
    }

    void OnEnable()
    {
        m_changed = true;
    }

    /// <summary>
    /// Vector3 and Quaternion comparisons in Unity are approximate, so tiny float drift does not
    /// count as a change.
    /// </summary>
    void Update()
    {
        if (target == null) return;

        // self에 대한 변경 감지
        if (m_position != transform.localPosition)
        {
            m_position = transform.localPosition;
            m_changed = true;
        }
        if (m_rotation != transform.localRotation)
        {
            m_rotation = transform.localRotation;
            m_changed = true;
        }
        if (m_scale != transform.localScale)
        {
            m_scale = transform.localScale;
            m_changed = true;
        }

        // target에 대한 변경 감지
        if (m_targetPosition != target.localPosition)
        {
            m_targetPosition = target.localPosition;
            m_changed = true;
        }
        if (m_targetRotation != target.localRotation)
        {
            m_targetRotation = target.localRotation;
            m_changed = true;
        }
        if (m_targetScale != target.localScale)
        {
            m_targetScale = target.localScale;
            m_changed = true;
        }

        // 변경 감지
        if (copyPosition && m_position != m_targetPosition) m_changed = true;
        // These checks catch differences even when neither side moved since the last frame, for
        // example right after a copy flag is turned on in the inspector.
        if (copyRotation && m_rotation != m_targetRotation) m_changed = true;
        if (copyScale && m_scale != m_targetScale) m_changed = true;

        // 업데이트
        if (m_changed)
        {
            // Each cache is updated together with the transform, so the next frame sees no change
            // on this object and writes nothing.
            if (copyPosition)
            {
                m_position = m_targetPosition;
                transform.localPosition = m_targetPosition;
            }
            if (copyRotation)
            {
                m_rotation = m_targetRotation;
                transform.localRotation = m_targetRotation;
            }
            if (copyScale)
            {
                m_scale = m_targetScale;
                transform.localScale = m_targetScale;
            }
            m_changed = false;
        }
    }
}

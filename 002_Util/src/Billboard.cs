/*
 * On Start and on every enable, this finds the camera for the object's layer. An orthographic
 * camera's rotation is copied once; for a perspective camera, a LookAt component (added if
 * missing) is pointed at it.
 */
using UnityEngine;

/// <summary>
/// UI Camera를 바라보면서 회전한다.
/// UI Label이 회전하거나 기울어지지 않게 한다.
/// </summary>
public class Billboard : MonoBehaviour
{
    Camera m_camera;

    void Start()
    {
        m_camera = NGUITools.FindCameraForLayer(gameObject.layer);
        if (m_camera)
        {
            if (m_camera.isOrthoGraphic)
            {
                transform.rotation = m_camera.transform.rotation;
            }
            else
            {
                LookAt lookAt = GetComponent<LookAt>();
                if (!lookAt)
                {
                    lookAt = gameObject.AddComponent<LookAt>();
                }
                lookAt.target = m_camera.transform;
            }
        }
    }

    void OnEnable()
    {
        Start();
    }
}

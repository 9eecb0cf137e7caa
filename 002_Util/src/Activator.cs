/*
 * Sets each non-null target GameObject active or inactive to match the inspector flag, but only
 * when the flag has changed since it was last applied, and it does this in the editor as well.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class Activator : MonoBehaviour 
{
    #region Field

    [SerializeField]
    private bool m_activateTarget;

    [SerializeField]
	private GameObject[] m_targets;

    private bool m_prevActivateTarget;

    #endregion

    // method
    #region Instance Method

    #region MonoBehaviour

    private void OnEnable()
    {
        // Seeding the opposite value makes the next Update apply the flag even when it already
        // equals the targets' current state.
        m_prevActivateTarget = !m_activateTarget;
    }

    private void Update()
    {
        if (m_targets == null) 
        {
            return;
        }

        if (m_prevActivateTarget == m_activateTarget)
        {
            return;
        }

        foreach (var item in m_targets)
        {
            if (item == null)
            {
                continue;
            }

            item.SetActive(m_activateTarget);
        }

        m_prevActivateTarget = m_activateTarget;
    }

    #endregion
    
    #endregion // method
}

/*
 * Tints the particle system of a card rarity effect to a card attribute and restarts it; CardUI
 * calls SetAttr when it creates or reuses such an effect. The four colours equal CardUI's result
 * colours, and other attributes keep the current start colour.
 */
using UnityEngine;

using Enum;

public class CardUIAttrEffect : BaseBehaviour 
{
    [SerializeField] private ParticleSystem m_attrParticleSystem = null;

    public void SetAttr(AttrType attr)
    {
        if (attr == AttrType.Earth)
        {
            m_attrParticleSystem.startColor = new Color(1.0f, 0.81960785f, 0.03137255f, 1.0f);
        }
        else if (attr == AttrType.Fire)
        {
            m_attrParticleSystem.startColor = new Color(0.8745098f, 0.050980393f, 0.050980393f, 1.0f);
        }
        else if (attr == AttrType.Air)
        {
            m_attrParticleSystem.startColor = new Color(0.043137256f, 0.76862746f, 0.19215687f, 1.0f);
        }
        else if (attr == AttrType.Water)
        {
            m_attrParticleSystem.startColor = new Color(0.14509805f, 0.68235296f, 1.0f, 1.0f);
        }        
        m_attrParticleSystem.Play();        
    }
}

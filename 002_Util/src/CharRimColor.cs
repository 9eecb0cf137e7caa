/*
 * Applies one rim colour and rim power to the materials of the character model that this object
 * sits under, and puts the original values back when disabled or destroyed. OnEnable starts a
 * coroutine that waits for a parent, finds the model, records current rim values, then forces the
 * new ones on. Update reapplies only after the inspector values change. It also runs in edit mode,
 * where it works on shared materials instead of per-renderer copies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[ExecuteInEditMode]
public class CharRimColor : MonoBehaviour {
	/// <summary>
	/// Shader property names; materials whose shader lacks one are skipped for that property.
	/// </summary>
	private const string RimColor = "_RimColor";
	private const string RimPower = "_RimPower";

	[SerializeField] private Color m_rimColor = Color.black;
	[SerializeField] private float m_rimPower = 5f;

	private CharModelData m_charModelData = null;
	private Renderer[] m_charRenderers = null;

	/// <summary>
	/// Values last applied, compared in Update so materials are touched only after a change.
	/// </summary>
	private Color m_prevRimColor = Color.black;
	private float m_prevRimPower = 5f;

	/// <summary>
	/// Original rim values keyed by material, filled by BackupRim and read by RestoreRim.
	/// </summary>
	private SafeDictionary<Material, Color> m_rimColorBackup = new SafeDictionary<Material, Color>();
	private SafeDictionary<Material, float> m_rimPowerBackup = new SafeDictionary<Material, float>();


	private static readonly WaitForEndOfFrame ConstWaitForEndOfFrame = new WaitForEndOfFrame();
	
	private void OnEnable()
	{
		StartCoroutine(SetRenderers());
	}

	IEnumerator SetRenderers()
	{
		// The model lookup walks up the hierarchy, so the coroutine waits frame by frame until the
		// object has a parent.
		while (transform.parent == null)
			yield return ConstWaitForEndOfFrame;

		m_charModelData = NGUITools.FindInParents<CharModelData>(gameObject);
		if (m_charModelData)
		{
			// Includes inactive children, so hidden parts are tinted as well.
			m_charRenderers = m_charModelData.GetComponentsInChildren<Renderer>(true);
			if (m_charRenderers != null)
			{
				// The backup must come before the forced set; otherwise restoring would bring back
				// the new values.
				BackupRim();
				SetRim(true);
			}
		}
		else
		{
			m_charRenderers = null;
		}
	}

	/// <summary>
	/// Disabling and destroying both restore, so the model is left with its own rim values.
	/// </summary>
	private void OnDisable()
	{
		RestoreRim();
	}

	private void OnDestroy()
	{
		RestoreRim();
	}

	private void Update()
	{
		SetRim(false);
	}

	private void BackupRim()
	{
		if (m_charRenderers == null) return;

		m_rimColorBackup.Clear();
		m_rimPowerBackup.Clear();

		foreach (Renderer renderer in m_charRenderers)
		{
			if (!renderer) continue;
			// In play mode renderer.materials gives per-renderer instances, so shared assets are
			// not changed; the editor uses shared materials. Set and restore make the same choice,
			// so the backup keys match.
			Material[] materials = Application.isPlaying ? renderer.materials : renderer.sharedMaterials;
			foreach (Material material in materials)
			{
				if (!material) continue;
				if (!material.shader) continue;
				if (material.HasProperty(RimColor))
					m_rimColorBackup[material] = material.GetColor(RimColor);
				if (material.HasProperty(RimPower))
					m_rimPowerBackup[material] = material.GetFloat(RimPower);
			}
		}
	}

	private void SetRim(bool forceSet)
	{
		if (m_charRenderers == null) return;
		// A forced set skips the change check, as after a fresh backup.
		if (!forceSet &&
			m_prevRimColor == m_rimColor &&
			m_prevRimPower == m_rimPower)
			return;
		m_prevRimColor = m_rimColor;
		m_prevRimPower = m_rimPower;

		foreach (Renderer renderer in m_charRenderers)
		{
			if (!renderer) continue;
			Material[] materials = Application.isPlaying ? renderer.materials : renderer.sharedMaterials;
			foreach (Material material in materials)
			{
				if (!material) continue;
				if (!material.shader) continue;
				if (material.HasProperty(RimColor))
					material.SetColor(RimColor, m_rimColor);
				if (material.HasProperty(RimPower))
					material.SetFloat(RimPower, m_rimPower);
			}
		}
	}

	private void RestoreRim()
	{
		// Returns early when the coroutine has not yet found renderers, e.g. when disabled before
		// the object gained a parent.
		if (m_charRenderers == null) return;

		foreach (Renderer renderer in m_charRenderers)
		{
			if (!renderer) continue;
			Material[] materials = Application.isPlaying ? renderer.materials : renderer.sharedMaterials;
			foreach (Material material in materials)
			{
				if (!material) continue;
				if (!material.shader) continue;
				if (material.HasProperty(RimColor))
					material.SetColor(RimColor, m_rimColorBackup[material]);
				if (material.HasProperty(RimPower))
					material.SetFloat(RimPower, m_rimPowerBackup[material]);
			}
		}
	}

}

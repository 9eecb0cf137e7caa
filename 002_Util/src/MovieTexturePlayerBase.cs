/*
 * Base for a movie player component that sits under the UI main camera. Init adds a GUILayer to
 * that camera when missing, parents this object to it with an identity local transform and copies
 * its layer. Play and Stop do nothing at this level.
 */
using UnityEngine;
using System;

public abstract class MovieTexturePlayerBase : BaseBehaviourBase
{
	protected string m_file;
	protected bool m_cancelOnInput = true;
	protected Action<string, bool> m_onEndMovie = null;
	
	public virtual void Init()
	{
		//메인 카메라에 주입 시킴
		if (UICamera.mainCamera.GetComponent<GUILayer>() == null)
			(UICamera.mainCamera.gameObject).AddComponent<GUILayer>();
		
		transform.parent = UICamera.mainCamera.transform;
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
		gameObject.layer = transform.parent.gameObject.layer;
	}
	
	public virtual void Play(string file, bool cancelOnInput, Action<string, bool> onEndMovie)
	{ }
	
	public virtual void Stop()
	{ }
}

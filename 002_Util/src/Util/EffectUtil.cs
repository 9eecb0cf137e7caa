/*
 * Effect helpers for a GameObject tree. Scaling, rotation and playback go through every
 * ParticleSystem under the object, including ones on inactive children. The alpha helpers recurse
 * through each child and start a material-alpha tween only on objects active in the hierarchy. A
 * null or destroyed GameObject makes every method return at once.
 */
using UnityEngine;

namespace Util
{
	public abstract class EffectUtil : UtilBase
	{
		#region common

		public static void SetEffectScale(float scaleFactor, GameObject go)
		{
			if (!go)
				return;

			ParticleSystem[] particleFX = go.GetComponentsInChildren<ParticleSystem>(true);
			foreach (ParticleSystem ps in particleFX)
			{
				ParticleSizeCtrl.SetParticleSize(ps.gameObject, scaleFactor);
			}
		}

		/// <summary>
		/// Particle systems are skipped by the name of their GameObject. Systems already playing
		/// are left alone, so they are not restarted.
		/// </summary>
		public static void PlayAllParticleSystem(GameObject go, params string[] exclude)
		{
			if (!go)
				return;

			ParticleSystem[] particleFX = go.GetComponentsInChildren<ParticleSystem>(true);
			foreach (ParticleSystem ps in particleFX)
			{
				if (System.Array.IndexOf(exclude, ps.gameObject.name) >= 0)
					continue;
				if (!ps.isPlaying)
					ps.Play();
			}
		}

		public static void SetEffectZRotation(float zRotation, GameObject go)
		{
			if (!go)
				return;

			ParticleSystem[] particleFX = go.GetComponentsInChildren<ParticleSystem>(true);
			foreach (ParticleSystem ps in particleFX)
			{
				ParticleAngleCtrl.SetParticleAngle(ps.gameObject, zRotation);
			}
		}

		public static void FadeInEffect(GameObject go, float duration)
		{
			if (!go)
				return;

			// Inactive objects get no tween, but the recursion below still visits their children.
			if (go.activeInHierarchy)
				TweenMatAlpha.BeginFrom(go, duration, 0);

			if (go.transform.childCount > 0)
			{
				for (int i = 0; i < go.transform.childCount; ++i)
					FadeInEffect(go.transform.GetChild(i).gameObject, duration);
			}
		}

		public static void FadeOutEffect(GameObject go, float duration)
		{
			if (!go)
				return;

			if (go.activeInHierarchy)
				TweenMatAlpha.Begin(go, duration, 0);

			if (go.transform.childCount > 0)
			{
				for (int i = 0; i < go.transform.childCount; ++i)
					FadeOutEffect(go.transform.GetChild(i).gameObject, duration);
			}
		}

		public static void TweenAlphaEffect(GameObject go, float duration, float alphaFrom, float alphaTo)
		{
			if (!go)
				return;

			if (go.activeInHierarchy)
				TweenMatAlpha.BeginFromTo(go, duration, alphaFrom, alphaTo);

			if (go.transform.childCount > 0)
			{
				for (int i = 0; i < go.transform.childCount; ++i)
					TweenAlphaEffect(go.transform.GetChild(i).gameObject, duration, alphaFrom, alphaTo);
			}
		}

		#endregion

	}
}

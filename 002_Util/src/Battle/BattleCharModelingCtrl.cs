/*
 * Drives a battle character's legacy Animation component and the material effects layered on it.
 * Awake maps each animation state to an AnimationType by name and adds start and end events to
 * every clip. Those events feed OnStartAnimation and OnEndAnimation, which track the current clip,
 * play the queued follow-up clip and sometimes insert idle_act between idle cycles. Fadeout and
 * Highlight build clips at runtime that animate material colour properties. Fadeout runs after the
 * death clip's length, swaps shaders when it starts and deactivates the object when it ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    [Serializable]
    public class BattleCharModelingCtrl : BaseBehaviour
    {
        private const string FadeoutClipName = "Fadeout";
        private const float FadeoutDuration = 0.8f;
        private const string HighlightClipName = "Highlight";

        /// <summary>
        /// Found in a parent object during Awake; OnStartAnimation reads its infoCharacter to pick
        /// the battle-idle sound effect.
        /// </summary>
        private BattleCharCtrl m_battleCharCtrl;
        /// <summary>
        /// Filled only in Awake. Only states whose names parse as an AnimationType are stored.
        /// </summary>
        private SafeDictionary<AnimationType, AnimationClip> m_animationClipMap = new SafeDictionary<AnimationType, AnimationClip>();
        /// <summary>
        /// Clips that play one after another, each started by OnEndAnimation when the running clip
        /// fires its end event; Play empties it.
        /// </summary>
        private Queue<AnimationClip> m_queue = new Queue<AnimationClip>();
        [SerializeField]
        private bool m_hasIdleActAnimation;
        [SerializeField]
        private string m_currentAnimation = string.Empty;

        private void Awake()
        {
            // Looked up before AddAnimationEvents runs, because the idle_battle start event needs
            // it to find the sound effect.
            m_battleCharCtrl = NGUITools.FindInParents<BattleCharCtrl>(this.gameObject);

            if (this.animation)
            {
                foreach (AnimationState animationState in this.animation)
                {
                    try
                    {
                        // Names are parsed ignoring case, so a state named "Idle_Battle" maps to
                        // idle_battle. A name that is not an enum member throws and is skipped by
                        // the empty catch. If two states parse to the same type, the later one
                        // wins.
                        AnimationType parsedType = (AnimationType)System.Enum.Parse(typeof(AnimationType), animationState.name, true);
                        m_animationClipMap[parsedType] = animationState.clip;
                    }
                    catch
                    { }
                }
            }

            AddAnimationEvents();
        }

        private void OnDestroy()
        {
            SetIdleSpeed(1f);
        }

        /// <summary>
        /// Returns 0 when the map gives no clip, so Fadeout can call this on a model without a die
        /// clip and start with no delay.
        /// </summary>
        public float GetClipLength(AnimationType animationType)
        {
            AnimationClip clip = m_animationClipMap[animationType];

            if (!clip)
            {
                return 0f;
            }

            return clip.length;
        }

        /// <summary>
        /// A clip that is already current is not stopped or restarted, so repeated calls with the
        /// same type do not rewind it. Either way the queue is cleared, so clips queued for the old
        /// animation do not follow the new one.
        /// </summary>
        public AnimationState Play(AnimationType animationType)
        {
            AnimationClip animationClip = m_animationClipMap[animationType];

            if (animationClip == null)
            {
                return null;
            }

            if (this.animation.clip != animationClip)
            {
                this.animation.Stop();
                this.animation.clip = animationClip;
                this.animation.Play();
            }

            m_queue.Clear();
            return this.animation[animationClip.name];
        }

        /// <summary>
        /// Types with no clip are dropped silently. The queued clip plays only when the running
        /// clip's end event reaches OnEndAnimation.
        /// </summary>
        public void PlayQueued(AnimationType animationType)
        {
            AnimationClip animationClip = m_animationClipMap[animationType];

            if (animationClip == null)
            {
                return;
            }

            m_queue.Enqueue(animationClip);
        }

        public void ClearQueue()
        {
            m_queue.Clear();
        }

        public void Stop()
        {
            this.animation.Stop();
        }

        public bool IsPlaying(AnimationType animationType)
        {
            // m_currentAnimation holds the exact clip name from the start event; it is compared
            // with the enum name ignoring case, as clips were matched to types in Awake.
            return string.Equals(m_currentAnimation, animationType.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public string currentAnimation
        {
            get
            {
                return m_currentAnimation;
            }
        }

        /// <summary>
        /// Keeps all instances from adding the start and end events to the same shared clip twice;
        /// duplicate events would fire each handler twice per cycle.
        /// </summary>
        private static SafeDictionary<AnimationClip, bool> s_animationEventMap = new SafeDictionary<AnimationClip, bool>();

        /// <summary>
        /// Events are added to the clip assets, so instances sharing a clip share them too;
        /// s_animationEventMap stops them being added a second time.
        /// </summary>
        private void AddAnimationEvents()
        {
            if (!this.animation)
            {
                return;
            }

            // fix idle_act clip
            AnimationClip idleActClip = this.animation.GetClip("idle_act");
            if (idleActClip)
            {
                // Default makes idle_act follow the Animation component's wrap mode instead of its
                // own setting.
                idleActClip.wrapMode = WrapMode.Default;
                m_hasIdleActAnimation = true;
            }

            // States or clips that are null are skipped, because AddAnimationEvent dereferences
            // the clip.
            foreach (AnimationState animationState in this.animation)
            {
                if (!animationState)
                {
                    continue;
                }

                AnimationClip animationClip = animationState.clip;
                if (!animationClip)
                {
                    continue;
                }

                AddAnimationEvent(animationClip);
            }
        }

        /// <summary>
        /// Called by the event at time 0 of every clip, with the clip's name as the value.
        /// </summary>
        private void OnStartAnimation(string value)
        {
            m_currentAnimation = value;

            switch (value)
            {
                case "idle_battle":
                    string aniSfx = Util.CharacterUtil.GetAniSfx(m_battleCharCtrl.infoCharacter, Util.CharacterUtil.CharAniSfxType.BattleIdle);

                    if (!string.IsNullOrEmpty(aniSfx))
                    {
                        AudioManager.instance.PlaySE(aniSfx, true);
                    }
                    break;
            }
        }

        /// <summary>
        /// Called by the event placed at the end of every clip. A queued clip takes priority and
        /// suppresses the idle_act roll for that cycle.
        /// </summary>
        private void OnEndAnimation(string value)
        {
            if (m_queue.Count > 0)
            {
                // The clip is replaced and played without Stop, unlike Play, and the queue is not
                // cleared, so the rest of it plays in order on later end events.
                this.animation.clip = m_queue.Dequeue();
                this.animation.Play();
                return;
            }

            // Covers idle_act too, because its name also starts with "idle": its end plays the
            // queued idle_battle, so the roll happens only after idle cycles that have an empty
            // queue.
            if (value.StartsWith("idle"))
            {
                PlayIdleAct();
            }
        }

        private void PlayIdleAct()
        {
            if (m_hasIdleActAnimation)
            {
                var random = UnityEngine.Random.value;

                // This gives about a 20% chance per finished idle cycle. For example, a value of
                // 0.15 plays idle_act, while 0.5 leaves the idle clip to repeat as its wrap mode
                // sets.
                if (random < 0.2f)
                {
                    Play(AnimationType.idle_act);

                    // Must follow Play, since Play clears the queue; this brings idle_battle back
                    // when idle_act ends.
                    PlayQueued(AnimationType.idle_battle);
                }
            }
        }

        private void AddAnimationEvent(AnimationClip clip)
        {
            if (s_animationEventMap[clip])
            {
                return;
            }

            s_animationEventMap[clip] = true;

            // The start event at 0 and the end event at clip.length both carry the clip name,
            // which OnStartAnimation stores and OnEndAnimation checks.
            clip.AddEvent(MakeAnimationEvent(0f, "OnStartAnimation", clip.name));
            clip.AddEvent(MakeAnimationEvent(clip.length, "OnEndAnimation", clip.name));
        }

        private AnimationEvent MakeAnimationEvent(float time, string functionName)
        {
            // DontRequireReceiver stops Unity from logging an error when no component on the
            // object handles the event.
            return new AnimationEvent() { time = time, functionName = functionName, messageOptions = SendMessageOptions.DontRequireReceiver };
        }

        private AnimationEvent MakeAnimationEvent(float time, string functionName, string value)
        {
            AnimationEvent animationEvent = MakeAnimationEvent(time, functionName);
            animationEvent.stringParameter = value;
            return animationEvent;
        }

        private AnimationEvent MakeAnimationEvent(float time, string functionName, float value)
        {
            AnimationEvent animationEvent = MakeAnimationEvent(time, functionName);
            animationEvent.floatParameter = value;
            return animationEvent;
        }

        private Renderer[] modelingRenderers
        {
            get
            {
                return this.GetComponentsInChildren<Renderer>(true);
            }
        }

        public void Fadeout()
        {
            // Default start colour for the fade; the overload below takes any colour.
            Color startColor = Util.ColorUtil.FireIn3D;

            Fadeout(startColor);
        }

        public void Fadeout(Color startColor)
        {
            // Adds an Animation component if the object has none, so the runtime fade clip has
            // something to play on.
            Animation anim = GetComponent<Animation>() ?? gameObject.AddComponent<Animation>();

            if (anim.GetClip(FadeoutClipName) == null && modelingRenderers != null)
            {
                AddFadeoutClip(startColor);
            }

            // it plays after death-animation
            float delay = GetClipLength(AnimationType.die);

            if (modelingRenderers != null)
            {
                SetTimeout(delay, anim.Play, FadeoutClipName);
            }
            else
            {
                // With no renderers there is no fade clip, so the object is hidden after the same
                // total time the fade would take.
                SetTimeout(delay + FadeoutDuration, SetActive, false);
            }
        }

        private void AddFadeoutClip(Color startColor)
        {
            // Any older clip with this name is removed first, so curves from an earlier renderer
            // set do not linger.
            Animation anim = GetComponent<Animation>() ?? gameObject.AddComponent<Animation>();

            AnimationClip clip = anim.GetClip(FadeoutClipName);
            if (clip)
            {
                anim.RemoveClip(clip);
            }

            clip = new AnimationClip();
            clip.name = FadeoutClipName;

            foreach (Renderer renderer in modelingRenderers)
            {
                // The loop counter i is the material slot, used in the "[i]" property path.
                // Skipped slots still move it forward, so each curve targets its own slot.
                for (int i = 0, max = renderer.sharedMaterials.Length; i < max; ++i)
                {
                    Material material = renderer.sharedMaterials[i];
                    if (!material)
                    {
                        continue;
                    }

                    if (!material.HasProperty("_Color") && !material.HasProperty("_TintColor"))
                    {
                        continue;
                    }

                    // SetCurve needs the renderer's path relative to the animated object, which
                    // this builds from this transform down to the renderer.
                    string hierarchyName = GetHierarchy(this.transform, renderer.transform);

                    // Red, green and blue stay at startColor for the whole 0.8 s, so only the
                    // alpha changes.
                    AnimationCurve curveR = new AnimationCurve();
                    curveR.AddKey(0f, startColor.r);
                    curveR.AddKey(FadeoutDuration, startColor.r);

                    AnimationCurve curveG = new AnimationCurve();
                    curveG.AddKey(0f, startColor.g);
                    curveG.AddKey(FadeoutDuration, startColor.g);

                    AnimationCurve curveB = new AnimationCurve();
                    curveB.AddKey(0f, startColor.b);
                    curveB.AddKey(FadeoutDuration, startColor.b);

                    // Alpha starts at 0.4, flashes to 0.8 at 0.07 s, drops to 0.3 at 0.13 s and
                    // fades to 0 by 0.8 s, matching FadeoutDuration.
                    AnimationCurve curveA = new AnimationCurve();
                    curveA.AddKey(0f, 0.4f);
                    curveA.AddKey(0.07f, 0.8f);
                    curveA.AddKey(0.13f, 0.3f);
                    curveA.AddKey(0.8f, 0f);

                    clip.SetCurve(hierarchyName, typeof(Material), string.Format("[{0}]._Color.r", i), curveR);
                    clip.SetCurve(hierarchyName, typeof(Material), string.Format("[{0}]._Color.g", i), curveG);
                    clip.SetCurve(hierarchyName, typeof(Material), string.Format("[{0}]._Color.b", i), curveB);
                    clip.SetCurve(hierarchyName, typeof(Material), string.Format("[{0}]._Color.a", i), curveA);

                    // The same alpha curve drives _TintColor, so materials that have only that
                    // property fade as well.
                    clip.SetCurve(hierarchyName, typeof(Material), string.Format("[{0}]._TintColor.a", i), curveA);
                }
            }

            // These events have no string value; they call OnStartFadeout when the clip starts and
            // OnEndFadeout after FadeoutDuration.
            AnimationEvent onStartAnimationEvent = new AnimationEvent();
            onStartAnimationEvent.functionName = "OnStartFadeout";
            onStartAnimationEvent.time = 0f;
            clip.AddEvent(onStartAnimationEvent);

            AnimationEvent onEndAnimationEvent = new AnimationEvent();
            onEndAnimationEvent.functionName = "OnEndFadeout";
            onEndAnimationEvent.time = FadeoutDuration;
            clip.AddEvent(onEndAnimationEvent);

            anim.AddClip(clip, FadeoutClipName);
        }

        /// <summary>
        /// Reads renderer.materials, which gives per-renderer material instances, so swapping the
        /// shader does not affect other characters that share the materials.
        /// </summary>
        private void OnStartFadeout()
        {
            Shader charShader = resourceManager.GetCharShader();
            Shader deadCharShader = resourceManager.GetDeadCharShader();

            foreach (Renderer renderer in modelingRenderers)
            {
                foreach (Material material in renderer.materials)
                {
                    if (!material || !material.shader)
                    {
                        continue;
                    }

                    // Shaders are matched by name, and only materials using the normal character
                    // shader switch to the dead-character shader; all others keep their shader.
                    if (material.shader.name == charShader.name)
                    {
                        material.shader = deadCharShader;
                    }
                }
            }

            // Shows the object at the start of the fade; OnEndFadeout hides it again 0.8 s later.
            SetActive(true);
        }

        private void OnEndFadeout()
        {
            SetActive(false);
        }

        public void Highlight()
        {
            Animation anim = GetComponent<Animation>() ?? gameObject.AddComponent<Animation>();

            if (anim.GetClip(HighlightClipName) == null && modelingRenderers != null)
            {
                AddHighlightClip();
            }

            // Blend mixes the highlight clip in with the current body animation instead of
            // stopping it, as Play would.
            anim.Blend(HighlightClipName);
        }

        private void AddHighlightClip()
        {
            Animation anim = GetComponent<Animation>() ?? gameObject.AddComponent<Animation>();

            AnimationClip clip = anim.GetClip(HighlightClipName);
            if (clip)
            {
                anim.RemoveClip(clip);
            }

            clip = new AnimationClip();
            clip.name = HighlightClipName;

            foreach (Renderer renderer in modelingRenderers)
            {
                for (int i = 0, max = renderer.sharedMaterials.Length; i < max; ++i)
                {
                    Material material = renderer.sharedMaterials[i];
                    if (!material)
                    {
                        continue;
                    }

                    if (!material.HasProperty("_ColorPower"))
                    {
                        continue;
                    }

                    string hierarchyName = GetHierarchy(this.transform, renderer.transform);

                    // _ColorPower pulses from 1 up to 2 and back twice, over 2 s.
                    AnimationCurve curve = new AnimationCurve();
                    curve.AddKey(0f, 1f);
                    curve.AddKey(0.5f, 2f);
                    curve.AddKey(1f, 1f);
                    curve.AddKey(1.5f, 2f);
                    curve.AddKey(2f, 1f);

                    clip.SetCurve(hierarchyName, typeof(Material), string.Format("[{0}]._ColorPower", i), curve);
                }
            }

            anim.AddClip(clip, HighlightClipName);
        }

        public void StopHighlight()
        {
            Animation anim = GetComponent<Animation>();

            if (!anim)
            {
                return;
            }

            // Only the highlight clip is stopped, so the body animation keeps running.
            if (anim.IsPlaying(HighlightClipName))
            {
                anim.Stop(HighlightClipName);
            }

            foreach (Renderer renderer in modelingRenderers)
            {
                for (int i = 0, max = renderer.materials.Length; i < max; ++i)
                {
                    Material material = renderer.materials[i];
                    if (!material)
                    {
                        continue;
                    }

                    if (!material.HasProperty("_ColorPower"))
                    {
                        continue;
                    }

                    // Stopping the clip does not reset the property, so each instanced material is
                    // set back to 1, the curve's rest value.
                    material.SetFloat("_ColorPower", 1f);
                }
            }
        }

        /// <summary>Set idle_battle animation speed.</summary>
        public void SetIdleSpeed(float speed)
        {
            if (!this.animation)
            {
                return;
            }

            var state = this.animation["idle_battle"];
            if (state)
            {
                // The speed is clamped to between 0.01 and 10. For example, 0 becomes 0.01 and 20
                // becomes 10, so idle never freezes completely.
                speed = Mathf.Clamp(speed, 0.01f, 10f);
                state.speed = speed;
                Debug.Log(string.Format("SetIdleSpeed({0})", speed));
            }
        }
    }
}

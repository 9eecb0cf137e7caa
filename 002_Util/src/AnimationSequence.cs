using UnityEngine;

[RequireComponent(typeof(Animation))]
public class AnimationSequence : MonoBehaviour
{
    public AnimationClip[] sequence = new AnimationClip[0];
    
    void OnEnable()
    {
        // Restarts the sequence each time the object is enabled, on top of Unity's own call to
        // Start.
        Start();
    }
    
    public void Start()
    {
        for (var i = 0; i < sequence.Length; ++i)
        {
            var anim = sequence[i];
            
            if (!anim)
                continue;

            if (i > 0)
            {
                // After the first clip, each clip is queued so it plays once the one before it
                // ends.
                animation.PlayQueued(anim.name);
            }
            else
            {
                animation.Play(anim.name);
            }
        }
    }
    
    public void Stop()
    {
        animation.Stop();
    }
}

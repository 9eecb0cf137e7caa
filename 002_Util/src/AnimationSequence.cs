using UnityEngine;

[RequireComponent(typeof(Animation))]
public class AnimationSequence : MonoBehaviour
{
    public AnimationClip[] sequence = new AnimationClip[0];
    
    private bool hasStarted;
    
    void OnEnable()
    {
        // Restarts the sequence each time the object is re-enabled; the first activation is
        // left to Unity's own call to Start.
        if (hasStarted)
            Start();
    }
    
    public void Start()
    {
        hasStarted = true;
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

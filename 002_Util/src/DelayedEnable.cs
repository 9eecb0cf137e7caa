using UnityEngine;
using System.Collections;



/// <summary>
/// 지정된 UI를 지정된 시간(초) 후에 활성화 합니다.
/// 재활성화를 할 경우 카운트 다운을 다시 시작 합니다.
/// GameObject를 활성화하는 기능은 없습니다.
/// 이 컴포넌트가 붙어있는 같은 오브젝트에 적용시키세요.
/// </summary>
public class DelayedEnable : MonoBehaviour
{
    public UnityEngine.Object target;
    public float delay = 1f;
    public bool value = true;

    public float startTime { get; private set; }

    private void OnEnable()
    {
        // Stopping by name first means re-enabling restarts the countdown instead of running a
        // second coroutine alongside the first; string-started coroutines can only be stopped this
        // way.
        StopCoroutine("DelayedEnableCoroutine");
        StartCoroutine("DelayedEnableCoroutine");
    }

    private IEnumerator DelayedEnableCoroutine()
    {
        // Recorded when the countdown starts, so elapsed time is Time.time - startTime.
        startTime = Time.time; // 현재 시간을 적어두고..

        // The target is first forced to the opposite state, so it visibly flips once the delay
        // ends.
        SetEnabled(!value); // 현재의 대상 활성 상태를 바꿔준다.
        yield return new WaitForSeconds(delay); // 지정된 시간이 지날 때까지 기다린다.
        SetEnabled(value); // 대상이 지정한 활성 상태를 취하도록 한다.
    }

    /// <summary>
    /// 지정된 게임 오브젝트에 있는 컴포넌트의 활성 상태를 지정된 상태로 바꿔줍니다.
    /// </summary>
    /// <param name="value"></param>
    private void SetEnabled(bool value)
    {
        // Order matters: Behaviour is tested first, so any Behaviour-derived type never reaches
        // the later branches. A target of none of these types is silently left unchanged.
        if(target is Behaviour)
        {
            (target as Behaviour).enabled = value;
        }
        else if (target is Cloth)
        {
            (target as Cloth).enabled = value;
        }
        else if (target is Collider)
        {
            (target as Collider).enabled = value;
        }
        else if (target is LODGroup)
        {
            (target as LODGroup).enabled = value;
        }
        else if (target is ParticleEmitter)
        {
            (target as ParticleEmitter).enabled = value;
        }
        else if (target is ParticleSystem)
        {
            (target as ParticleSystem).enableEmission = value;
        }
        else if (target is Renderer)
        {
            (target as Renderer).enabled = value;
        }
        else if (target is Animation)
        {
            (target as Animation).enabled = value;
        }
    }

    /// <summary>
    /// 해당 객체가 enabled 프로퍼티를 가지고 있는지, 가질수 있는 형식인지 확인하는 메소드
    /// </summary>
    /// <param name="obj">확인하려는 객체</param>
    /// <returns>사용 가능 여부</returns>
    public static bool HasEnabled(UnityEngine.Object obj)
    {
        // Another DelayedEnable is refused before the Behaviour test, which would otherwise accept
        // it.
        if (obj is DelayedEnable)
        {
            return false;
        }
        else if (obj is Behaviour)
        {
            return true;
        }
        else if (obj is Cloth)
        {
            return true;
        }
        else if (obj is Collider)
        {
            return true;
        }
        else if (obj is LODGroup)
        {
            return true;
        }
        else if (obj is ParticleEmitter)
        {
            return true;
        }
        else if (obj is ParticleSystem)
        {
            return true;
        }
        else if (obj is Renderer)
        {
            return true;
        }
        else if (obj is Animation)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}

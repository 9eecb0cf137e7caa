using System.Linq;

using UnityEngine;



/// <summary>
/// Animation 컴포넌트에 접근하여 임의로 애니메이션 클립을 재생
/// 접근한 오브젝트의 enabled 상태가 변경될 때 마다 다음 애니메이션 클립으로 교체
/// </summary>
[RequireComponent( typeof( Animation ) )]
public class RandomAnimation : MonoBehaviour
{
  // 선택 항목
  public string[] randomClips = new string[0];

	void OnEnable ()
	{
		// 검사
		if (randomClips == null) return;

		// 요소의 개수
		int count = randomClips.Length;

		// 임의 인덱스
		int idx = Random.Range(0, count);

		// 임의 이름
		string rndClipName = randomClips.ElementAtOrDefault(idx);
		// Names with no matching clip on the Animation are skipped rather than played.
		if (!string.IsNullOrEmpty(rndClipName) && animation.GetClip(rndClipName))
		{
			animation.Play(rndClipName);
		}
	}
}

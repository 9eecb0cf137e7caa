using UnityEngine;

/// <summary>
/// 참조 타입의 경우 null 체크용
/// 스크립트에서 각 NullCheck의 상속을 받는 클래스는
/// if(nullCheck)과 같이 null 체크가 가능함
/// </summary>
public abstract class NullCheck
{
	/// <summary>
	/// Lets a subclass instance be tested as a bool, as in if (obj).
	/// </summary>
	public static implicit operator bool(NullCheck nullCheck)
	{
		return (nullCheck != null);
	}
}

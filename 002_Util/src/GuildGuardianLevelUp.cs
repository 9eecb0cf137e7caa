/*
 * Scales a guardian level-up particle effect and its object to the guardian's grade.
 */
using UnityEngine;

public class GuildGuardianLevelUp : BaseBehaviour
{
	[SerializeField] ParticleSystem ps1 = null;

	/// <summary>
	/// Multiplies in place, so repeated calls compound; grades 1 and 2 keep the object's scale, and
	/// grades outside 1 to 5 change nothing.
	/// </summary>
	public void SetSize( int guardianGrade )
	{
		if ( guardianGrade == 1 )
		{
			this.gameObject.transform.localScale *= 1.0f;
			ps1.startSize *= 2.0f;
		}
		else if ( guardianGrade == 2 )
		{
			this.gameObject.transform.localScale *= 1.0f;
			ps1.startSize *= 1.9f;
		}
		else if ( guardianGrade == 3 || guardianGrade == 4 )
		{
			this.gameObject.transform.localScale *= 3.0f;
			ps1.startSize *= 3.0f;
		}
		else if ( guardianGrade == 5 )
		{
			this.gameObject.transform.localScale *= 3.5f;
			ps1.startSize *= 3.5f;
		}
	}
}

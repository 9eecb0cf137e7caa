/*
 * Scales the particle systems of a guardian feeding effect to the guardian's grade; grades 3 to 5
 * also enlarge the whole object.
 */
using UnityEngine;

public class GuildGuardianFood : BaseBehaviour
{
	[SerializeField] ParticleSystem ps1 = null;
	[SerializeField] ParticleSystem ps2 = null;
	[SerializeField] ParticleSystem ps3 = null;
	[SerializeField] ParticleSystem ps4 = null;
	[SerializeField] ParticleSystem ps5 = null;

	/// <summary>
	/// Values are multiplied in place, so each call compounds: at grade 5 a start size of 1 becomes
	/// 3.5, and 12.25 after a second call. Grades outside 1 to 5 change nothing, and ps3's size
	/// doubles at every grade while only its speed differs.
	/// </summary>
	public void SetSize( int guardianGrade )
	{
		if ( guardianGrade == 1 )
		{
			ps1.startSize *= 2.0f;
			ps2.startSize *= 2.0f;
			ps3.startSize *= 2.0f;
			ps3.startSpeed *= 2.0f;
			ps4.startSize *= 2.0f;
			ps5.startSize *= 2.0f;
		}
		else if ( guardianGrade == 2 )
		{
			ps1.startSize *= 2.0f;
			ps2.startSize *= 2.0f;
			ps3.startSize *= 2.0f;
			ps3.startSpeed *= 1.9f;
			ps4.startSize *= 2.0f;
			ps5.startSize *= 2.0f;
		}
		else if ( guardianGrade == 3 || guardianGrade == 4 )
		{
			ps1.startSize *= 3.0f;
			ps2.startSize *= 3.0f;
			ps3.startSize *= 2.0f;
			this.gameObject.transform.localScale *= 2.0f;
			ps3.startSpeed *= 2.6f;
			ps4.startSize *= 3.0f;
			ps5.startSize *= 3.0f;
		}
		else if ( guardianGrade == 5 )
		{
			ps1.startSize *= 3.5f;
			ps2.startSize *= 3.5f;
			ps3.startSize *= 2.0f;
			this.gameObject.transform.localScale *= 2.5f;
			ps3.startSpeed *= 2.5f;
			ps4.startSize *= 3.5f;
			ps5.startSize *= 3.5f;
		}
	}
}

/*
 * Three enums counting from 0: effect kinds Hit, Casting and Projectile; seventeen d_-prefixed
 * dummy names; and Start, Hit, End timing.
 */
namespace Battle
{
	public enum EffectType
	{
		Hit = 0,
		Casting,
		Projectile,
	}

	public enum EffectDummyType
	{
		d_head = 0,
		d_body_f,
		d_body_c,
		d_body_b,
		d_hand_r,
		d_hand_l,
		d_debuff,
		d_weapon,
		d_weapon_l,
		d_ground,
		d_ui,
		d_shadow,
		d_wing,
		d_camera,
		d_center,
		d_player,
		d_enemy,
	}

	public enum EffectTimingType
	{
		Start = 0,
		Hit,
		End,
	}
}

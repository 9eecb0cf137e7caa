// The screens' part of the start, shared by the start program (through Boot) and the tests: the parts of the
// screens' prefabs that their code implies but a blank placeholder cannot know (see ArrangeViews).
using UnityEngine;

namespace Player
{
	public static class Screens
	{
		// The prefabs' templates (Resources) given what their code implies, before anything loads them:
		// - the guild screen carries the AnimateEach that GuildUI asks its own object for, to play its pages'
		//   opening (a placeholder answers only engine components of its own).
		public static void ArrangeViews()
		{
			// (UIManager loads the screens from UIPrefab/UI/ or, in low graphics quality, UIPrefab/UI_l/.)
			foreach (string folder in new[] { "UIPrefab/UI/", "UIPrefab/UI_l/" })
			{
				GameObject guild = (GameObject)Resources.Load(folder + "GuildUI", typeof(GameObject));
				guild.AddComponent<AnimateEach>();
			}
		}
	}
}

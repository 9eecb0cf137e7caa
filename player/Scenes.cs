// The development scenes, each with one of the game's tool components as its first object, started instead of
// the game's first scene (`--scene <name>`), and the scenes Application.LoadLevel loads. Scene files are not
// here: as for the first scene (Boot.cs), only the objects the code expects to find are created, wired as a scene
// file wires them before they wake up; missing art is blank. Every scene holds the first scene's objects (the
// game's log, InfoManager and the UI with UIManager and PopupManager), which the tools use through BaseBehaviour.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
	public static class Scenes
	{
		// Creates the named scene's objects. A name that is not a tool's is one of the servers' scenes that
		// MasterSceneGUI loads: the game's first scene, asked for its first screen (the server stand-in is every
		// server here).
		public static void Create(string name)
		{
			FrameLoop.levelBuilder = Create;
			Boot.CreateFirstScene();
			switch (name)
			{
				case "MasterSceneGUI": MasterScene(); break;
				case "TestPopupa": TestPopupScene(); break;
				case "CardSimulateUI": CardSimulateScene(); break;
				case "SkillSimulator": Wake(SceneObject("Skill Simulator", typeof(SkillSimulator)), true); break;
				case "ModelViewer": Wake(SceneObject("ModelViewer", typeof(ModelViewer)), true); break;
				case "EffectTestManager": Wake(SceneObject("EffectTestManager", typeof(EffectTestManager)), true); break;
				default: Boot.OpenFirstScreen(); break;
			}
		}

		// MasterSceneGUI with a button for each server's scene, the log button, and the web view popup that the
		// log button shows, waiting in the popup panel as one of PopupManager's popups (MasterSceneStart), which
		// its close button closes through PopupManager.
		static void MasterScene()
		{
			GameObject gui = SceneObject("MasterSceneGUI", typeof(MasterSceneGUI));
			GameObject[] buttons = new GameObject[6];
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i] = Button(gui, "Server" + i);
			}
			Set(gui.GetComponent<MasterSceneGUI>(), "m_buttons", buttons);
			Set(gui.GetComponent<MasterSceneGUI>(), "m_showLogButton", Button(gui, "ShowLog"));
			Wake(gui, true);
			new GameObject("MasterSceneStart").AddComponent<MasterSceneStart>().gui = gui.GetComponent<MasterSceneGUI>();
		}

		// TestPopupa with its two buttons and two popups, hidden, each opening with its first alpha and scale
		// tweens and closing with its second.
		static void TestPopupScene()
		{
			GameObject scene = SceneObject("TestPopupa", typeof(TestPopupa));
			TestPopupa test = scene.GetComponent<TestPopupa>();
			test.smallBtn = Button(scene, "SmallBtn");
			test.bigBtn = Button(scene, "BigBtn");
			test.small = TweenedPopup(scene, "Small");
			test.big = TweenedPopup(scene, "Big");
			Wake(scene, true);
		}

		static GameObject TweenedPopup(GameObject parent, string name)
		{
			GameObject popup = new GameObject(name);
			popup.SetActive(false);
			popup.transform.parent = parent.transform;
			popup.AddComponent<UIPanel>();
			Tweens(popup, 0f, 1f, Vector3.one * 0.5f, Vector3.one);
			Tweens(popup, 1f, 0f, Vector3.one, Vector3.one * 0.5f);
			return popup;
		}

		static void Tweens(GameObject go, float alphaFrom, float alphaTo, Vector3 scaleFrom, Vector3 scaleTo)
		{
			TweenAlpha alpha = go.AddComponent<TweenAlpha>();
			alpha.from = alphaFrom;
			alpha.to = alphaTo;
			alpha.duration = 0.3f;
			alpha.enabled = false;
			TweenScale scale = go.AddComponent<TweenScale>();
			scale.from = scaleFrom;
			scale.to = scaleTo;
			scale.duration = 0.3f;
			scale.enabled = false;
		}

		// CardSimulateUI works on the player's own heroes and cards, so its scene is the game's first scene (the
		// player logs in from the Intro as in the game) with CardSimulateUI waiting in the popup panel, and a start
		// that shows it in a popup of its own for the first card slot of the player's first hero once the Main
		// screen is up.
		static void CardSimulateScene()
		{
			GameObject go = SceneObject("CardSimulateUI", typeof(CardSimulateUI));
			go.transform.parent = GameObject.Find("PopupPanel").transform;
			Wake(go, false);
			new GameObject("CardSimulateStart").AddComponent<CardSimulateStart>().ui = go.GetComponent<CardSimulateUI>();
			Boot.OpenFirstScreen();
		}

		// A scene object not yet awake, with its components, for the caller to wire as the scene file does.
		static GameObject SceneObject(string name, params Type[] components)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		// The serialized fields left empty get blank objects, as missing art gives them; then the object wakes up
		// if the scene holds it active.
		static void Wake(GameObject go, bool active)
		{
			FrameLoop.FillBlanks(go);
			go.SetActive(active);
		}

		static GameObject Button(GameObject parent, string name)
		{
			GameObject button = new GameObject(name);
			button.transform.parent = parent.transform;
			button.AddComponent<BoxCollider>();
			button.AddComponent<UIButton>();
			return button;
		}

		// A serialized field, as the scene file sets it.
		internal static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
		}
	}

	// The card simulation's caller: shows CardSimulateUI for the first card slot of the player's first hero once
	// the player is at the Main screen, in a plain popup that PopupManager shows and opens (as a popup's script has
	// it opened) and OK closes (CardSimulateUI closes the popup it is given); the cards picked with OK are logged.
	public class CardSimulateStart : MonoBehaviour
	{
		public CardSimulateUI ui;

		void Update()
		{
			if (UIManager.instance.currentState != UIManager.State.Main) return;
			enabled = false;
			Data.Character hero = DataManager.instance.myCharacterMap.Values.First();
			Info.InfoHeroCardSlot slot = InfoManager.instance.infoHeroCardSlotMap[hero.ihsn].Values.First();
			GameObject popup = PopupManager.instance.Show(PopupManager.Popup.None);
			PopupManager.instance.OpenPopup(popup.GetComponent<PopupObject>());
			ui.transform.parent = popup.transform;
			ui.gameObject.SetActive(true);
			ui.InitUI(hero.uhsn, slot, cards => Debug.Log("CardSimulateUI: picked " + string.Join(", ", cards.Select(c => c.ucsn + " (" + c.icsn + ")"))), popup);
		}
	}

	// MasterSceneGUI's web view popup, one of PopupManager's popups (whose list PopupManager makes in its Start):
	// shown through it in the scene's first frame, as the game shows its web view (PopupManager.Popup.Option_WebView),
	// and waiting hidden once open, until the log button switches it on.
	public class MasterSceneStart : MonoBehaviour
	{
		public MasterSceneGUI gui;
		GameObject m_popup;

		void Update()
		{
			if (m_popup == null)
			{
				m_popup = PopupManager.instance.Show(PopupManager.Popup.Option_WebView);
				Scenes.Set(gui, "m_webViewPopup", m_popup.GetComponent<WebViewPopup>());
			}
			else if (!PopupManager.instance.loadingPopupList.Contains(PopupManager.Popup.Option_WebView))
			{
				m_popup.SetActive(false);
				enabled = false;
			}
		}
	}
}

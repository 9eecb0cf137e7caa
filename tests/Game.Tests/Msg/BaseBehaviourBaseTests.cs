/*
 * Runs BaseBehaviourBase's helpers on bare GameObjects that each test builds and destroys in its
 * finally block. Frames are stepped by hand through FrameLoop, so timer and timeout calls are
 * counted after a known number of frames rather than waited for. The log test swaps Application's
 * log handler for the length of one call and sets it back to null, so later tests are not
 * recorded.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// BaseBehaviourBase's helpers the screens use: repeating timers (each on its own TimerBehaviour), one-shot
	// timeouts, child lookup by path and prefab copies placed under a parent.
	public class BaseBehaviourBaseTests
	{
		/// <summary>
		/// Each step is one frame of game time, so the delays below are checked as frame counts.
		/// </summary>
		static void Frames(int count)
		{
			for (int i = 0; i < count; i++) FrameLoop.Step();
		}

		[Fact]
		public void TimerRunsEachIntervalUntilStopped()
		{
			var go = new GameObject("t5 timer");
			try
			{
				var screen = go.AddComponent<BaseBehaviour>();
				int ticks = 0;

				// The action runs once at the call itself, which is why ticks is already 1; the
				// next run comes only once the 1-second interval has passed within the 31 frames.
				int timerId = screen.SetTimer(1f, true, () => ticks++);
				Assert.True(timerId > 0);
				Assert.Equal(1, ticks);
				Frames(31);
				Assert.Equal(2, ticks);

				// Stopping returns -1 and removes the TimerBehaviour, so 62 more frames add no
				// tick.
				Assert.Equal(-1, screen.StopTimer(timerId));
				Frames(62);
				Assert.Equal(2, ticks);
				Assert.Null(go.GetComponent<TimerBehaviour>());

				// No timer is started for nothing to call, nor on a hidden screen.
				Assert.Equal(-1, screen.SetTimer(1f, true, null));
				go.SetActive(false);
				// A refused timer returns -1 and its action is not run even once, unlike a started
				// one.
				Assert.Equal(-1, screen.SetTimer(1f, true, () => ticks++));
				Assert.Equal(2, ticks);
			}
			finally
			{
				Object.Destroy(go);
			}
		}

		[Fact]
		public void TimeoutsCallOnceAfterTheirDelayOrFrames()
		{
			var go = new GameObject("t5 timeout");
			try
			{
				var screen = go.AddComponent<BaseBehaviour>();
				int afterDelay = 0, afterFrames = 0;

				// The frame timeout fires on the second frame, not the first; the half-second one
				// only after 16 frames, and neither fires again later.
				screen.SetTimeout(0.5f, () => afterDelay++);
				screen.SetTimeoutFrame(2, () => afterFrames++);
				Frames(1);
				Assert.Equal(0, afterFrames);
				Frames(1);
				Assert.Equal(1, afterFrames);
				Assert.Equal(0, afterDelay);
				Frames(14);
				Assert.Equal(1, afterDelay);
				Frames(30);
				Assert.Equal(1, afterDelay);
				Assert.Equal(1, afterFrames);
			}
			finally
			{
				Object.Destroy(go);
			}
		}

		[Fact]
		public void OpenUrlOpensTheAddressGiven()
		{
			var opened = new System.Collections.Generic.List<string>();
			// Application.OpenURL leaves a log line here, so capturing log conditions shows which
			// address went out.
			Application.RegisterLogCallback((condition, stackTrace, type) => opened.Add(condition));
			try
			{
				BaseBehaviour.OpenURL("http://support.example/");
			}
			finally
			{
				Application.RegisterLogCallback(null);
			}
			Assert.Contains("Application.OpenURL: http://support.example/", opened);
		}

		[Fact]
		public void ChildrenAreFoundByPathAndPrefabCopiesSitCleanUnderTheirParent()
		{
			var root = new GameObject("t5 root");
			var prefab = new GameObject("Slot");
			try
			{
				var panel = new GameObject("panel");
				panel.transform.parent = root.transform;
				var label = new GameObject("label");
				label.transform.parent = panel.transform;
				panel.layer = 5;
				prefab.transform.localPosition = new Vector3(3, 4, 5);
				prefab.transform.localScale = new Vector3(2, 2, 2);

				// Paths are split at '/', and a missing name at any step gives null.
				Assert.Same(label, BaseBehaviourBase.FindChild(root, "panel/label"));
				Assert.Same(panel, BaseBehaviourBase.FindChild(root, "panel"));
				Assert.Null(BaseBehaviourBase.FindChild(root, "panel/none"));
				Assert.Null(BaseBehaviourBase.FindChild(root, "none/label"));

				// The copy keeps the prefab's name, takes the parent's layer (5), and has its
				// local position and scale reset to zero and one whatever the prefab held.
				GameObject copy = BaseBehaviourBase.InstantiatePrefab(panel, prefab);
				Assert.Equal("Slot", copy.name);
				Assert.Same(panel.transform, copy.transform.parent);
				Assert.Equal(5, copy.layer);
				Assert.Equal(Vector3.zero, copy.transform.localPosition);
				Assert.Equal(Vector3.one, copy.transform.localScale);
				Assert.Same(copy, BaseBehaviourBase.FindChild(root, "panel/Slot"));

				// Children are let go at once, before the end of the frame destroys them.
				BaseBehaviourBase.DestroyAllChildren(panel);
				Assert.Equal(0, panel.transform.childCount);
				Assert.Null(BaseBehaviourBase.FindChild(root, "panel/label"));
			}
			finally
			{
				Object.Destroy(root);
				Object.Destroy(prefab);
			}
		}
	}
}

using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The popup stack: popups close one at a time, and clearing the stack spares the tutorial unless asked.
	public class PopupManagerTests
	{
		[Fact]
		public void PopupsCloseOneAfterAnotherAndClearingThemSparesTheTutorialUnlessAsked()
		{
			GameFixture.FirstScene();
			PopupManager popups = PopupManager.instance;
			List<string> closed = new List<string>();
			GameObject ok = popups.Show(PopupManager.Popup.Common_CommonOk, go => closed.Add("ok"));
			GameObject tutorial = popups.Show(PopupManager.Popup.Tutorial_Tutorial, go => closed.Add("tutorial"));
			GameObject yesNo = popups.Show(PopupManager.Popup.Common_CommonYesNo, go => closed.Add("yes-no"));
			FrameLoop.Run(10);
			Assert.Equal(2, popups.popupCount);
			Assert.Equal(3, popups.popupCnt);

			// The newest goes first, each in a frame of its own; the next waits until the one before is gone.
			popups.DestroyAllPopup();
			Assert.True(popups.isClosing);
			Assert.Empty(closed);
			FrameLoop.Run(1);
			Assert.Equal(new[] { "yes-no" }, closed);
			FrameLoop.Run(10, () => !popups.isClosing);
			Assert.Equal(new[] { "yes-no", "ok" }, closed);
			Assert.False(yesNo);
			Assert.False(ok);
			Assert.True(tutorial);
			Assert.Equal(0, popups.popupCount);
			Assert.Equal(1, popups.popupCnt);

			popups.DestroyAllPopup(true);
			FrameLoop.Run(10, () => !popups.isClosing);
			Assert.Equal(new[] { "yes-no", "ok", "tutorial" }, closed);
			Assert.False(tutorial);
			Assert.Equal(0, popups.popupCnt);
		}

		// A queued close whose popup was destroyed meanwhile is passed over: the closes queued after it still run.
		[Fact]
		public void AQueuedPopupDestroyedMeanwhileDoesNotStopTheClosesAfterIt()
		{
			GameFixture.FirstScene();
			PopupManager popups = PopupManager.instance;
			List<string> closed = new List<string>();
			GameObject ok = popups.Show(PopupManager.Popup.Common_CommonOk, go => closed.Add("ok"));
			GameObject yesNo = popups.Show(PopupManager.Popup.Common_CommonYesNo, go => closed.Add("yes-no"));
			GameObject input = popups.Show(PopupManager.Popup.Common_CommonInput, go => closed.Add("input"));
			FrameLoop.Run(10);

			popups.DestroyPopup(ok);
			popups.DestroyPopup(yesNo);
			popups.DestroyPopup(input);
			Object.Destroy(yesNo);
			FrameLoop.Run(10, () => !popups.isClosing && !input);
			Assert.Equal(new[] { "ok", "input" }, closed);
			Assert.False(input);
			Assert.False(popups.isClosing);
		}
	}
}

/*
 * Answers popups through Phone and checks what MNUseExample's rate and purchase dialogs store. It
 * also checks that plain message popups fire their complete listeners and are removed.
 */
using UnityEngine;
using Xunit;

public class PopupTests : SceneTest {

	[Fact]
	public void RatePopupStoresWhetherToAskAgain() {
		string keyRate = scene.controlPlayer.keyRate;
		scene.rateAppMessage.showRatePU();
		Assert.True(Phone.Answer("Rate"));
		// Rate and No both store 1, and only Later stores 0.
		Assert.Equal(1, PlayerPrefs.GetInt(keyRate));
		scene.rateAppMessage.showRatePU();
		Phone.Answer("Later");
		Assert.Equal(0, PlayerPrefs.GetInt(keyRate));
		scene.rateAppMessage.showRatePU();
		Phone.Answer("No");
		Assert.Equal(1, PlayerPrefs.GetInt(keyRate));
	}

	[Fact]
	public void PurchaseDialogOpensOnceAndBuyingLeavesItUnpaid() {
		MNUseExample rateAppMessage = scene.rateAppMessage;
		rateAppMessage.showBuyPrem();
		rateAppMessage.showBuyPrem();
		// A second showBuyPrem while one is open adds no popup.
		Assert.Single(Phone.popups);
		Phone.Answer("Yes");
		Assert.False(rateAppMessage.showingBuyPrem);
		Assert.True(scene.controlPlayer.checkOnce);
		// Answering Yes closes the dialog but leaves isPremium at 0.
		Assert.Equal(0, AndroidPurchases.isPremium);
		rateAppMessage.showBuyPrem();
		Phone.Answer("No");
		Assert.False(rateAppMessage.showingBuyPrem);
		Assert.Empty(Phone.popups);
	}

	[Fact]
	public void AMessagePopupCompletesAndIsRemoved() {
		int completed = 0;
		MNAndroidMessage.Create("Title", "Message").addEventListener("complete", () => completed++);
		MNIOSMessage.Create("Title", "Message", "Close").addEventListener("complete", () => completed++);
		Assert.True(Phone.Answer("Ok"));
		Assert.True(Phone.Answer("Close"));
		// Each listener runs once, so the count is 2.
		Assert.Equal(2, completed);
		Assert.Null(GameObject.Find("AndroidPopUp"));
		Assert.Null(GameObject.Find("IOSPopUp"));
	}
}

/*
 * Handles the rate and premium-purchase dialogs for the game's GUI. Start looks up the
 * ControlPlayer component, whose rate key and purchase timing fields the dialog callbacks write.
 * The rate popup result is stored in PlayerPrefs, and a yes on the purchase dialog starts a
 * "premium" purchase.
 */
using UnityEngine;


public class MNUseExample: MNFeaturePreview {
	
	// Purchase dialog is open or not
	public bool showingBuyPrem = false;
	
	private ControlPlayer controlPlayerScript;
	public string apdroidAppUrl = "market://details?id=com.MelvolinGames.BarrierDodge";
	
	void Awake() {
	}

	void Start() {
		// This needs an object tagged "GUI" that carries ControlPlayer, because both callbacks
		// dereference it.
		controlPlayerScript = GameObject.FindGameObjectWithTag ("GUI").GetComponent<ControlPlayer> ();
	}
	
	public void showRatePU() {
		MobileNativeRateUs rateDialog = new MobileNativeRateUs ("Like Barrier Dodge?", "Please take a second to rate it!");
		rateDialog.SetAndroidAppUrl (apdroidAppUrl);
		
		//setting popup callback listener
		rateDialog.OnComplete += OnRatePopUpClose;
		
		rateDialog.Start ();
	}

	public void showBuyPrem() {
		// The flag stays set until a YES or NO result clears it, so repeated calls cannot stack
		// purchase dialogs.
		if (!showingBuyPrem) {
			//Create new dialog
			MobileNativeDialog dialog = new MobileNativeDialog ("Remove ads and get themes!", "Are you sure you want to purchase this?");
			dialog.OnComplete += OnDialogClose;
			
			showingBuyPrem = true;
		}
	}

	void OnGUI () {
		UpdateToStartPos();
	}
	
	private void OnPreloaderTimeOut() {
		MNP.HidePreloader ();
	}
	
	/// <summary>
	/// RATED and DECLINED both store 1 under the rate key, and REMIND stores 0.
	/// </summary>
	private void OnRatePopUpClose(MNDialogResult result) {
		//parsing result
		switch (result) {
		case MNDialogResult.RATED:
			PlayerPrefs.SetInt (controlPlayerScript.keyRate, 1);
			Application.OpenURL(apdroidAppUrl);
			break;
		case MNDialogResult.REMIND:
			PlayerPrefs.SetInt (controlPlayerScript.keyRate, 0);
			break;
		case MNDialogResult.DECLINED:
			PlayerPrefs.SetInt (controlPlayerScript.keyRate, 1);
			break;
		}
	}
	
	private void OnDialogClose(MNDialogResult result) {
		//parsing result
		switch (result) {
		case MNDialogResult.YES:
			AndroidPurchases.PurchaseItem("premium");
			// Recording the purchase start time and setting checkOnce lets ControlPlayer follow up
			// on the purchase.
			controlPlayerScript.timeSince = Time.time;
			controlPlayerScript.checkOnce = true;
			showingBuyPrem = false;
			break;
		case MNDialogResult.NO:
			showingBuyPrem = false;
			break;
		}
	}
	
}

/*
 * Shows a native Android message box through MNAndroidNative and raises "complete" when the popup
 * callback arrives. Create builds a new host GameObject for each message.
 */
using UnityEngine;

public class MNAndroidMessage : MNPopup {
	public string ok;

	public static MNAndroidMessage Create(string title, string message) {
		return MNAndroidMessage.Create (title, message, "Ok");
	}

	public static MNAndroidMessage Create(string title, string message, string ok){
		MNAndroidMessage popup = new GameObject ("AndroidPopUp").AddComponent<MNAndroidMessage>();
		popup.title = title;
		popup.message = message;
		popup.ok = ok;
		popup.init();
		return popup;
	}

	public void init() {
		MNAndroidNative.showMessage (title, message, ok);
	}

	
	public void onPopUpCallBack(string buttonIndex) {
		// Dispatching Complete Event
		dispatch("complete");
		// The host object is removed after dispatching, so the returned popup is only usable until
		// completion.
		Destroy(gameObject);
	}
}

/*
 * Shows a native iOS message box through MNIOSNative and raises "complete" when the popup callback
 * fires. Create makes a fresh host object for each message.
 */
using UnityEngine;

public class MNIOSMessage : MNPopup {
	public string ok;

	public static MNIOSMessage Create(string title, string message) {
		return MNIOSMessage.Create (title, message, "Ok");
	}

	public static MNIOSMessage Create(string title, string message, string ok){
		MNIOSMessage popup = new GameObject ("IOSPopUp").AddComponent<MNIOSMessage>();
		popup.title = title;
		popup.message = message;
		popup.ok = ok;
		popup.init();
		return popup;
	}
	
	public void init() {
		MNIOSNative.showMessage (title, message, ok);
	}
	
	
	public void onPopUpCallBack(string buttonIndex) {
		// Dispatching Complete Event
		dispatch("complete");
		// Removing the host after dispatching means each popup instance serves exactly one
		// message.
		Destroy(gameObject);
	}
}

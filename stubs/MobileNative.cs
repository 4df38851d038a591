// Stand-in for the native popups plug-in. Its native side is the phone (Phone below): a popup is
// written to the console and waits until the host answers it by one of its buttons.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum MNDialogResult { RATED, REMIND, DECLINED, YES, NO }

public static class Phone {
	public class Popup {
		public string title, message;
		public string[] buttons;
		public Action<int> answer;
	}

	public static readonly List<Popup> popups = new List<Popup>();

	public static void Show(string title, string message, Action<int> answer, params string[] buttons) {
		popups.Add(new Popup { title = title, message = message, buttons = buttons, answer = answer });
		Console.WriteLine("popup: " + title + " " + message + " [" + string.Join("] [", buttons) + "]");
	}

	// Presses the button on the newest popup that has it; false when no popup shows it.
	public static bool Answer(string button) {
		for (int i = popups.Count - 1; i >= 0; i--) {
			int index = Array.IndexOf(popups[i].buttons, button);
			if (index < 0) continue;
			Popup popup = popups[i];
			popups.RemoveAt(i);
			popup.answer(index);
			return true;
		}
		return false;
	}
}

public class MNFeaturePreview : MonoBehaviour {
	// Puts the preview buttons' layout back at its start; there are no preview buttons here.
	protected void UpdateToStartPos() {
	}
}

public class MobileNativeRateUs {
	public string title, message, appUrl;
	public event Action<MNDialogResult> OnComplete;

	public MobileNativeRateUs(string title, string message) {
		this.title = title;
		this.message = message;
	}

	public void SetAndroidAppUrl(string url) {
		appUrl = url;
	}

	public void Start() {
		MNDialogResult[] results = { MNDialogResult.RATED, MNDialogResult.REMIND, MNDialogResult.DECLINED };
		Phone.Show(title, message, button => OnComplete(results[button]), "Rate", "Later", "No");
	}
}

public class MobileNativeDialog {
	public string title, message;
	public event Action<MNDialogResult> OnComplete;

	// Shows itself when made; the listener is added before the host can answer.
	public MobileNativeDialog(string title, string message) {
		this.title = title;
		this.message = message;
		Phone.Show(title, message, button => OnComplete(button == 0 ? MNDialogResult.YES : MNDialogResult.NO), "Yes", "No");
	}
}

public static class MNP {
	public static void HidePreloader() {
		Console.WriteLine("preloader hidden");
	}
}

// The phone answers a message popup by sending onPopUpCallBack to the popup's object.
public static class MNAndroidNative {
	public static void showMessage(string title, string message, string ok) {
		Phone.Show(title, message, button => GameObject.Find("AndroidPopUp").SendMessage("onPopUpCallBack", button.ToString()), ok);
	}
}

public static class MNIOSNative {
	public static void showMessage(string title, string message, string ok) {
		Phone.Show(title, message, button => GameObject.Find("IOSPopUp").SendMessage("onPopUpCallBack", button.ToString()), ok);
	}
}

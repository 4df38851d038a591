/*
 * Title and message text used by the native popups, with event dispatching inherited.
 */
using UnityEngine;
using UnionAssets.FLE;

public class MNPopup : EventDispatcher {

	public string title;
	public string message;

}

/*
 * Relays game-state changes as static events. Callers pass a DressUpState to SendDressStateChange
 * or SendDressStateChangeChild, which raise SendDressUpState or SendDressUpStateChild for their
 * subscribed handlers.
 */
using UnityEngine;

/*
 * 用来统一管理各种游戏状态
 * 
 * 目前只有DressUpState。
 * */
public class DelegateEvent : MonoBehaviour {
	public delegate void SendGameState(DressUpState dus);
	public static event SendGameState SendDressUpState;
	public static event SendGameState SendDressUpStateChild;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public static void SendDressStateChange(DressUpState dus){
		// The null check skips raising the event when no handler has subscribed.
		if (SendDressUpState != null) {
			SendDressUpState(dus);
		}
	}

	public static void SendDressStateChangeChild(DressUpState dus){
		if (SendDressUpStateChild != null) {
			SendDressUpStateChild(dus);
		}
	}
}

// 游戏状态
public enum DressUpState {
	Init,
	Aid,
	ClothesMatter,
	ClothesPress,
	Drama,
	DressUpLibrary,
	HomePage,
	MainMenu,
	Mall,
	TaskOver,
	Photo,
	TaskSubmit,
	icontrol
}

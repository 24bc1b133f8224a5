/*
 * Start saves the local position and scale; SetToInitState writes both back, or zeroes them if
 * called before Start. Scenes puts it on mote.
 */
using UnityEngine;

/// <summary>
/// 拍照界面手势移动的对象（模特）：记住开始时的位置和大小，返回时恢复
/// </summary>
public class Fingertest : MonoBehaviour {
	Vector3 vinitPos;
	Vector3 vinitScale;

	void Start () {
		vinitPos = transform.localPosition;
		vinitScale = transform.localScale;
	}

	public void SetToInitState () {
		transform.localPosition = vinitPos;
		transform.localScale = vinitScale;
	}
}

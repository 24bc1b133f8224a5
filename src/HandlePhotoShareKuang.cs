/*
 * Rescales this object once in Start by the target's y/x scale ratio, against a reference
 * width/height of 1/1.5. The target defaults to the great-grandparent.
 */
using UnityEngine;
 
//  用来自动修正图片分享框的大小以适应任意屏幕尺寸。
public class HandlePhotoShareKuang : MonoBehaviour {
	// 是否是里边的图片
	public bool biskuang;
	// 目标
	public Transform trans;
	// Use this for initialization
	void Start () {
		if (trans==null) {
			trans=transform.parent.parent.parent;
		}
		// 标准宽高比，高除以宽为1.5
		if (biskuang==true) {
			// For the inner image, a screen narrower than 2:3 (for example 1080x1920, ratio
			// 0.5625) scales x by the ratio, and any other screen scales y. The outer frame uses
			// the opposite test.
			if(Screen.width*1.0f/Screen.height<1.0f/1.5f){
				Vector3 vt=transform.localScale;
				transform.localScale=new Vector3(vt.x*(trans.localScale.y/trans.localScale.x),vt.y,1);
			}else{
				Vector3 vt=transform.localScale;
				transform.localScale=new Vector3(vt.x,vt.y*trans.localScale.y/trans.localScale.x,1);
			}
		}else{
			if(Screen.width*1.0f/Screen.height>1.0f/1.5f){
				Vector3 vt=transform.localScale;
				transform.localScale=new Vector3(vt.x*(trans.localScale.y/trans.localScale.x),vt.y,1);
			}else{
				Vector3 vt=transform.localScale;
				transform.localScale=new Vector3(vt.x,vt.y*trans.localScale.y/trans.localScale.x,1);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Highlights the entry in sps that matches the page a SpringPanel is settling on, with pages 350
 * units apart.
 */
using UnityEngine;

public class HandleScrollDrawPosition : MonoBehaviour {
	SpringPanel sp;
	bool benter;
	float distance=-350f;
	int index;
	public UISprite[] sps;
	// Use this for initialization
	void Start () {
		handleShow();
	}

	// Update is called once per frame
	void Update () {
		if (sp==null) {
			sp=GetComponent<SpringPanel>();
		}
		// benter is set while the spring is idle, so the page is worked out once each time it
		// starts moving.
		if (sp.enabled==true) {
			if(benter){
				benter=false;
				// With target.x at -500, the first test (-250) fails and the second (-600) passes,
				// so index becomes 1. A target below -4100 matches no branch and keeps the old
				// index.
				if (sp.target.x>distance+100) {
					index=0;
				}else if (sp.target.x>distance*2+100) {
					index=1;
				}else if (sp.target.x>distance*3+100) {
					index=2;
				}else if (sp.target.x>distance*4+100) {
					index=3;
				}else if (sp.target.x>distance*5+100) {
					index=4;
				}else if (sp.target.x>distance*6+100) {
					index=5;
				}else if (sp.target.x>distance*7+100) {
					index=6;
				}else if (sp.target.x>distance*8+100) {
					index=7;
				}else if (sp.target.x>distance*9+100) {
					index=8;
				}else if (sp.target.x>distance*10+100) {
					index=9;
				}else if (sp.target.x>distance*11+100) {
					index=10;
				}else if (sp.target.x>distance*12+100) {
					index=11;
				}
				handleShow();
			}
		}else{
			benter=true;
		}
	}

	void handleShow(){
		for (int i=0; i<sps.Length; i++) {
			if (i==index) {
				sps[i].spriteName="ui_bangzhu2";
			}else{
				sps[i].spriteName="ui_bangzhu3";
			}
		}
	}
}

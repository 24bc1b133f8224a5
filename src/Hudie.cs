/*
 * Animates a UISprite by cycling through the first four names in shudieSpriteName. Enabling the
 * object or setting bcanfly restarts the cycle, and disabling stops it.
 */
using UnityEngine;

public class Hudie : MonoBehaviour {
	public string[] shudieSpriteName;
	UISprite sp;
	public float frepeateTime;
	public bool bcanfly;
	// Use this for initialization
	void Start () {
		sp=GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		if (bcanfly) {
			bcanfly=false;
			ShowHudie(true);
		}
	}

	void OnEnable(){
		ShowHudie(true);
	}

	void OnDisable(){
		ShowHudie(false);
	}

	void RepeatSetName(){
		// A sprite name outside the first four entries matches no branch, so the frame stays put.
		if (sp.spriteName==shudieSpriteName[0]) {
			sp.spriteName=shudieSpriteName[1];
		}else if (sp.spriteName==shudieSpriteName[1]) {
			sp.spriteName=shudieSpriteName[2];
		}else if (sp.spriteName==shudieSpriteName[2]) {
			sp.spriteName=shudieSpriteName[3];
		}else if (sp.spriteName==shudieSpriteName[3]) {
			sp.spriteName=shudieSpriteName[0];
		}
	}

	public void ShowHudie(bool isshow){
		if (isshow==true) {
			// OnEnable can run before Start, so sp is fetched here when it is still unset.
			if (sp==null) {
				sp=GetComponent<UISprite>();
			}
			CancelInvoke("RepeatSetName");
			sp.spriteName=shudieSpriteName[0];
			InvokeRepeating("RepeatSetName",0.1f,frepeateTime);
		}else{
			CancelInvoke("RepeatSetName");
		}
	}
}

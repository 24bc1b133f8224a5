/*
 * Key presses swap this object's UISprite to one of its atlas's first three sprites (A to index 2,
 * B to 1, C to 0) and resize it to that sprite's size.
 */
using UnityEngine;

public class GUIUIControl : MonoBehaviour
{
		UISprite us;

		void Start ()
		{
				us = this.GetComponent<UISprite> ();
		}

		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.A)) {
						SetUI (us.atlas.spriteList [2].name);
				}

				if (Input.GetKeyDown (KeyCode.B)) {
						SetUI (us.atlas.spriteList [1].name);
				}

				if (Input.GetKeyDown (KeyCode.C)) {
						SetUI (us.atlas.spriteList [0].name);
				}

		}

		private void SetUI (string name)
		{
				us.spriteName = name;
				UISpriteData usd = us.GetAtlasSprite ();
				us.SetDimensions (usd.width, usd.height);
		}
	
	void OnClick(){
	}
}

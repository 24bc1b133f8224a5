using UnityEngine;

public class cameraSize : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Prints the parent and grandparent scales and the screen size on screen every GUI pass.
	/// </summary>
	void OnGUI(){
		Vector3 vparentScale=transform.parent.transform.localScale;
		Vector3 vgrandparentScale=transform.parent.parent.localScale;
		GUI.Label(new Rect(200,200,600,600),vparentScale.x+"  "+vparentScale.y+"  "+vgrandparentScale.x+"  "+vgrandparentScale.y+"   "+Screen.width+" "+Screen.height);
	}
}

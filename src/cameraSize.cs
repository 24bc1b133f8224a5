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
		Vector3 v1=transform.parent.transform.localScale;
		Vector3 v2=transform.parent.parent.localScale;
		GUI.Label(new Rect(200,200,600,600),v1.x+"  "+v1.y+"  "+v2.x+"  "+v2.y+"   "+Screen.width+" "+Screen.height);
	}
}

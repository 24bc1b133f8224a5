using UnityEngine;

public class UICameraControl : MonoBehaviour
{
	public bool bCanPrint = false;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Logs the screen size every frame while bCanPrint is set.
		if (bCanPrint) {
			Debug.Log(Screen.width + "  " + Screen.height);}
		
	}
}

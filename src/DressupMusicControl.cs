using UnityEngine;

/// <summary>
/// Has no behaviour; it only marks an object in the scene.
/// </summary>
public class DressupMusicControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class AidUIControl : MonoBehaviour {

	[System.Serializable]
	public class UIRegionCon{
		public float x;
		public float y;
		public int width;
		public int height;
	}

	public UIRegionCon[] uirs;
	private UITexture ut;
	// Use this for initialization
	void Start () {
		ut = GetComponent<UITexture>();
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Moves and resizes this widget (the UITexture Start finds) to the region stored at index;
	/// index must be within uirs.
	/// </summary>
	public void UpdateUISprite(int index){
		ut.SetDimensions(uirs[index].width, uirs[index].height);
		transform.localPosition = new Vector3(uirs[index].x,uirs[index].y,0);
	}

}

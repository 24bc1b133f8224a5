using UnityEngine;

/// <summary>
/// Reads the UIPanel's view size into ss at Start, and every frame computes screen-to-design scale
/// ratios from fFixedWidth and fFixedHeight.
/// </summary>
public class ScrollViewAdjust : MonoBehaviour {
	public float fFixedWidth;
	public float fFixedHeight;
    UIPanel upl;
    public struct size{
        public float x ;
        public float y;
    }
    size ss;
	// Use this for initialization
	void Start () {
        upl = GetComponent<UIPanel>();
        ss.x = upl.GetViewSize().x;
        ss.y = upl.GetViewSize().y;
	}

    // Update is called once per frame
    void Update()
    {
        // For example, a 1280-pixel screen with fFixedWidth 640 gives 2; a zero fixed size gives
        // infinity.
        float fscaleX = Screen.width / fFixedWidth;
        float fscaleY = Screen.height / fFixedHeight;
    }
}

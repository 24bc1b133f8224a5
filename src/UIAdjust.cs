/*
 * Rescales this object once, at start, to fit the screen against a reference size of fFixedWidth
 * by fFixedHeight, and only when bCanHandle is set. Start saves the scale, then HandleUIAdjust
 * picks a strategy from UIAT. Background stretches each axis to the screen. Parent does the same,
 * then rescales each direct child. NormalUI and SpecificUI squash one axis by the aspect mismatch.
 */
using UnityEngine;

public class UIAdjust : MonoBehaviour {

    public enum UIAdjustType
    {
        NormalUI,
        Background,
        Parent,
        SpecificUI
    }
	
	public UIAdjustType UIAT;
    public float fFixedWidth;
	public float fFixedHeight;
	/// <summary>
	/// Every strategy multiplies this saved scale, not the current one, so repeat runs don't
	/// compound.
	/// </summary>
	private Vector3 vOriginalScale;
	public bool bCanHandle;

	// Use this for initialization
	void Start () 
	{
		vOriginalScale = this.transform.localScale;
		HandleUIAdjust();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void HandleUIAdjust()
	{
        if (bCanHandle)
        {
		    switch(UIAT)
		    {
		    case UIAdjustType.Background:
			    HandleBackground();
			    break;
		    case UIAdjustType.NormalUI:
				// Reference aspect over screen aspect: with a 1280x720 reference on 2560x1080, the
				// value is 0.75, so x shrinks to 0.75 of its original.
				float widthRadio = Screen.height*fFixedWidth/(fFixedHeight*Screen.width);
				if(widthRadio <1)
				{
					this.transform.localScale =  new Vector3(vOriginalScale.x*widthRadio,vOriginalScale.y,1);
                }
				else
				{
					this.transform.localScale =  new Vector3(vOriginalScale.x,vOriginalScale.y/widthRadio,1);
				}
				break;
		    case UIAdjustType.SpecificUI:
			    //当是属于中间部分的UI时，采取的策略就是窄屏的时候缩小，宽屏的时候再放大
                float ratioWidth = 1;
			    float ratio = fFixedWidth*Screen.height/(fFixedHeight*Screen.width);
			    // Halves the deviation from 1, so 0.75 becomes 0.875.
			    ratio = ratioWidth - (ratioWidth-ratio)*0.5f;
			    if(ratio<ratioWidth)
			    {
				    this.transform.localScale = new Vector3(vOriginalScale.x,vOriginalScale.y/ratio,1);
			    }
			    else
			    {
					float x = vOriginalScale.x * ratio;
					float y = vOriginalScale.y;
				
					x = Mathf.Round(x * 100f) / 100f;
					y = Mathf.Round(y * 100f) / 100f;
					
					this.transform.localScale = new Vector3(x, y, 1);
			    }
			    break;
		    case UIAdjustType.Parent:
			    HandleBackground();
			    HandleChildUI();
			    break;
		    }
        }
	}

	void HandleBackground()
	{
		float widthRatio = Screen.width / fFixedWidth;
		float heightRatio = Screen.height / fFixedHeight;
		
		float x = vOriginalScale.x * widthRatio;
		float y = vOriginalScale.y * heightRatio;
		
		x = Mathf.Round(x * 100f) / 100f;
		y = Mathf.Round(y * 100f) / 100f;
		
		this.transform.localScale = new Vector3(x, y, 1);
	}

	void HandleNormalUI(Transform trans, float parentWidthRadio, float ParentHeightRadio)
	{
		float widthRatio = Screen.width / fFixedWidth;
		float heightRatio = Screen.height / fFixedHeight;
		
		// Takes the smaller ratio so the child fits both axes uniformly.
		if(widthRatio>heightRatio)
		{
			widthRatio = heightRatio;
		}
		
		trans.localScale =  new Vector3(trans.localScale.x*widthRatio*parentWidthRadio,trans.localScale.y*widthRatio*ParentHeightRadio,1);
	}

	void HandleChildUI()
	{
		// These reciprocals cancel the stretch HandleBackground just applied to this parent.
		float widthRatio = 1.0f/this.transform.localScale.x;
		float heightRatio = 1.0f/this.transform.localScale.y;
	
		foreach (Transform t in this.transform)
		{
			HandleNormalUI(t,widthRatio, heightRatio);
		}
	}
}

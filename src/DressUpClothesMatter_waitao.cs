/*
 * Handles clicks on a grid item for the "waitao" target layer. If the shared target already shows
 * "cloth/waitao" plus this item's suffix, the click toggles it, and DressUpShowLevel is notified
 * when the item reappears. Otherwise the texture is loaded, sized, positioned and shown.
 * Afterwards the worn state goes to DressUpTask and DressGameControl hides its task content.
 */
using UnityEngine;

public class DressUpClothesMatter_waitao : MonoBehaviour 
{
	public GameObject usp;
	public int width;
	public int height;
	public float posX;
	public float posY;
	public int ilevel;
	private string sspriteName;
	public int iexistCondition = -1;
	
	private DressUpTask dut;
	private UISprite childUSp;
	private DressUpShowLevel dusl;

	void Start () 
	{
		// For "Button_fx7" this keeps "7", giving texture "waitao7"; names under nine characters
		// throw.
		sspriteName = this.name.Substring(9,this.name.Length-9);
		SetBoxCollideResize();
		dut = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
		childUSp = transform.GetComponentInChildren<UISprite>();
		dusl = FindObjectOfType(typeof(DressUpShowLevel)) as DressUpShowLevel;
		ResizeTexture();
	}
	
	void OnClick()
	{
		if(usp.GetComponent<UITexture>().mainTexture.name == ("waitao"+ sspriteName))
		{
			// This is still the state before the flip below: inactive means the item is about to
			// appear, so its condition is shown.
			if(!usp.activeSelf)
			{
				dusl.ShowExistCondition(iexistCondition);				
			}
			usp.SetActive(!usp.activeSelf);
		}
		else
		{
			// The previous item's task entry is cleared even if the load below fails.
			dut.UpdateTaskState(usp.GetComponent<UITexture>().mainTexture.name,false);
			Texture2D t2d = Resources.Load("cloth/" + "waitao"+ sspriteName,typeof(Texture2D)) as Texture2D;
			if(t2d ==  null)
				return;
			dusl.ShowExistCondition(iexistCondition);
			usp.GetComponent<UITexture>().mainTexture = t2d;
			usp.GetComponent<UITexture>().depth = ilevel;
			// The stored native size drives SetDimensions now and on later toggles.
			width = t2d.width;
			height = t2d.height;
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
			usp.gameObject.SetActive(true);
			// This class passes 4 as its own first argument.
			dusl.SetExistCondition(4,iexistCondition);
		}
		usp.GetComponent<UITexture>().SetDimensions(width,height);
		usp.transform.localPosition = new Vector3(posX,-posY,0);
		// The state is read after any toggle or load, so it reports what is now visible.
		dut.UpdateTaskState(childUSp.spriteName,usp.gameObject.activeSelf);
		DressGameControl dgc = FindObjectOfType(typeof(DressGameControl)) as DressGameControl;
		dgc.SetTaskContentDisActive();	
	}
	
	
	void SetBoxCollideResize()
	{
		BoxCollider boxcollide =this.GetComponent<BoxCollider>();
		UIGrid ug = this.transform.parent.GetComponent<UIGrid>();
		// Covers the whole cell so a click anywhere in it reaches this item.
		boxcollide.size = new Vector2(ug.cellWidth,ug.cellHeight);
	}
	
	void ResizeTexture()
	{
		UIGrid ug = this.transform.parent.GetComponent<UIGrid>();
		float fgridwh = ug.cellWidth/ ug.cellHeight;
	
		UISprite sp = this.transform.GetChild(0).GetComponent<UISprite>();
		Vector4 vect = sp.drawingDimensions;
		float ftexturewh =  vect.z/vect.w;
		float scale = 1;
		// A wider cell is height-bound, otherwise width-bound. Example: a 120x60 cell (2) and a
		// rect with z 30, w 30 (1) give scale 60/30 = 2, so half of that makes local scale 1.
		if( fgridwh > ftexturewh)
		{
			scale = ug.cellHeight/vect.w;
			
		}
		else
		{
			scale = ug.cellWidth/vect.z;
		}
		
		int iItemwidth = Mathf.RoundToInt(sp.width*scale*0.5f);
		int iItemheight =Mathf.RoundToInt(sp.height *scale*0.5f);
			
		sp.transform.localScale = Vector3.one*scale*0.5f;
	}
}

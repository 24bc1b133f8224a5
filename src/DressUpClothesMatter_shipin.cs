/*
 * Handles clicks on a grid item for the "shipin" target layer. If the shared target already shows
 * "cloth/shipin" plus this item's suffix, the click only toggles the target. Otherwise the texture
 * is loaded, sized, positioned and shown. Either way, DressUpTask receives the item's worn state
 * and DressGameControl hides its task content. A toggle sends nothing to DressUpShowLevel.
 */
using UnityEngine;

public class DressUpClothesMatter_shipin : MonoBehaviour 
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
		// The suffix follows the nine-character prefix: "Button_fx5" gives "5" and texture
		// "shipin5".
		sspriteName = this.name.Substring(9,this.name.Length-9);
		SetBoxCollideResize();
		dut = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
		childUSp = transform.GetComponentInChildren<UISprite>();
		dusl = FindObjectOfType(typeof(DressUpShowLevel)) as DressUpShowLevel;
		ResizeTexture();
	}
	
	void OnClick()
	{
		// A matching name means the item is already worn, so only its visibility flips.
		if(usp.GetComponent<UITexture>().mainTexture.name == ("shipin"+ sspriteName))
		{
			usp.SetActive(!usp.activeSelf);
		}
		else
		{
			// Clears the task entry of whatever was worn before, even when the load then fails and
			// returns.
			dut.UpdateTaskState(usp.GetComponent<UITexture>().mainTexture.name,false);
			Texture2D t2d = Resources.Load("cloth/" + "shipin"+ sspriteName,typeof(Texture2D)) as Texture2D;
			if(t2d ==  null)
				return;
			dusl.ShowExistCondition(iexistCondition);
			usp.GetComponent<UITexture>().mainTexture = t2d;
			usp.GetComponent<UITexture>().depth = ilevel;
			// Stores the native texture size, which SetDimensions also reuses on later toggles.
			width = t2d.width;
			height = t2d.height;
			Resources.UnloadUnusedAssets();
			// The old texture is no longer referenced after the swap, so unloading here can
			// release it.
			System.GC.Collect();
			usp.gameObject.SetActive(true);
			// This class passes 3; the other clothes classes pass 2 and 4 to 7.
			dusl.SetExistCondition(3,iexistCondition);
		}
		usp.GetComponent<UITexture>().SetDimensions(width,height);
		// A positive posY moves the target down, since it is negated.
		usp.transform.localPosition = new Vector3(posX,-posY,0);
		dut.UpdateTaskState(childUSp.spriteName,usp.gameObject.activeSelf);
		DressGameControl dgc = FindObjectOfType(typeof(DressGameControl)) as DressGameControl;
		dgc.SetTaskContentDisActive();
	}
	
	
	void SetBoxCollideResize()
	{
		BoxCollider boxcollide =this.GetComponent<BoxCollider>();
		UIGrid ug = this.transform.parent.GetComponent<UIGrid>();
		// The collider fills the whole grid cell, independent of the icon's size.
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
		// A proportionally wider cell fits the icon's height, a narrower one its width. Example: a
		// 80x100 cell (0.8) and a rect with z 40, w 40 (1) give scale 80/40 = 2, so the local
		// scale becomes 1.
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

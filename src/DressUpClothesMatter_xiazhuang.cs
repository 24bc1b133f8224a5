/*
 * Handles clicks on a grid item for the "xiazhuang" target layer. It loads "cloth/xiazhuang" plus
 * the item's suffix into the shared target or toggles it. On each change it hides or re-shows the
 * "Sprite_xiayi1" sibling, so that layer stays under the worn item only while the item is off.
 * Afterwards DressUpTask gets the worn state and DressGameControl hides its task content.
 */
using UnityEngine;

public class DressUpClothesMatter_xiazhuang : MonoBehaviour 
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
	private UISprite uitShangyi;
	
	void Start () 
	{
		// "Button_fx3" keeps "3", giving texture "xiazhuang3"; names under nine characters throw.
		sspriteName = this.name.Substring(9,this.name.Length-9);
		SetBoxCollideResize();
		dut = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
		childUSp = transform.GetComponentInChildren<UISprite>();
		dusl = FindObjectOfType(typeof(DressUpShowLevel)) as DressUpShowLevel;
		ResizeTexture();
	}
	
	
	/// <summary>
	/// The lower underwear layer is never re-shown while "Sprite_xiayi" shows shangyi34 through
	/// shangyi37; uitShangyi is found once and checked on every show.
	/// </summary>
	void SetNeiYiXia1Visible(bool isVisible)
	{	
		// Hiding is applied unchecked; only a show request consults the sprite name.
		if(isVisible)
		{
			if(uitShangyi == null)
				uitShangyi = usp.transform.parent.FindChild("Sprite_xiayi").GetComponent<UISprite>();
			string sshangyiliebie = uitShangyi.spriteName;
			if(sshangyiliebie == "shangyi37" 
				|| sshangyiliebie == "shangyi36" || sshangyiliebie == "shangyi35" || sshangyiliebie == "shangyi34" )
				return;
		}
					
		usp.transform.parent.FindChild("Sprite_xiayi1").gameObject.SetActive(isVisible);
	}
	
	void OnClick()
	{
		if(usp.GetComponent<UITexture>().mainTexture.name == ("xiazhuang"+ sspriteName))
		{
			// This is the state before the flip below. Inactive means the item is about to appear,
			// so the lower inner layer is hidden beneath it. Active means it is about to vanish,
			// so the layer is asked to come back.
			if(!usp.activeSelf)
			{
				dusl.ShowExistCondition(iexistCondition);
				SetNeiYiXia1Visible(false);
			}
			else
			{
				SetNeiYiXia1Visible(true);
			}
			usp.SetActive(!usp.activeSelf);
			
		}
		else
		{
			// The previously worn texture's task entry is cleared even if the load below fails.
			dut.UpdateTaskState(usp.GetComponent<UITexture>().mainTexture.name,false);
			Texture2D t2d = Resources.Load("cloth/" + "xiazhuang"+ sspriteName,typeof(Texture2D)) as Texture2D;
			if(t2d ==  null)
				return;
			dusl.ShowExistCondition(iexistCondition);
			// A newly loaded item always hides the lower inner layer.
			SetNeiYiXia1Visible(false);
			usp.GetComponent<UITexture>().mainTexture = t2d;
			usp.GetComponent<UITexture>().depth = ilevel;
			width = t2d.width;
			// The native size is kept for SetDimensions, now and on later toggles.
			height = t2d.height;
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
			usp.gameObject.SetActive(true);
			// This class passes 6 as its own first argument.
			dusl.SetExistCondition(6,iexistCondition);
		}
		usp.GetComponent<UITexture>().SetDimensions(width,height);
		usp.transform.localPosition = new Vector3(posX,-posY,0);
		dut.UpdateTaskState(childUSp.spriteName,usp.gameObject.activeSelf);
		DressGameControl dgc = FindObjectOfType(typeof(DressGameControl)) as DressGameControl;
		dgc.SetTaskContentDisActive();	
	}
	
	
	void SetBoxCollideResize()
	{
		BoxCollider boxcollide =this.GetComponent<BoxCollider>();
		UIGrid ug = this.transform.parent.GetComponent<UIGrid>();
		// The collider covers the whole cell, not just the icon.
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
		// Example: a 100x100 cell (1) and a rect with z 50, w 25 (2) take the width branch, so
		// scale = 100/50 = 2 and the local scale becomes 1.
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

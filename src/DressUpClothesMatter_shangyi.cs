/*
 * Handles clicks on one grid item for the "shangyi" target layer. The item's texture is
 * "cloth/shangyi" plus the name suffix after nine characters. If the shared target already shows
 * that texture, the click toggles the target. Otherwise the texture is loaded into the target.
 * Around either change, fixed button-name groups decide which inner-layer siblings of the target
 * show. The worn state then goes to DressUpTask and DressUpShowLevel. Start fills the lookups and
 * fits icon and collider to the parent UIGrid cell. Tutorial mode in DressUpXinshou and the
 * DressupGlobalHuchi flag can block clicks.
 */
using UnityEngine;

public class DressUpClothesMatter_shangyi : MonoBehaviour 
{
	/// <summary>
	/// Shared target object whose UITexture shows the worn item; its parent must hold the named
	/// inner-layer children looked up below.
	/// </summary>
	public GameObject usp;
	public int width;
	public int height;
	public float posX;
	public float posY;
	public int ilevel;
	private string sspriteName;
	/// <summary>
	/// Handed unchanged to DressUpShowLevel when the item is shown or loaded; -1 unless set in the
	/// inspector.
	/// </summary>
	public int iexistCondition = -1;
	
	private DressUpTask dut;
	private UISprite childUSp;
	private DressUpShowLevel dusl;
	private DressUpXinshou duxs;
	void Start () 
	{
		duxs = FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;
		// For "Button_fx22" this keeps "22", because "Button_fx" is nine characters, which gives
		// texture "shangyi22". A name shorter than nine characters throws.
		sspriteName = this.name.Substring(9,this.name.Length-9);
		// Both sizing steps need a UIGrid on the parent and a UISprite on child 0.
		SetBoxCollideResize();
		dut = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
		childUSp = transform.GetComponentInChildren<UISprite>();
		dusl = FindObjectOfType(typeof(DressUpShowLevel)) as DressUpShowLevel;
		ResizeTexture();
	}
	
	/// <summary>
	/// Shows or hides the upper and lower inner layers together.
	/// </summary>
	void SetNeiYiVisible(bool isVisible)
	{		
		usp.transform.parent.FindChild("Sprite_shangyi").gameObject.SetActive(isVisible);
		usp.transform.parent.FindChild("Sprite_xiayi").gameObject.SetActive(isVisible);
	}
	
	/// <summary>
	/// Sets only the upper inner layer; the lower one is forced visible in every case.
	/// </summary>
	void SetNeiYiShangVisible(bool isVisible)
	{		
		usp.transform.parent.FindChild("Sprite_shangyi").gameObject.SetActive(isVisible);
		usp.transform.parent.FindChild("Sprite_xiayi").gameObject.SetActive(true);
	}
	
	void SetNeiYiShang1Visible(bool isVisible)
	{		
		usp.transform.parent.FindChild("Sprite_shangyi1").gameObject.SetActive(isVisible);
	}
	
	void SetNeiYiXia1Visible(bool isVisible)
	{		
		// While the "Texture_xiazhuang" sibling is active, this layer is left as it is.
		if(usp.transform.parent.FindChild("Texture_xiazhuang").gameObject.activeSelf)
			return;
		usp.transform.parent.FindChild("Sprite_xiayi1").gameObject.SetActive(isVisible);
	}
	
	
	/// <summary>
	/// Returns true to swallow the click. While the tutorial tip is up, only "Button_fx22" at step
	/// 5 passes, and it moves the tip to 6. With no tutorial object or no tip, clicks proceed.
	/// </summary>
	bool HandleXinShoujiaoxue(string buttonname)
	{
		if(duxs !=  null && duxs.bxinShouJiaoXueTip)
		{
			if(buttonname == "Button_fx22" && duxs.icurrentIndex == 5)
			{
				duxs.ShowXinShouTip(6);
			}
			else
				return true;
		}
		return false;
	}
	
	void OnClick()
	{
		if(DressupGlobalHuchi.GetDressupGlobalHuchi())
		{
			return;
		}
		if(duxs.bxinShouJiaoXueTip && this.name == "Button_fx22")
		{
			duxs.ShowXinshouYincangindex(5,true);
		}
		if(HandleXinShoujiaoxue(this.name))
			return;
		
		// The five-button group later hides both inner layers and the three-button group only the
		// upper one, so both groups start from visible here. Example: loading a new item through
		// Button_fx19 shows both layers here, then the load branch hides the upper one and keeps
		// the lower.
		if(this.name == "Button_fx34" || this.name == "Button_fx35" || this.name == "Button_fx22"
			 ||  this.name == "Button_fx36" ||   this.name == "Button_fx37")
		{
			SetNeiYiVisible(true);
			SetNeiYiXia1Visible(true);
		}
		else if(this.name == "Button_fx19" || this.name == "Button_fx13" || this.name == "Button_fx10")
		{
			SetNeiYiShangVisible(true);
			SetNeiYiXia1Visible(true);
		}
		
		// A matching texture name means this item is already on the target, so the click toggles
		// it instead of reloading.
		if(usp.GetComponent<UITexture>().mainTexture.name == ("shangyi"+ sspriteName))
		{
			// This is still the state before the flip at the end of the branch: true means the
			// item is about to be hidden, so the inner layers come back.
			if(usp.activeSelf)
			{
				if(this.name == "Button_fx34" || this.name == "Button_fx35" || this.name == "Button_fx22" 
					 ||  this.name == "Button_fx36" ||   this.name == "Button_fx37")
				{
					SetNeiYiVisible(true);
				}
				else if(this.name == "Button_fx19" || this.name == "Button_fx13" || this.name == "Button_fx10")
				{
					SetNeiYiShangVisible(true);
				}
				
				
				SetNeiYiShang1Visible(true);
				SetNeiYiXia1Visible(true);
			}
			else
			{
				if(this.name == "Button_fx34" || this.name == "Button_fx35" || this.name == "Button_fx22"
					|| this.name == "Button_fx36" ||   this.name == "Button_fx37")
				{
					SetNeiYiVisible(false);
					SetNeiYiXia1Visible(false);
				}
				else if(this.name == "Button_fx19" || this.name == "Button_fx13" || this.name == "Button_fx10")
				{
					SetNeiYiShangVisible(false);
					SetNeiYiXia1Visible(true);
				}
				else
				{
					SetNeiYiXia1Visible(true);
				}
				dusl.ShowExistCondition(iexistCondition);
				SetNeiYiShang1Visible(false);
			}
			// Flipped only after the layers are arranged, because the checks above read the old
			// state.
			usp.SetActive(!usp.activeSelf);
		}
		else
		{
			// Clears the task entry of the previously worn texture before loading. It stays
			// cleared even if the load below fails and returns.
			dut.UpdateTaskState(usp.GetComponent<UITexture>().mainTexture.name,false);
			Texture2D t2d = Resources.Load("cloth/" + "shangyi"+ sspriteName,typeof(Texture2D)) as Texture2D;
			if(t2d ==  null)
				return;
			dusl.ShowExistCondition(iexistCondition);
			SetNeiYiShang1Visible(false);
			usp.GetComponent<UITexture>().mainTexture = t2d;
			usp.GetComponent<UITexture>().depth = ilevel;
			// Stores the texture's native size so SetDimensions below uses it. Later toggles reuse
			// these stored values.
			width = t2d.width;
			height = t2d.height;
			// Runs after the swap, so the previous texture is no longer referenced by the target
			// when unused assets are released.
			Resources.UnloadUnusedAssets();
			System.GC.Collect();


			if(this.name == "Button_fx34" || this.name == "Button_fx35" || this.name == "Button_fx22" 
				||  this.name == "Button_fx36" ||   this.name == "Button_fx37")
			{
				SetNeiYiVisible(false);
				SetNeiYiXia1Visible(false);
			}
			else if(this.name == "Button_fx19" || this.name == "Button_fx13" || this.name == "Button_fx10")
			{
				SetNeiYiShangVisible(false);
				SetNeiYiXia1Visible(true);
			}
			else
			{
				SetNeiYiVisible(true);
				SetNeiYiXia1Visible(true);
			}
			
			usp.gameObject.SetActive(true);
			// Each clothes class passes its own first argument here; this one passes 2.
			dusl.SetExistCondition(2,iexistCondition);
		}
		usp.GetComponent<UITexture>().SetDimensions(width,height);
		// posY is negated, so a positive value moves the target down in local space.
		usp.transform.localPosition = new Vector3(posX,-posY,0);
		
		
		// Reports the icon sprite's name with the target's new active state. "shangyi22" is used
		// when no child sprite was found in Start.
		if(childUSp !=  null)
			dut.UpdateTaskState(childUSp.spriteName,usp.gameObject.activeSelf);
		else
		{
			dut.UpdateTaskState("shangyi22",usp.gameObject.activeSelf);
		}
		
		
		DressGameControl dgc = FindObjectOfType(typeof(DressGameControl)) as DressGameControl;
		dgc.SetTaskContentDisActive();
		// The global click flag is released here only while the tutorial tip is up.
		if(duxs.bxinShouJiaoXueTip)
		       DressupGlobalHuchi.SetDressupGlobalHuchiDisactive();
	}
	
	
	void SetBoxCollideResize()
	{
		BoxCollider boxcollide =this.GetComponent<BoxCollider>();
		UIGrid ug = this.transform.parent.GetComponent<UIGrid>();
		// The hit area covers the whole grid cell whatever the icon's size. The Vector2 converts
		// to a collider size with zero depth.
		boxcollide.size = new Vector2(ug.cellWidth,ug.cellHeight);
	}
	
	void ResizeTexture()
	{
		UIGrid ug = this.transform.parent.GetComponent<UIGrid>();
		float fgridwh = ug.cellWidth/ ug.cellHeight;
	
		UISprite sp = this.transform.GetChild(0).GetComponent<UISprite>();
		Vector4 vect = sp.drawingDimensions;
		// The right and top edges (z, w) of the drawing rectangle serve as the icon's
		// width-to-height proportion.
		float ftexturewh =  vect.z/vect.w;
		float scale = 1;
		// A cell that is proportionally wider than the icon fits its height; otherwise it fits its
		// width. Example: a 100x80 cell gives 1.25 and a rect with z 50, w 20 gives 2.5, so scale
		// = 100/50 = 2 and the local scale becomes 1.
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
		// For this one button, 0.4 overrides the half scale set just above.
		if(this.name == "Button_fx10")
		{
			sp.transform.localScale = Vector3.one*scale*0.4f;
		}
	}
}

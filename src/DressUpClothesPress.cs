/*
 * Handles a click on a clothes-category button. A tutorial gate and the DressupGlobalHuchi flag
 * can stop the click first. When the button's name equals sbtnName, the game switches to the
 * ClothesMatter state, DressUpChange shows that category's items, and the two menus swap their XG
 * display. Every click that passes the gates then hides the task content and clears the global
 * flag.
 */
using UnityEngine;

public class DressUpClothesPress : MonoBehaviour 
{
	public GameObject goTargetParent;
	public string sbtnName;
	private int index;
	
	DressUpXinshou duxs;
	void Start () 
	{
		// The last character is the category number: "Button4" gives 4, which is passed on as 3.
		// Only one digit is read, and a non-digit throws in Start.
		index = int.Parse(sbtnName.Substring(sbtnName.Length-1,1));
		duxs = FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;
	}
	/// <summary>
	/// During the tutorial only "Button4" at step 4 passes; the empty branch falls through to
	/// false.
	/// </summary>
	bool HandleXinShouJiaoxue(string buttonname)
	{
		if(duxs != null && duxs.bxinShouJiaoXueTip)
		{
			if(buttonname == "Button4" && duxs.icurrentIndex == 4)
			{
				
			}
			else
				return true;
		}
		return false;
	}
	void OnClick()
	{
		if(HandleXinShouJiaoxue(this.name))
			return;
		if(DressupGlobalHuchi.GetDressupGlobalHuchi())
		{
			return;
		}
	if(sbtnName == this.name)
		{	
			DressGameControl.SetDressGameState(DressUpState.ClothesMatter);
		
			if(goTargetParent !=  null)
			{
				
				goTargetParent.GetComponent<DressUpChange>().SetMattersVisible(index-1);
			}
			// Needs a DressUpClothesPressMove on the grandparent, while the other menu is found
			// anywhere in the scene.
			DressUpClothesPressMove dcpm = this.transform.parent.parent.GetComponent<DressUpClothesPressMove>();
			dcpm.HideXG();
			DressUpClothesMatterMove dcmm = FindObjectOfType(typeof(DressUpClothesMatterMove)) as DressUpClothesMatterMove;
			dcmm.ShowXG();
		}
		
		// Shows hint index 5 and hides tip 4; DressUpClothesMatter_shangyi's gate then waits for
		// step 5.
		if(duxs.bxinShouJiaoXueTip && this.name == "Button4")
		{
			duxs.ShowXinshouYincangindex(5,true);
			duxs.HideXinshouTip(4);
		}
		DressGameControl dgc = FindObjectOfType(typeof(DressGameControl)) as DressGameControl;
		dgc.SetTaskContentDisActive();
		// Cleared on every passing click, whereas DressUpClothesMatter_shangyi clears it only
		// during the tutorial.
		DressupGlobalHuchi.SetDressupGlobalHuchiDisactive();
	}
	
	
	void SetBoxCollideResize()
	{
		BoxCollider boxcollide =this.GetComponent<BoxCollider>();
		UISprite usp = this.transform.GetChild(0).GetComponent<UISprite>();
		Vector4 vect = usp.drawingDimensions;
		// Sizes the collider to the drawing rect's extents, right minus left and top minus bottom.
		boxcollide.size = new Vector2(vect.z-vect.x,vect.w-vect.y);
	}
	
	
}

/*
 * Dispatches clicks on drama-screen buttons by the GameObject's name. Each click first goes
 * through handleXinShouJiaoXue, then its branch drives the shared DressUpTask, DressUpMote and
 * DressUpXinshou objects and may send a DelegateEvent state change. Hot buttons copy their task
 * names onto the DressUpDrama on dut.goTaskJieShou, so a later Button_jieshou click accepts the
 * last task shown.
 */
using UnityEngine;

public class DressUpDrama : MonoBehaviour {

	public GameObject goRelation;
	public GameObject goBanshenxiang;

	public string stableMessage;

	public UILabel ul;

	public string sJuqingName;			
	public string sTaskName;


	public bool bIsTaskOver;

	public GameObject gotaskover;


	private UISprite us;

	private DressUpXinshou duxs;

	// Use this for initialization
	void Start () {
	
		us = gameObject.GetComponentInChildren<UISprite>();

		duxs = FindObjectOfType( typeof(DressUpXinshou) ) as DressUpXinshou;
		
	}

	/// <summary>
	/// Returns true to stop the click. With no DressUpXinshou, or with bxinShouJiaoXueTip clear,
	/// every click passes. With the flag set, only three clicks pass, each after its tip is shown:
	/// Button_hot11 at step 1, Button_jieshou at step 2 and Button_back at step 11. Any other click
	/// is swallowed.
	/// </summary>
	bool handleXinShouJiaoXue(string buttonname)
	{
		if(null != duxs && duxs.bxinShouJiaoXueTip)
		{
			if(buttonname == "Button_hot11" && duxs.icurrentIndex == 1)
			{
				duxs.ShowXinShouTip(1);

				return false;

			}
			if(buttonname == "Button_jieshou" && duxs.icurrentIndex == 2)
			{
				duxs.ShowXinShouTip(3);
				return false;
			}

			if(buttonname == "Button_back" && duxs.icurrentIndex == 11)
			{
				duxs.ShowXinShouTip(12);
				return false;
			}

			return true;
		}

		return false;

	}


	void OnClick()
	{	
		if(handleXinShouJiaoXue(name))
		{
			return;
		}

		if("Button_back" == name)
		{
			DressUpTask dut = FindObjectOfType( typeof(DressUpTask) ) as DressUpTask;
			DressUpXinshou duxs = FindObjectOfType( typeof(DressUpXinshou) ) as DressUpXinshou;
		
			// With a task selected and its overlay visible, the first back press only closes the
			// selection. It then returns if a DressUpXinshou exists with bxinShouJiaoXueTip clear,
			// so a second press is needed to leave for HomePage.
			if(dut.GetTaskSelect() && dut.GetJuqingMengBanVisible())
			{
				
				dut.SetTaskSelect(false);
				dut.StopJuqingPangbai();
				dut.ShowJuqingMengBan(false);
				dut.ShowMenAndWomen(false);
				goRelation.SetActive(false);

				if(null != duxs && !duxs.bxinShouJiaoXueTip)
				{
					return;
				}
			}
			dut.SetTaskSceneBackground("bj_woshi");
			dut.StopJuqingPangbai();
			dut.ShowJuqingMengBan(false);
			
			DressUpMote dum = FindObjectOfType( typeof(DressUpMote) ) as DressUpMote;
			dum.ResetCloth();

			DelegateEvent.SendDressStateChange(DressUpState.HomePage);


		}
		else if("Button_tip" == name)
		{
			DressUpTask dut = FindObjectOfType( typeof(DressUpTask) ) as DressUpTask;
			goRelation.SetActive(!goRelation.activeSelf);

			UILabel ulRelation = goRelation.transform.FindChild("Label").GetComponent<UILabel>();

			ulRelation.text = dut.GetTaskSeriesMessage(sJuqingName);


		}

		else if("Button_jieshou" == name)
		{
			if(duxs.bxinShouJiaoXueTip)
			{
				duxs.ShowXinshouYincangindex(4,true);
			}

			DressUpTask dut = FindObjectOfType( typeof(DressUpTask) ) as DressUpTask;

			dut.SetCurrentTask(sJuqingName,sTaskName);
			dut.ShowJuqingMengBan(false);
			DressUpMote dum = FindObjectOfType( typeof(DressUpMote) ) as DressUpMote;
			dum.ResetCloth();

			DelegateEvent.SendDressStateChange(DressUpState.ClothesPress);
			
		}
		else if("Button_hot11" == name)
		{
			// The three hot branches are the same, except that Button_hot11 also hides the
			// DressUpXinshou overlay and calls ShowXinshouYincangindex(1, true).
			goRelation.SetActive(true);
			goBanshenxiang.SetActive(true);
			SetJuqing();
			DressUpTask dut = FindObjectOfType( typeof(DressUpTask) ) as DressUpTask;
			dut.SetTaskButton(gameObject);
			dut.SetJuqingDaibaiText(ul.gameObject,sJuqingName,sTaskName);
			dut.ShowJuqingMengBan(true);
			dut.SetTaskSelect(true);

			DressUpXinshou duxs = FindObjectOfType( typeof(DressUpXinshou) ) as DressUpXinshou;
			duxs.ShowXinShouTip(-1);
			duxs.ShowMengBan(false);

			duxs.ShowXinshouYincangindex(1,true);

			// gotaskover is shown only when UpdateTaskButton has already switched the sprite to
			// ui_juqing9.
			if(!duxs.bxinShouJiaoXueTip)
			{
				if(us.spriteName == "ui_juqing9")
				{
					gotaskover.SetActive(true);			
				}
				else
				{
					gotaskover.SetActive(false);
				}
			}




		}
		else if("Button_hot12" == name)
		{

			goRelation.SetActive(true);
			goBanshenxiang.SetActive(true);
			SetJuqing();

			DressUpTask dut = FindObjectOfType( typeof(DressUpTask) ) as DressUpTask;
			dut.SetTaskButton(gameObject);
			dut.SetJuqingDaibaiText(ul.gameObject,sJuqingName,sTaskName);
			dut.ShowJuqingMengBan(true);
			dut.SetTaskSelect(true);

			DressUpXinshou duxs = FindObjectOfType( typeof(DressUpXinshou) ) as DressUpXinshou;
			duxs.ShowXinShouTip(-1);

			if(!duxs.bxinShouJiaoXueTip)
			{
				if(us.spriteName == "ui_juqing9")
				{
					gotaskover.SetActive(true);			
				}
				else
				{
					gotaskover.SetActive(false);
				}
			}
	


		}
		else if("Button_hot13" == name)
		{
			goRelation.SetActive(true);
			goBanshenxiang.SetActive(true);
			SetJuqing();
			DressUpTask dut = FindObjectOfType( typeof(DressUpTask) ) as DressUpTask;
			dut.SetTaskButton(gameObject);
			dut.SetJuqingDaibaiText(ul.gameObject,sJuqingName,sTaskName);
			dut.ShowJuqingMengBan(true);
			dut.SetTaskSelect(true);

			DressUpXinshou duxs = FindObjectOfType( typeof(DressUpXinshou) ) as DressUpXinshou;
			duxs.ShowXinShouTip(-1);

			if(!duxs.bxinShouJiaoXueTip)
			{
				if(us.spriteName == "ui_juqing9")
				{
					gotaskover.SetActive(true);			
				}
				else
				{
					gotaskover.SetActive(false);
				}
			}

		}

	}

	/// <summary>
	/// Writes into the DressUpDrama on the accept button, not into this one; the Button_jieshou
	/// branch of that object later passes these names to SetCurrentTask.
	/// </summary>
	void SetJuqing()
	{
		DressUpTask dut = FindObjectOfType( typeof(DressUpTask) ) as DressUpTask;
		DressUpDrama dud = dut.goTaskJieShou.GetComponent<DressUpDrama>();
		dud.sJuqingName = sJuqingName;
		dud.sTaskName = sTaskName;


	}


	/// <summary>
	/// Only the hot buttons react, and only one way: with bIsTaskOver set, the sprite of the
	/// Background child becomes ui_juqing9. Clearing the flag does not restore the old sprite.
	/// </summary>
	public void UpdateTaskButton()
	{
		if("Button_hot11" == name || "Button_hot12" == name || "Button_hot13" == name)
		{
			if(bIsTaskOver)
			{
				Transform t = gameObject.transform.FindChild("Background");
				UISprite us = t.GetComponent<UISprite>();
				us.spriteName = "ui_juqing9";
			}
		}
	}
}

/*
 * Routes clicks on the dress-up task buttons: submit, give up, clothes press, and two buttons that
 * toggle the Texture_content panel. Each click passes the DressUpXinshou gate, then the global
 * lock. The matching branch then updates DressUpTask, DressUpMote or the move panels and
 * broadcasts a DressUpState through DelegateEvent.
 */
using UnityEngine;

public class DressUpTaskSubmit : MonoBehaviour
{
	/// <summary>
	/// Cached once in Start; stays null in a scene without DressUpXinshou, so each use checks it.
	/// </summary>
	DressUpXinshou duxs;
	void Start ()
	{
		duxs = FindObjectOfType (typeof(DressUpXinshou)) as DressUpXinshou;
	}

	/// <summary>
	/// Returns true to swallow the click. While bxinShouJiaoXueTip is set, only ButtonTask_tip at
	/// step 3 and Button_submit at step 8 pass on; any other button is ignored.
	/// </summary>
	private bool handleXinShouJiaoXue (string buttonName)
    {
        
        if(duxs!=null&&duxs.bxinShouJiaoXueTip)
        {
            if (buttonName == "ButtonTask_tip" && duxs.icurrentIndex == 3)//任务tip
            {
                // Returning false lets the normal ButtonTask_tip branch below still toggle the
                // panel after tip 4 is shown.
                GameObject DressUpTaskContent = transform.FindChild ("Texture_content").gameObject;
                if (DressUpTaskContent.activeSelf) {
                    duxs.ShowXinShouTip (4);
                    duxs.ShowMengBan (true);
                }
                return false;
            } else if (buttonName == "Button_submit" && duxs.icurrentIndex == 8)//提交
            {             
                duxs.ShowXinShouTip(9);
                return false;
            }
            return true;
        }
        return false;
    }


	void OnClick ()
	{
        
        
        if(handleXinShouJiaoXue(name)){
            return;
        }
        

        // Global lock: while set, every button here ignores clicks; it is set just below and
        // cleared by the two tip branches, which only toggle a panel.
        if (DressupGlobalHuchi.GetDressupGlobalHuchi ()) {
            return;
        }
        // The submit, give-up and clothes-press branches and unmatched names leave the lock set.
        DressupGlobalHuchi.SetDressupGlobalHuchiDisactive();
        if (name == "Button_submit") {//提交

			DressUpTask dut = FindObjectOfType (typeof(DressUpTask)) as DressUpTask;
			dut.SetTaskSubmit (false);
			dut.SetTaskSceneBackground ("ui_tongyong0");
			dut.ShowPingFenMengBan (true);
			DelegateEvent.SendDressStateChange(DressUpState.TaskOver);

		} else if (name == "Button_giveup") {//放弃
			DelegateEvent.SendDressStateChange (DressUpState.Drama);

			DressUpTask dut = FindObjectOfType (typeof(DressUpTask)) as DressUpTask;
			dut.SetTaskSubmit (false);
			dut.SetNotEnterJuqing ();
			dut.SetTaskSceneBackground ("ui_juqing0");
			DressUpMote dum = FindObjectOfType (typeof(DressUpMote)) as DressUpMote;
			dum.ResetCloth ();
		} else if (name == "Button_clothesPress") {//整理服装
			DelegateEvent.SendDressStateChange (DressUpState.ClothesPress);
			DressUpClothesPressMove ducpm = FindObjectOfType (typeof(DressUpClothesPressMove)) as DressUpClothesPressMove;
			ducpm.ShowXG ();
			DressUpSubmitMove dusm = FindObjectOfType (typeof(DressUpSubmitMove)) as DressUpSubmitMove;
			dusm.HideXG (false);
		} else if (name == "Button_tip") {
			GameObject DressUpTaskTips = transform.FindChild ("Texture_content").gameObject;
			DressUpTaskTips.SetActive (!DressUpTaskTips.activeSelf);
			DressUpTask dut = FindObjectOfType (typeof(DressUpTask)) as DressUpTask;
			// The label gets GetContent's text whether the toggle just showed or hid the panel.
			UILabel lbl = transform.FindChild ("Texture_content").FindChild ("Label").GetComponent<UILabel> ();
			lbl.text = dut.GetContent ();
			DressupGlobalHuchi.SetDressupGlobalHuchiActive ();
		} else if (name == "ButtonTask_tip") {
			GameObject DressUpTaskContent = transform.FindChild ("Texture_content").gameObject;
			DressUpTaskContent.SetActive (!DressUpTaskContent.activeSelf);
			DressUpTask dut = FindObjectOfType (typeof(DressUpTask)) as DressUpTask;
			// Builds one block per dialogue: speopleName "A" with scontent "hi" adds "A:\nhi\n";
			// an empty array leaves the string empty.
			dialogue[] dial=dut.currentTask.dials;
			string str=string.Empty;
			for (int i = 0; i < dial.Length; i++) {
				str = str + dial [i].speopleName + ":\n";
				str = str + dial [i].scontent + "\n";
			}

            // Only a panel that just became visible gets the new text; a hidden one keeps its old
            // label.
            if (DressUpTaskContent.activeSelf)
            {
                UILabel lbl = DressUpTaskContent.transform.GetChild(0).GetChild(0).GetComponent<UILabel>();
                lbl.text = str;
            }
            // At tutorial step 3 this branch hides tip 3 and turns off the overlay the gate may
            // have shown.
            if (duxs != null && duxs.bxinShouJiaoXueTip && duxs.icurrentIndex == 3)//显示任务Tip
            {
                duxs.HideXinshouTip(3);
                duxs.ShowXinshouYincangindex(3, true);
                duxs.ShowMengBan(false);
            } 
            DressupGlobalHuchi.SetDressupGlobalHuchiActive ();
		}


		// Every name except ButtonTask_tip, including Button_tip and unmatched names, clears
		// DressGameControl's task content.
		if (name != "ButtonTask_tip") {
			DressGameControl dgc = FindObjectOfType (typeof(DressGameControl)) as DressGameControl;
			dgc.SetTaskContentDisActive ();
		}
	}
}

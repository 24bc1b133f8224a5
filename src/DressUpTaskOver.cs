/*
 * Handles the save and return buttons after a dress-up task, and sends each click through a
 * DressUpXinshou gate first. A click that passes the gate does one of two things. Save writes an
 * image through useCamera and shows a WindowPopup message. Return restores the story background,
 * hides the score overlay, has DressUpTaskRecord handle the story display and broadcasts the Drama
 * state.
 */
using UnityEngine;

public class DressUpTaskOver : MonoBehaviour
{
	void Start ()
	{
	}

	/// <summary>
	/// Returns true to swallow the click. While bxinShouJiaoXueTip is set, only save at step 9 and
	/// return at step 10 pass on, and return first shows tip 11.
	/// </summary>
	private bool handleXinShouJiaoXue (string buttonName)
    {
        DressUpXinshou duxs = FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;
        if (duxs!=null&&duxs.bxinShouJiaoXueTip)
        {
            if (buttonName == "Button_save" && duxs.icurrentIndex == 9)//保存
            {
                return false;
            }
            else if (buttonName == "Button_reback" && duxs.icurrentIndex == 10)//返回
            {
                duxs.ShowXinShouTip(11);
                duxs.ShowXinshouYincangindex(9, false);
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
        if (name == "Button_save") {
            useCamera usecam = FindObjectOfType (typeof(useCamera)) as useCamera;
            usecam.SaveImage ();


            WindowPopup wp = FindObjectOfType (typeof(WindowPopup)) as WindowPopup;
            wp.ShowSaveMessageCheckSelf();
            return;
        }

		if (name == "Button_reback") {
			DressUpTask dut = FindObjectOfType (typeof(DressUpTask)) as DressUpTask;
			dut.SetTaskSceneBackground ("ui_juqing0");
			dut.ShowPingFenMengBan (false);
            bool bsuccess=dut.GetTaskState();

            DressUpTaskRecord _DressUpTaskRecord = FindObjectOfType(typeof(DressUpTaskRecord)) as DressUpTaskRecord;

            _DressUpTaskRecord.HandleJuqingShow();
            DelegateEvent.SendDressStateChange(DressUpState.Drama);
		}


	}
}

/*
 * Routes home-page button clicks by GameObject name, after the DressUpXinshou gate and the
 * DressupGlobalHuchi lock. Button_juqing opens Drama, Button_help opens ClothesPress, and
 * Button_menu switches to MainMenu through delayHandle 0.2 s later.
 */
using UnityEngine;

public class DressUpHomePage : MonoBehaviour {

    private DressUpXinshou duxs;

	// Use this for initialization
	void Start () {

        duxs = FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;
		
	}

    
    /// <summary>
    /// Returns true to drop the click. While bxinShouJiaoXueTip is set, only Button_juqing at step
    /// 0 passes, after tip 1 is shown. With the flag clear or no DressUpXinshou, every click
    /// passes.
    /// </summary>
    bool HandleXinShouJiaoxue(string buttonname)
    {
        if (null != duxs && duxs.bxinShouJiaoXueTip)
        {
            if (buttonname == "Button_juqing" && duxs.icurrentIndex == 0)
            {
                duxs.ShowXinShouTip(1);
               
            }
            else
            {
                return true;
            }


        }
        return false;

    }


	void OnClick()
	{
        if (HandleXinShouJiaoxue(name))
        {
            return;
        }


        if (DressupGlobalHuchi.GetDressupGlobalHuchi())
        {
            return;
        }
		if("Button_juqing" == name)
		{
						
			DressUpHomePageMove duhpm = FindObjectOfType( typeof(DressUpHomePageMove) ) as DressUpHomePageMove;
			duhpm.SetToEndPosition();

			DelegateEvent.SendDressStateChange(DressUpState.Drama);

			DressUpTask dut = FindObjectOfType( typeof(DressUpTask) ) as DressUpTask;
			dut.SetTaskSceneBackground("ui_juqing0");

            DressUpTaskRecord dutr = FindObjectOfType(typeof(DressUpTaskRecord)) as DressUpTaskRecord;
            dutr.HandleJuqingShow();
		}
		else if("Button_help" == name)
		{
			DressUpHomePageMove duhpm = FindObjectOfType( typeof(DressUpHomePageMove) ) as DressUpHomePageMove;
			duhpm.HideXG(false);
			
			DelegateEvent.SendDressStateChange(DressUpState.ClothesPress);

			DressUpClothesPressMove ucpm = FindObjectOfType( typeof(DressUpClothesPressMove) ) as DressUpClothesPressMove;			
			ucpm.ShowXG();

            if (duxs.bxinShouJiaoXueTip)
            {
                duxs.ShowXinshouYincangindex(10, false);
            }



		}
        else if ("Button_menu" == name)
        {
          
            Invoke("delayHandle", 0.2f);
        }
		


        // Clears the lock for every click that got past both gates, even for names that no branch
        // handles.
        DressupGlobalHuchi.SetDressupGlobalHuchiDisactive();

				
	}
    void delayHandle()
    {
        DelegateEvent.SendDressStateChange(DressUpState.MainMenu);
       
    }
}

/*
 * Handles mall clicks by GameObject name while the DressupGlobalHuchi lock is clear. Each of six
 * category buttons reads its PlayerPrefs flag. At 1 it shows the already-bought message and calls
 * ReadConfig.UpdateCSV with that category's number; otherwise it starts an SMS order. Button_back
 * hides the success message and returns to TaskSubmit or HomePage.
 */
using UnityEngine;

public class DressUpMall : MonoBehaviour {

    private SMS sms;

	// Use this for initialization
	void Start () {

        sms = FindObjectOfType(typeof(SMS)) as SMS;
		
	}
	
	void OnClick()
	{
        if (DressupGlobalHuchi.GetDressupGlobalHuchi())
        {
            return;
        }

        // Disables the collider on Button_tonghua for any category click. The order path enables
        // it again, while the already-bought paths return with it still disabled.
        SetButton_tonghuaActive(name, false);

        if (name == "Button_back")
        {
            WindowPopup wpop = FindObjectOfType(typeof(WindowPopup)) as WindowPopup;
            wpop.ShowMallSuccessMessage(false);
            DressUpTask dut = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
            if (dut.GetTaskSubmit())
            {
                DelegateEvent.SendDressStateChange(DressUpState.TaskSubmit);
            }
            else
            {
                DelegateEvent.SendDressStateChange(DressUpState.HomePage);
            }


        }
        else if (name == "Button_zhiye")
        {
            // GetInt gives 0 for a missing key, so a category that was never saved goes on to
            // order.
            int isave = PlayerPrefs.GetInt("dressupmall_zhiye");
            if (isave == 1)
            {
                // In this method, only these early-return paths clear the lock.
                DressupGlobalHuchi.SetDressupGlobalHuchiDisactive();
                WindowPopup windwn = FindObjectOfType(typeof(WindowPopup)) as WindowPopup;
                windwn.ShowMallOverBuySuccessMessage(true);


                ReadConfig rdc = FindObjectOfType(typeof(ReadConfig)) as ReadConfig;
                // Category numbers passed to UpdateCSV: zhiye 6, xiuxian 1, tonghua 3, quwei 5,
                // shishang 2, hunsha 4.
                rdc.UpdateCSV("6");
                return;
            }

            SetButton_tonghuaActive(name, true);
            // sms is looked up in Start, so an SMS component must exist when Start runs.
            sms.Order("YOUR_PAYCODE_ZHIYE");
        }
        else if (name == "Button_xiuxian")
        {
            int isave = PlayerPrefs.GetInt("dressupmall_xiuxian");
            if (isave == 1)
            {
                DressupGlobalHuchi.SetDressupGlobalHuchiDisactive();
                WindowPopup windwn = FindObjectOfType(typeof(WindowPopup)) as WindowPopup;
                windwn.ShowMallOverBuySuccessMessage(true);


                ReadConfig rdc = FindObjectOfType(typeof(ReadConfig)) as ReadConfig;
                rdc.UpdateCSV("1");
                return;
            }

            SetButton_tonghuaActive(name, true);
            sms.Order("YOUR_PAYCODE_XIUXIAN");
        }
        else if (name == "Button_tonghua")
        {
            int isave = PlayerPrefs.GetInt("dressupmall_tonghua");
            if (isave == 1)
            {
                DressupGlobalHuchi.SetDressupGlobalHuchiDisactive();
                WindowPopup windwn = FindObjectOfType(typeof(WindowPopup)) as WindowPopup;
                windwn.ShowMallOverBuySuccessMessage(true);


                ReadConfig rdc = FindObjectOfType(typeof(ReadConfig)) as ReadConfig;
                rdc.UpdateCSV("3");
                return;
            }

            SetButton_tonghuaActive(name, true);
            sms.Order("YOUR_PAYCODE_TONGHUA");
        }
        else if (name == "Button_quwei")
        {
            int isave = PlayerPrefs.GetInt("dressupmall_quwei");
            if (isave == 1)
            {
                DressupGlobalHuchi.SetDressupGlobalHuchiDisactive();
                WindowPopup windwn = FindObjectOfType(typeof(WindowPopup)) as WindowPopup;
                windwn.ShowMallOverBuySuccessMessage(true);


                ReadConfig rdc = FindObjectOfType(typeof(ReadConfig)) as ReadConfig;
                rdc.UpdateCSV("5");
                return;
            }

            SetButton_tonghuaActive(name, true);
            sms.Order("YOUR_PAYCODE_QUWEI");
        }
        else if (name == "Button_shishang")
        {
            int isave = PlayerPrefs.GetInt("dressupmall_shishang");
            if (isave == 1)
            {
                DressupGlobalHuchi.SetDressupGlobalHuchiDisactive();
                WindowPopup windwn = FindObjectOfType(typeof(WindowPopup)) as WindowPopup;
                windwn.ShowMallOverBuySuccessMessage(true);


                ReadConfig rdc = FindObjectOfType(typeof(ReadConfig)) as ReadConfig;
                rdc.UpdateCSV("2");
                return;
            }

            SetButton_tonghuaActive(name, true);
            sms.Order("YOUR_PAYCODE_SHISHANG");
        }
        else if (name == "Button_hunsha")
        {
            int isave = PlayerPrefs.GetInt("dressupmall_hunsha");
            if (isave == 1)
            {
                DressupGlobalHuchi.SetDressupGlobalHuchiDisactive();
                WindowPopup windwn = FindObjectOfType(typeof(WindowPopup)) as WindowPopup;
                windwn.ShowMallOverBuySuccessMessage(true);


                ReadConfig rdc = FindObjectOfType(typeof(ReadConfig)) as ReadConfig;
                rdc.UpdateCSV("4");
                return;
            }

            SetButton_tonghuaActive(name, true);
            sms.Order("YOUR_PAYCODE_HUNSHA");
        }






	}

    /// <summary>
    /// Only the six category names act, so Button_back never touches the collider. GameObject.Find
    /// returns only active objects, so Button_tonghua must be active when this runs.
    /// </summary>
    void SetButton_tonghuaActive(string clickName, bool isactive)
    {
        if (clickName == "Button_hunsha" ||
            clickName == "Button_shishang" ||
            clickName == "Button_quwei" ||
            clickName == "Button_tonghua" ||
            clickName == "Button_xiuxian" ||
            clickName == "Button_zhiye")
        {
            GameObject goButton_tonghua = GameObject.Find("Button_tonghua");
            goButton_tonghua.GetComponent<BoxCollider>().enabled = isactive;
        }
    }
}

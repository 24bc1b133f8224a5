/*
 * Handles photo-screen clicks by GameObject name while the DressupGlobalHuchi lock is clear.
 * Button_back disables the mote collider, resets Fingertest, returns to TaskSubmit or HomePage and
 * stops the camera. Button_photo saves an image through useCamera.
 */
using UnityEngine;

public class DressUpPhoto : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	void SetMoteCollideActive(bool isactive)
	{
		// GameObject.Find sees only active objects, so mote must be active here.
		GameObject go = GameObject.Find("mote");
        go.transform.GetComponent<BoxCollider>().enabled = isactive;

	}
	void OnClick(){
        if (DressupGlobalHuchi.GetDressupGlobalHuchi())
        {
            return;
        }
		if("Button_back" == name)
		{
            SetMoteCollideActive(false);

            Fingertest fertest = FindObjectOfType( typeof(Fingertest) ) as Fingertest;
			fertest.SetToInitState();

            DressUpTask dut = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
            if (dut.GetTaskSubmit())
            {
                DelegateEvent.SendDressStateChange(DressUpState.TaskSubmit);
            }
            else
            {
                DelegateEvent.SendDressStateChange(DressUpState.HomePage);
            }


			useCamera uc = FindObjectOfType( typeof(useCamera) ) as useCamera;
			uc.StopCamera();

            WindowPopup wpop = FindObjectOfType(typeof(WindowPopup)) as WindowPopup;
            wpop.ShowSaveMessage(false);

		}
		else if("Button_photo" == name)
		{
			useCamera uc = FindObjectOfType( typeof(useCamera) ) as useCamera;
			uc.SaveImage();
            // The save message waits one second in delayShowPhoto, while the lock is cleared at
            // once.
            Invoke("delayShowPhoto", 1.0f);

            DressupGlobalHuchi.SetDressupGlobalHuchiDisactive();

		}
	
	}

    void delayShowPhoto()
    {
        WindowPopup wpop = FindObjectOfType(typeof(WindowPopup)) as WindowPopup;
        wpop.ShowSaveMessage(true);
    }

	void SetBoxCollideResize()
	{
		BoxCollider bc = GetComponent<BoxCollider>();
		
		Transform t = transform.GetChild(0);
		
		UITexture ut = t.GetComponent<UITexture>();
		
		Vector4 v4 = ut.drawingDimensions;
		
		bc.size = new Vector2(v4.z-v4.x,v4.w-v4.y);
		
		
		
	}
}

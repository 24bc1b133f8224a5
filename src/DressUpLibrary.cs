/*
 * Handles photo-library clicks by GameObject name. Button_back clears the loaded photos and leaves
 * to TaskSubmit or HomePage. Any name starting with Library opens DressupLibraryShare on that
 * item's photo, and the delete, share and backShare buttons act on the share view.
 */
using UnityEngine;

public class DressUpLibrary : MonoBehaviour {

	public string spictureName;

	// Use this for initialization
	void Start () {

	}

	
	void OnClick()
	{
		if("Button_back" == name)
		{
			HandleLibraryScrollview hls = FindObjectOfType( typeof(HandleLibraryScrollview) ) as HandleLibraryScrollview;
			hls.ClearLibraryPhoto();

            useCamera uc = FindObjectOfType(typeof(useCamera)) as useCamera;
            uc.ClearLibrary();
            uc.ClearLibraryUG();


            DressUpTask dut = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
            dut.SetTaskSceneBackground("bj_woshi");

            // Going to TaskSubmit, with the current task's background, needs both DressUpTask
            // flags; otherwise the bj_woshi background set above stays.
            if (dut.GetTaskSubmit() && dut.GetleaveTaskSubmit())
            {
                DelegateEvent.SendDressStateChange(DressUpState.TaskSubmit);
                dut.SetTaskSceneBackground(dut.currentTask.staskBackgroundImg);
            }
            else
            {
			    DelegateEvent.SendDressStateChange(DressUpState.HomePage);
            }


		}
		else if(0 == name.IndexOf("Library"))
		{
			
			DressupLibraryShare dls = FindObjectOfType( typeof(DressupLibraryShare) ) as DressupLibraryShare;

			Transform t = gameObject.transform.FindChild("Texture_Photo");
			UITexture ut = t.GetComponent<UITexture>();
			Texture2D tt = ut.mainTexture as Texture2D;
			
			dls.ShowLibraryShare(gameObject, tt, spictureName);
			dls.ShowBackButton(false);

		}
		else if("Button_delete" == name)
		{

			DressupLibraryShare dls = FindObjectOfType( typeof(DressupLibraryShare) ) as DressupLibraryShare;			
			dls.DeleteLibraryShare();

			dls.ShowBackButton(true);

		}
		else if("Button_share" == name)
		{
			Demo d = FindObjectOfType( typeof(Demo) ) as Demo;
			d.HandleShare();
		}
		else if("Button_backShare" == name)
		{
			DressupLibraryShare dls = FindObjectOfType( typeof(DressupLibraryShare) ) as DressupLibraryShare;
			dls.ShowBackButton(true);


			GameObject rootObj = transform.parent.gameObject;
			rootObj.SetActive(false);
		}


	}

	/// <summary>
	/// drawingDimensions is (left, bottom, right, top), so a child drawn from (-50,-30) to (50,30)
	/// gives a 100 by 60 collider.
	/// </summary>
	void SetBoxCollideResize()
	{
		BoxCollider bc = GetComponent<BoxCollider>();
		
		Transform t = transform.GetChild(0);

		UITexture ut = t.GetComponent<UITexture>();

		Vector4 v4 = ut.drawingDimensions;

		bc.size = new Vector2(v4.z-v4.x,v4.w-v4.y);



	}
}

using UnityEngine;

public class DressupLibraryShare : MonoBehaviour
{
	public GameObject goShare;
	public GameObject goShareContent;

	public UIGrid ug;
	private GameObject goGridObject;

	public GameObject goBack;

    private string ssharePictureName;
	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	public void ShowLibraryShare (GameObject go, Texture2D t2,string spictureName)
	{
        ssharePictureName = spictureName;
		goGridObject = go;
        goShareContent.GetComponent<UITexture >().mainTexture =t2;
		goShare.SetActive (true);
	}
	public void HideLibraryShare ()
	{
		goShare.SetActive (false);
	}

	/// <summary>
	/// Hides the grid entry first (its slot stays for the next listing) and repositions the grid,
	/// then deletes the saved file and its list entry by the name stored in ShowLibraryShare.
	/// </summary>
	public void DeleteLibraryShare ()
	{
		HideLibraryShare ();
		goGridObject.SetActive (false);
		ug.Reposition ();
		// Set alongside Reposition so the grid also lays out again on its next update.
		ug.repositionNow = true;
        useCamera usecam = FindObjectOfType(typeof(useCamera)) as useCamera;
        usecam.DeleteLocalFile(ssharePictureName);
        usecam.resetPictureListByName(ssharePictureName);
    }
	public void ShowBackButton (bool isVisible)
	{
		goBack.SetActive (isVisible);
		ug.Reposition ();
		ug.repositionNow = true;

	}
}

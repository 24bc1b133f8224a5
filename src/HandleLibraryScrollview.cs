using UnityEngine;

/// <summary>
/// Holds the photo library strip of 20 fixed slots, indexes 0 to 19; other indexes are ignored.
/// </summary>
public class HandleLibraryScrollview : MonoBehaviour {
	SpringPanel sp;
	UIGrid ug;
	public UITexture[] utLibrarys;

	public bool bclearLibrary;

	useCamera uc;
	public float distance=350f;

	float foldposition;
	int istartIndex;
	int iendIndex;
	public int iloadPictureTotalCount;

	bool bdragFlag=false;

	// Use this for initialization
	void Start () {
		ug=transform.GetChild(0).GetComponent<UIGrid>();
		uc=FindObjectOfType(typeof(useCamera)) as useCamera;
	}
	
	// Update is called once per frame
	void Update () {
	}

// add library photo clone
	public void AddLibraryClone(int index,Texture2D t2,string spictureName){
		if (index<0 || index>19) {
			return;
		}

		// 这里赋值，同步帧率问题
		utLibrarys[index].mainTexture=t2;
		// Each slot's parent must carry a DressUpLibrary component, which stores the file name
		// used for that photo.
		utLibrarys[index].transform.parent.GetComponent<DressUpLibrary>().spictureName=spictureName;
		utLibrarys[index].transform.parent.gameObject.SetActive(true);
	}

	void ClearLibraryPhotoByIndex(int index){
		if (index<0 || index>19) {
			return;
		}
		// Drops the slot's picture; the slot itself stays for the next AddLibraryClone.
		utLibrarys[index].mainTexture=null;
	}

	public void ClearLibraryPhoto(){
		for (int i=0; i<20; i++) {
			ClearLibraryPhotoByIndex(i);
		}
	}

	// set start index
	public void SetStartIndex(int index){
		istartIndex=index;
	}

	// set end index
	public void SetEndIndex(int index){
		iendIndex=index;
	}

	// set picture number
	public void SetPictureTotalCount(int count){
		iloadPictureTotalCount=count;
	}
}

/*
 * Restores the model's default look. ResetCloth hides every goMoteCloth entry after index 0, shows
 * four objects through ShowMoteNeiyi, then refills entry 0 through SetDefaultFaxing.
 */
using UnityEngine;

public class DressUpMote : MonoBehaviour {

	public GameObject[] goMoteCloth;
  
    public GameObject goMoteShangYi;
    public GameObject goMoteXiayi;
    public GameObject goMoteShangyi1;
    public GameObject goMoteXiayi1;

	// Use this for initialization
	void Start () {

      
	
	}

	public void ResetCloth()
	{

        

		for(int i=1; i<goMoteCloth.Length; ++i)
		{
			goMoteCloth[i].SetActive(false);
		}


        ShowMoteNeiyi();

        SetDefaultFaxing();

	}

    public void ShowMoteNeiyi()
    {
        goMoteShangYi.SetActive(true);

        goMoteXiayi.SetActive(true);

        goMoteShangyi1.SetActive(true);

        goMoteXiayi1.SetActive(true);
    }

    void SetDefaultFaxing()
    {
        // If cloth/faxing0 is missing, entry 0 keeps its old texture. Otherwise entry 0 gets that
        // texture at depth 1, sized to its own pixel width and height, at a fixed local position.
        Texture2D t = Resources.Load("cloth/faxing0", typeof(Texture2D)) as Texture2D;
        
        if(null == t)
        {
            return;
        }
        goMoteCloth[0].GetComponent<UITexture>().mainTexture = t;
        goMoteCloth[0].GetComponent<UITexture>().depth = 1;

        int iwidth = t.width;
        int iheight = t.height;

        

        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        goMoteCloth[0].GetComponent<UITexture>().SetDimensions(iwidth, iheight);
        goMoteCloth[0].transform.localPosition = new Vector3(-43.2f,21.15f,0);
       
    }


	
}

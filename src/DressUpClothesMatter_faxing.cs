/*
 * Item button that puts a texture from Resources/cloth onto the shared usp texture. Clicking the
 * same item while it is shown swaps it back to faxing0 instead. Each change reports the removed
 * and added item to DressUpTask, updates the level conditions in DressUpShowLevel and hides the
 * task content. Start sizes the collider to the grid cell and scales the icon to fit it.
 */
using UnityEngine;

/**
* <description>
* 服装配饰 发型
* </description>
*/
public class DressUpClothesMatter_faxing : MonoBehaviour {

    public GameObject usp;
    public int width;
    public int height;
    public float posX;
    public float posY;
    public int initPosX;
    public int initPosY;
    public int ilevel;
    public int iexistCondition = -1;     // 显示隐藏设置 （引导层级 （1， 2，3 各个层级，定义当该层级存在时，该控制层级不可点击））

    private string sspriteName;
    private DressUpTask dut;
    private UISprite childUSp;
    private DressUpShowLevel dusl;
    private string loadwidthHeight;

	// Use this for initialization
	void Start () {
        // Drops the first nine characters of the object name, so Button_fx23 gives 23, which is
        // appended to faxing to form the texture name.
        sspriteName = name.Substring(9, name.Length - 9);
        SetBoxCollideResize();
        dut = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
        childUSp = transform.GetComponentInChildren<UISprite>();
        dusl = FindObjectOfType(typeof(DressUpShowLevel)) as DressUpShowLevel;
        ResizeTexture();
	}

    void OnClick() 
    {
        // The name of the current usp texture tells whether this item is already worn.
        if (usp.GetComponent<UITexture>().mainTexture.name == "faxing" + sspriteName)
        {

            if (usp.activeSelf)
            {
                // Clicking the worn item while it is shown loads faxing0 at depth 1 and a fixed
                // position, then returns before the shared tail below.
                Texture2D tex = Resources.Load("cloth/faxing0", typeof(Texture2D)) as Texture2D;
                if (tex == null)
                {
                    return;
                }
                dusl.ShowExistCondition(iexistCondition);
                usp.GetComponent<UITexture>().mainTexture = tex;
                usp.GetComponent<UITexture>().depth = 1;
                width = tex.width;
                height = tex.height;
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
                usp.gameObject.SetActive(true);
                dusl.SetExistCondition(0, iexistCondition);
                usp.GetComponent<UITexture>().SetDimensions (width, height);
                usp.transform.localPosition = new Vector3(-43.2f, 21.15f, 0);
                dut.UpdateTaskState(childUSp.spriteName, usp.gameObject.activeSelf);
                return;
            }
        }
        else 
        {
            // The outgoing texture is reported as removed before loading. If the new texture is
            // missing, the method returns after that report.
            dut.UpdateTaskState(usp.GetComponent<UITexture>().mainTexture.name,false);
            Texture2D tex = Resources.Load("cloth/faxing" + sspriteName, typeof(Texture2D)) as Texture2D;
            if (tex == null)
            {
                return;
            }
            dusl.ShowExistCondition(iexistCondition);
            usp.GetComponent<UITexture>().mainTexture = tex;
            usp.GetComponent<UITexture>().depth = ilevel;
            width = tex.width;
            height = tex.height;
            // Unloading unused assets and collecting right after the swap lets the replaced
            // texture be freed.
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            usp.gameObject.SetActive(true);
            dusl.SetExistCondition(0, iexistCondition);
        }
        string fileContent = dut.HandleFaxing ("faxing"+sspriteName);

        usp.GetComponent<UITexture>().SetDimensions (width, height);
        
        // posY is negated, so a positive inspector value places the texture below the parent
        // origin.
        usp.transform.localPosition = new Vector3(posX, -posY, 0);
        dut.UpdateTaskState (childUSp.spriteName, usp.gameObject.activeSelf);
        DressGameControl dgc = FindObjectOfType(typeof(DressGameControl)) as DressGameControl;
        dgc.SetTaskContentDisActive();
    }

    /**
    * <description>
    * 依据UIGrid设置外部边界框的大小 
    * </description>
    */
    void SetBoxCollideResize()
    {
        BoxCollider bc = GetComponent<BoxCollider>();
        UIGrid ug = transform.parent.GetComponent<UIGrid>();
        bc.size = new Vector2(ug.cellWidth, ug.cellHeight);
    }
    /**
    * <description>
    * 规定服装配适大小 
    * </description>
    */
    void ResizeTexture()
    {
        UIGrid ug = transform.parent.GetComponent<UIGrid>();
        float fgridwh = ug.cellWidth / ug.cellHeight;
        UISprite sp = transform.GetChild(0).GetComponent<UISprite>();          
        Vector4 v = sp.drawingDimensions;
        float ftexturewh = v.z / v.w;
        // Fits the icon inside the grid cell and keeps its aspect ratio. With a centred pivot, z
        // and w are half the width and height, which the 0.5 cancels. For example, a 160 by 80
        // icon gives (80,40); against a 100 by 100 cell its ratio of 2 exceeds 1, so fresize is
        // 100/80 = 1.25 and the scale 0.625 draws it 100 by 50.
        float fresize = 1;
        if (fgridwh > ftexturewh)
        {
            fresize = ug.cellHeight / v.w;
        }
        else
        {
            fresize = ug.cellWidth / v.z;
        }
        int resizew = Mathf.RoundToInt(sp.width  * fresize * 0.5f);
        int high = Mathf.RoundToInt(sp.height  * fresize * 0.5f);
        transform.GetChild(0).localScale = Vector3.one * fresize * 0.5f;
    }
}

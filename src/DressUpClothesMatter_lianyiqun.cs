/*
 * Item button like the faxing one, but for lianyiqun textures. It also shows or hides the four
 * NeiYi sprites next to usp depending on which button was clicked, and it limits clicks during the
 * tutorial. Clicking the worn item toggles usp on and off instead of swapping textures. The shared
 * tail sets size and position, reports the item to DressUpTask outside the tutorial and hides the
 * task content.
 */
using UnityEngine;


/**
* <description>
* 服装配饰 连衣裙
* 特殊处理：显示时，设置一些选项对象的可用性，请参照一下SetNeiYiVisible方法说明
* </description>
*/
public class DressUpClothesMatter_lianyiqun : MonoBehaviour
{
    public GameObject usp;
    public int width;
    public int height;
    public float posX;
    public float posY;
    public int ilevel;
    public int iexistCondition = -1;     // 显示隐藏设置 （引导层级 （1， 2，3 各个层级，定义当该层级存在时，该控制层级不可点击））

    private string sspriteName;
    private DressUpTask dut;
    private UISprite childUSp;
    private DressUpShowLevel dusl;
    private DressUpXinshou duxs;

	// Use this for initialization
	void Start () {
        duxs = FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;
        sspriteName = name.Substring(9, name.Length - 9);
        SetBoxCollideResize();
        dut = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
        childUSp = transform.GetComponentInChildren<UISprite>();
        dusl = FindObjectOfType(typeof(DressUpShowLevel)) as DressUpShowLevel;
        ResizeTexture();
	}
    /**
    * <description>
    * 显示内衣操作，对应显示内衣
    * </description>
    * <param name="isVisible"></param>
    */
    void SetNeiYiVisible(bool isVisible)
    {
        // These are siblings of usp found by name, and each must exist, since FindChild returns
        // null for a missing name.
        usp.transform.parent.FindChild("Sprite_shangyi").gameObject.SetActive(isVisible);
        usp.transform.parent.FindChild("Sprite_xiayi").gameObject.SetActive(isVisible);
        usp.transform.parent.FindChild("Sprite_shangyi1").gameObject.SetActive(isVisible);
        usp.transform.parent.FindChild("Sprite_xiayi1").gameObject.SetActive(isVisible);

    }
    void SetNeiYiXia1Visible(bool isvisible)
    {
        usp.transform.parent.FindChild("Sprite_xiayi1").gameObject.SetActive(isvisible);
    }

    void SetNeiYiShang1Visible(bool isvisible)
    {
        usp.transform.parent.FindChild("Sprite_shangyi1").gameObject.SetActive(isvisible);
    }
    /**
     * <description>
     * 新手教学时的逻辑处理 只处理一种故对其他不作处理
     * </description>
     * <param name="buttonname"></param>
     * <returns>
     * is true,跳过下面的逻辑
     * </returns>
     */
    bool HandleXinShoujiaoxue(string buttonname)   // 长衣裙开始新手教学
    {
        // Outside the tutorial every click goes on. During it, only Button_fx23 at step 5 goes on,
        // showing tip 6; every other click is swallowed.
        if (duxs != null && duxs.bxinShouJiaoXueTip)
        {
            if (buttonname == "Button_fx23" && duxs.icurrentIndex == 5)
            {
                duxs.ShowXinShouTip(6);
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
        // This runs before the tutorial gate, so Button_fx23 triggers it at any step, even when
        // the gate then swallows the click.
        if (duxs.bxinShouJiaoXueTip && gameObject.name == "Button_fx23")               // 长衣裙
        {
            duxs.ShowXinshouYincangindex(5, true);
        }

        if (HandleXinShoujiaoxue(gameObject.name))
        {
            return;
        }

        //除了连衣裙 都显示内衣
        if (gameObject.name == "Button_fx8" ||
            gameObject.name == "Button_fx15" ||
            gameObject.name == "Button_fx25" ||
            gameObject.name == "Button_fx33")
        {
            SetNeiYiVisible(true);
        }
        if (usp.GetComponent<UITexture>().mainTexture.name == "lianyiqun" + sspriteName)
        {

            // Taking off a shown item restores all four NeiYi sprites. Putting it back hides all
            // four for fx8, fx15, fx25 and fx33, hides only xiayi1 for fx32, and hides shangyi1
            // for every button.
            if (usp.activeSelf)
            {
                SetNeiYiVisible(true);
            }
            else
            {
                if (gameObject.name == "Button_fx8" ||
                    gameObject.name == "Button_fx15" ||
                    gameObject.name == "Button_fx25" ||
                    gameObject.name == "Button_fx33")
                {
                    SetNeiYiVisible(false);
                }
                else if (gameObject.name == "Button_fx32")
                {
                    SetNeiYiXia1Visible(false);
                }
                SetNeiYiShang1Visible(false);

                dusl.ShowExistCondition(iexistCondition);
            }
            usp.SetActive(!usp.activeSelf);
        }
        else
        {
            // The outgoing texture is reported as removed; if the new texture is missing, the
            // method returns right after with nothing else changed.
            dut.UpdateTaskState(usp.GetComponent<UITexture>().mainTexture.name, false);            
           Texture2D tex = Resources.Load("cloth/lianyiqun" + sspriteName, typeof(Texture2D)) as Texture2D;
           if (tex == null)
           {
               return;
           }
           dusl.ShowExistCondition(iexistCondition);
           usp.GetComponent<UITexture>().mainTexture = tex;
           usp.GetComponent<UITexture>().depth = ilevel;
            width = tex.width;
            height = tex.height;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            //除了连衣裙 都显示内衣
            if (gameObject.name == "Button_fx8" ||
                gameObject.name == "Button_fx15" ||
                gameObject.name == "Button_fx25" ||
                gameObject.name == "Button_fx33")
            {
                SetNeiYiVisible(false);
            }
            else
            {
                SetNeiYiVisible(true);
            }
            //连衣裙下装
            SetNeiYiShang1Visible(false);
            if (gameObject.name == "Button_fx32")
            {
                SetNeiYiXia1Visible(false);
            }

            usp.gameObject.SetActive(true);
            // The first argument is 1 here, where the faxing button passes 0.
            dusl.SetExistCondition(1, iexistCondition);            
        }
        usp.GetComponent<UITexture>().SetDimensions(width, height);
        // posY is negated, so positive values move the texture down.
        usp.transform.localPosition = new Vector3(posX, -posY, 0);
        // Tutorial clicks change the look but are not reported to the task.
        if (!duxs.bxinShouJiaoXueTip)
        {
            dut.UpdateTaskState(childUSp.spriteName, usp.gameObject.activeSelf);
        }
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
        float fresize = 1;
        // Same fit as the faxing button: the tighter side of the cell decides the scale, so a 100
        // by 100 cell and a centred 160 by 80 icon give a scale of 0.625.
        if (fgridwh > ftexturewh)
        {
            fresize = ug.cellHeight / v.w;
        }
        else
        {
            fresize = ug.cellWidth / v.z;
        }
        int resizew = Mathf.RoundToInt(sp.width * fresize * 0.5f);
        int high = Mathf.RoundToInt(sp.height * fresize * 0.5f);
        sp.transform.localScale = Vector3.one * fresize * 0.5f;     // 采用物体大小方式
    }
}

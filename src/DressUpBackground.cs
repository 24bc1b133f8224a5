/*
 * Handles clicks on the scene background. During the tutorial kept by DressUpXinshou it blocks or
 * redirects clicks by step index. Otherwise it closes the current overlay by state: ClothesMatter
 * goes to ClothesPress, and ClothesPress goes to TaskSubmit or HomePage. Every click that gets
 * past the tutorial checks hides the task content.
 */
using UnityEngine;

public class DressUpBackground : MonoBehaviour {

    private DressUpXinshou duxs;
	// Use this for initialization
	void Start () {
        duxs = FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;
	}

    void handleXinShouJiaoXue()
    {
        if (duxs.bxinShouJiaoXueTip)
        {
            // A background click at step 13 ends the tutorial.
            if (duxs.icurrentIndex == 13)
            {
                duxs.SetXinshoujiaoxueOver();
            }
        }
    }
	/**
	* <description>
	* 插入点击事件
	* </description>
	*/
    void OnClick()
    {
        // While the tutorial runs, steps below 6 other than 3 swallow the click. At step 3 the
        // first click shows the mask and tip 4 and hides Texture_content. Any later click at step
        // 3 returns without doing anything.
        if (duxs.bxinShouJiaoXueTip && duxs.icurrentIndex < 6 && duxs.icurrentIndex != 3)
        {
            return;
        }
        else
        {
            if (duxs.bxinShouJiaoXueTip && duxs.icurrentIndex == 3)
            {
                if (!duxs.GetMengbanActiveState())      // 新手引导背景点击
                {
                    duxs.ShowMengBan(true);
                    duxs.ShowXinShouTip(4);
                    GameObject.Find("Texture_content").SetActive(false);
                }
                
                return;
            }
        }
        handleXinShouJiaoXue();
        // States without a case here, and the cases that only break, leave the state unchanged.
        switch (DressGameControl.sDressUpState)
        {
            case DressUpState.Aid :
                break;
            case DressUpState.ClothesMatter :
                DelegateEvent.SendDressStateChange(DressUpState.ClothesPress);
                DressUpClothesMatterMove ducmm = FindObjectOfType(typeof(DressUpClothesMatterMove)) as DressUpClothesMatterMove;
                ducmm.HideXG();
                DressUpClothesPressMove ducpm = FindObjectOfType(typeof(DressUpClothesPressMove)) as DressUpClothesPressMove;
                ducpm.ShowXG();
                duxs.ShowXinShouTip(7);             //显示新手教学 请试穿一下左侧的服装
                break;
            case DressUpState.ClothesPress :
                DressUpTask dut = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
                //有任务进行任务
                if (dut.GetEnterJuqing())
                {
                    DelegateEvent.SendDressStateChange(DressUpState.TaskSubmit);
                }
                else
                {
                    DelegateEvent.SendDressStateChange(DressUpState.HomePage);
                    DressUpHomePageMove dup = FindObjectOfType(typeof(DressUpHomePageMove)) as DressUpHomePageMove;
                    dup.ShowXG (false);
                }
                break;
            case DressUpState.Drama :
                break;
            case DressUpState.DressUpLibrary :
                break;
            case DressUpState.HomePage :
                break;
            case DressUpState.MainMenu :
                break;
            case DressUpState.Mall :
                break;
            case DressUpState.TaskOver :
                break;
        }
        DressGameControl dgc = FindObjectOfType(typeof(DressGameControl)) as DressGameControl;
        dgc.SetTaskContentDisActive();
    }

    void SetBoxCollideResize()
    {
        BoxCollider bc = GetComponent<BoxCollider>();
        UISprite sp = transform.GetChild(0).GetComponent<UISprite>();
        Vector4 v = sp.drawingDimensions;
        // drawingDimensions holds left, bottom, right and top, so (-50,-20,50,20) gives a 100 by
        // 40 collider.
        bc.size = new Vector2(v.z-v.x,v.w-v.y);

    }

}

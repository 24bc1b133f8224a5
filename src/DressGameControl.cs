/*
 * Runs the dress-up screen as a state machine. Start shows only the home page and main menu. After
 * that, each state raised through DelegateEvent.SendDressUpState reaches SendDressUpState. That
 * method hides the shared panels, shows the ones the new state needs and drives helper components
 * it finds in the scene. The static sDressUpState is also read by other scripts such as
 * DressUpBackground. Inside the switch it still holds the state being left, so cases can act on
 * where the player came from. The new state is stored after the switch and passed on to child
 * listeners a frame later by DelaySendToChild.
 */
using UnityEngine;
using System.Collections;

public class DressGameControl : MonoBehaviour
{
    /// <summary>
    /// SetVisible skips any panel field left unassigned. The exceptions are goTaskSubmit,
    /// goClothesPress, goMainMenu, goHomePage and goTaskOver, which some cases also dereference
    /// directly, so these must be assigned.
    /// </summary>
    public GameObject goAid;
    public GameObject goClothesMatter;
    public GameObject goClothesPress;
    public GameObject goDrama;
    public GameObject goDressLibrary;
    public GameObject goHomePage;
    public GameObject goMainMenu;
    public GameObject goMall;
    public GameObject goTaskOver;
    public GameObject goPhoto;
    public GameObject goTaskSubmit;
    public GameObject goFingerGesture;
    public GameObject goMoto;
    /// <summary>
    /// Holds the current state for every script through the class. It is written at the end of
    /// SendDressUpState and by SetDressGameState.
    /// </summary>
    public static DressUpState sDressUpState;
    public GameObject goMallBackPicture;
    public GameObject goTaskTip;
    public GameObject goTaskContent;
    /// <summary>
    /// ShowHudie switches these together, and each element needs a Hudie component. HideAllObject
    /// does not touch them, so they keep their last setting across states.
    /// </summary>
    public GameObject[] goHudie;

    void Start()
    {
        // The mote collider starts disabled, and the Photo case is the only one that turns it on.
        SetMoteCollideActive(false);
        // The handler is removed again in OnDestroy, so the static event does not keep calling a
        // destroyed instance.
        DelegateEvent.SendDressUpState += SendDressUpState;
        // A load of this scene starts as the launch does, not in the state of the scene left.
        sDressUpState = DressUpState.Init;
        // goMoto keeps whatever active state it has in the scene, because HideAllObject leaves it
        // alone.
        HideAllObject();
        SetVisible(goHomePage,true);
        SetVisible(goMainMenu,true);
    }

    void OnDestroy()
    {
        DelegateEvent.SendDressUpState -= SendDressUpState;
    }

    void Update()
    {
    }
    /**
	* <description>
	* 各状态处理逻辑
	* 发放事件通知子类状态改变 
	* </description>
	* <param name="dus"></param>
	*/
    void SendDressUpState(DressUpState dus)
    {
        // Every state starts from the same blank set of panels. goMoto, goHudie and goTaskContent
        // are not in that set, so a case either sets goMoto itself or leaves it as it was, as
        // ClothesMatter and TaskOver do.
        HideAllObject();
        // A value with no case here, such as Init, leaves every panel from HideAllObject hidden.
        switch (dus)
        {
            case DressUpState.Aid :
                SetVisible(goAid,true);
                SetVisible(goMoto,false);
            DressupGlobalHuchi.SetDressupGlobalHuchiActive();
                break;
            case DressUpState.ClothesMatter :
                SetVisible(goClothesMatter,true);
                DressUpTask dutt = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
                // The story flag from DressUpTask decides whether the task tip is shown over the
                // item list.
                if (dutt.GetEnterJuqing())
                {
                    SetVisible(goTaskTip,true);
                }
                else
                {
                    SetVisible(goTaskTip,false);
                }
                // The ClothesPress panel stays visible behind the ClothesMatter list.
                SetVisible(goClothesPress,true);
                break;
            case DressUpState.ClothesPress :
                SetVisible(goClothesPress,true);
                SetVisible(goHomePage,true);
                SetVisible(goMainMenu,true);
                DressUpClothesPressMove ducpm = goClothesPress.GetComponent<DressUpClothesPressMove>();
                ducpm.ShowXG();
                // Coming back from the ClothesMatter list keeps that list on screen. binit makes
                // SetToEndPosition run only on the first such return. When the press mover reports
                // bcurrentVisible as false, the list is hidden again with HideXG.
                if(sDressUpState == DressUpState.ClothesMatter)
                {
                    SetVisible(goClothesMatter,true);
                    DressUpClothesMatterMove ducmm = FindObjectOfType(typeof(DressUpClothesMatterMove)) as DressUpClothesMatterMove;
                    ducmm.init();
                    if(!ducmm.binit)
                    {
                        ducmm.binit = true;
                        ducmm.SetToEndPosition();
                    }
                    if(!ducpm.bcurrentVisible)
                    {
                        ducmm.HideXG();
                    }
                }
                SetVisible(goMoto,true);
                DressUpTask dut = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
                if (dut.GetEnterJuqing())
                {
                    SetVisible(goTaskTip,true);
                }
                else
                {
                    SetVisible(goTaskTip,false);
                }
                // The butterflies are shown only while a task of story node JuQingNode2 is played.
                if(dut.GetEnterJuqing() && dut.currentTask.sjuqingName == "JuQingNode2" )
                {
                    ShowHudie(true);
                }
                // When coming back from TaskSubmit, the submit panel is switched back on directly.
                // From any other state the home page mover is hidden instead.
                if(sDressUpState == DressUpState.TaskSubmit )
                {
                    goTaskSubmit.SetActive(true);
                }
                else
                {
                    DressUpHomePageMove dup = FindObjectOfType(typeof(DressUpHomePageMove)) as DressUpHomePageMove;
                    dup.HideXG(false);
                }

                // Makes the first child of goMoto draggable one frame later; the HomePage case
                // removes the drag component again.
                StartCoroutine(DelayHandleDragMote(true));
                break;
            case DressUpState.Drama :
                ShowHudie(false);
                SetVisible(goDrama,true);
                SetVisible(goMoto,false);
            DressupGlobalHuchi.SetDressupGlobalHuchiActive();
                // Every DressUpDrama in the scene refreshes its task button, not just the first
                // one found.
                DressUpDrama [] dud = (DressUpDrama [])FindObjectsOfType(typeof(DressUpDrama));
                foreach (DressUpDrama dd in dud)
		        {
			        dd.UpdateTaskButton();
		        }
                break;
           case DressUpState.DressUpLibrary :
                SetVisible(goDressLibrary,true);
                SetVisible(goMoto,false);
            DressupGlobalHuchi.SetDressupGlobalHuchiActive();
                break;
           case DressUpState.HomePage :
                SetVisible(goHomePage,true);
                SetVisible(goMoto,true);
                SetVisible(goMainMenu,true);
                SetVisible(goClothesPress,true);
                // The press mover is hidden with HideXG only when arriving from a state other than
                // Drama, DressUpLibrary, Aid, Mall or Photo, for example from ClothesPress or
                // MainMenu.
                if(sDressUpState != DressUpState.Drama && sDressUpState != DressUpState.DressUpLibrary &&
                   sDressUpState != DressUpState.Aid && sDressUpState != DressUpState.Mall &&
                    sDressUpState != DressUpState.Photo)
                {
                    DressUpClothesPressMove ducpm1 = FindObjectOfType(typeof(DressUpClothesPressMove)) as DressUpClothesPressMove;
                    ducpm1.HideXG();
                }
                DressUpHomePageMove duhpm = FindObjectOfType(typeof(DressUpHomePageMove)) as DressUpHomePageMove;
                if (sDressUpState == DressUpState.MainMenu || sDressUpState == DressUpState.DressUpLibrary ||
                    sDressUpState != DressUpState.Aid || sDressUpState != DressUpState.Mall ||
                    sDressUpState != DressUpState.Photo)
                {
                    duhpm.SetToStartPosition();
                }
                else if (sDressUpState == DressUpState.ClothesPress || sDressUpState == DressUpState.Drama)
                {
                    duhpm.SetToStartPosition ();
                }
                DressupGlobalHuchi.SetDressupGlobalHuchiActive();
                // Removes, one frame later, the UIDragObject that was added on entering
                // ClothesPress.
                StartCoroutine(DelayHandleDragMote(false));
                break;
           case DressUpState.MainMenu :
                SetVisible(goMainMenu,true);
                SetVisible(goHomePage,true);
                SetVisible(goMoto,true);
                ChekUIXG2 cu2 = goMainMenu.GetComponent<ChekUIXG2>();
                cu2.ShowXG();
                DressUpHomePageMove duhpe = goHomePage.GetComponent<DressUpHomePageMove>();
                // MainMenu moves the home page mover to its end position, and the HomePage case
                // calls SetToStartPosition on it.
                duhpe.SetToEndPosition();
            DressupGlobalHuchi.SetDressupGlobalHuchiActive();
                break;
           case DressUpState.Mall :
                SetVisible(goMall,true);
                SetVisible(goMallBackPicture,true);
                SetVisible(goMoto,false);
            DressupGlobalHuchi.SetDressupGlobalHuchiActive();
                break;
           case DressUpState.TaskOver :
            ShowHudie(false);
                SetVisible(goTaskOver,true);
            DressupGlobalHuchi.SetDressupGlobalHuchiActive();
                DressUpTaskRecord dutr = FindObjectOfType(typeof(DressUpTaskRecord)) as DressUpTaskRecord;
                dutr.HandleJuqingShow();
                UISprite sp = goTaskOver.transform.FindChild("Texture_over").GetComponent<UISprite>();
                DressUpTask dutt1 = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
                // GetTaskState picks the branch. Success shows sprite ui_renwu1 and records the
                // story and task names via SetTaskHandleState; failure shows ui_renwu2. Both
                // branches fill the comment label from GetTaskOverMessage.
                bool bsuccess = dutt1.GetTaskState();
                if (bsuccess)
                {
                    UILabel ul = goTaskOver.transform.FindChild("Texture_comment").FindChild("Label").GetComponent<UILabel>();
                    ul.text = dutt1.GetTaskOverMessage(bsuccess);
                    DressUpXinshou duxs = FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;
                    sp.spriteName = "ui_renwu1";
                    DressUpTaskRecord dutrr = FindObjectOfType(typeof(DressUpTaskRecord)) as DressUpTaskRecord;
                    dutrr.SetTaskHandleState(dutt1.currentTask.sjuqingName, dutt1.currentTask.staskName);
                    //发送主线任务奖励
                    if (dutt1.currentTask.staskName == "juQingNodeBt3" )
                    {
                        WindowPopup wp = FindObjectOfType(typeof(WindowPopup)) as WindowPopup;
                        wp.ShowTaskAward(true);
                    }
                }
                else
                {
                    UILabel ul = goTaskOver.transform.FindChild("Texture_comment").FindChild("Label").GetComponent<UILabel>();
                    ul.text = dutt1.GetTaskOverMessage(bsuccess);
                    sp.spriteName = "ui_renwu2";
                    // A failure in task juQingNodeBt2 of story node JuQingNode4 is the only
                    // failure that calls ShowBuyToMall.
                    if (dutt1.currentTask.sjuqingName == "JuQingNode4" && dutt1.currentTask.staskName == "juQingNodeBt2")
                    {
                        WindowPopup wp = FindObjectOfType(typeof(WindowPopup)) as WindowPopup;
                        wp.ShowBuyToMall(true);
                    }
                }
                // This runs on both outcomes, after every read of currentTask above.
                dutt1.SetNotEnterJuqing();
    
                break;
           case DressUpState.Photo :
                SetVisible(goPhoto,true);
                SetVisible(goFingerGesture,true);
                SetMoteCollideActive(true);
            DressupGlobalHuchi.SetDressupGlobalHuchiActive();
                // OpenCamera is called on the first useCamera found, so one must exist in the
                // scene.
                useCamera uc1 = FindObjectOfType(typeof(useCamera)) as useCamera;
                uc1.OpenCamera();
                break;
           case DressUpState.TaskSubmit :
                SetVisible(goMainMenu,true);
                SetVisible(goTaskSubmit,true);
            DressupGlobalHuchi.SetDressupGlobalHuchiActive();
                DressUpTask dutt2 = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
                SetVisible(goTaskTip,true);
                SetVisible(goMoto,true);
                DressUpSubmitMove dusm = goTaskSubmit.GetComponent<DressUpSubmitMove>();
                // binit guards init, so the submit mover is set up only once however often
                // TaskSubmit is entered.
                if(!dusm.binit)
                {
                    dusm.init();
                    dusm.binit = true;
                }             
                dusm.ShowXG(false);
                // Unless the leave flag is set, the ClothesPress panel is shown behind with its
                // mover hidden. The flag is then reset, and SetTaskSubmit(true) is recorded;
                // DressUpAid reads that to send its back button to TaskSubmit.
                if (!dutt2.GetleaveTaskSubmit())
                {
                    SetVisible(goClothesPress,true);
                    DressUpClothesPressMove ducpm1 = goClothesPress.GetComponent<DressUpClothesPressMove>();
                    ducpm1.HideXG();
                }
                dutt2.SetleaveTaskSubmit(false);
                dutt2.SetTaskSubmit(true);

                break;
        }
        sDressUpState = dus;
        // The coroutine runs on this component, so deactivating its GameObject or destroying it
        // before the next frame drops the child notification.
        StartCoroutine(DelaySendToChild(dus));
    }

    /**
    * <description>
	* 显示蝴蝶函数 
	* </description>
	 */
    public void ShowHudie(bool isShow)
    {
        // An empty array does nothing. An element without a Hudie component makes GetComponent
        // return null and the call throw.
        for (int index= 0; index < goHudie.Length; index++)
        {
            goHudie[index].SetActive(isShow);
            goHudie[index].GetComponent<Hudie>().ShowHudie (isShow);
        }
    }
    /**
	* <description>
	* 设置Mote碰撞盒是否可用
	* 摄像中使用了遮罩，导致碰撞检测失效 需要实时设置 
	* </description>
	* <param name="isactive">
	* is true, mote碰撞盒是有效的;否则无效
	*</param>
	*/
    void SetMoteCollideActive(bool isactive)
    {
        // The model is looked up by the name mote on each call, so an object with exactly that
        // name and a BoxCollider must exist.
        GameObject go = GameObject.Find("mote");
        go.transform.GetComponent<BoxCollider>().enabled = isactive;
    }

    /**
	* <description>
	* 我也不知道为什么要延时一帧 
	* </description>
	* <param name="isDrag"></param>
	*/
    IEnumerator DelayHandleDragMote(bool isDrag)
    {
        // Yielding any plain value resumes on the next frame, after the panels switched this frame
        // are active.
        yield return 1;
        if (isDrag)
        {
            // Added on entering ClothesPress unless it is already there; destroyed on HomePage.
            UIDragObject udo = goMoto.transform.GetChild(0).GetComponent<UIDragObject>();
            if (udo == null)
                udo = goMoto.transform.GetChild(0).gameObject.AddComponent<UIDragObject>();
            // Targeting the child itself makes dragging move that child rather than one of its
            // parents.
            udo.target = goMoto.transform.GetChild(0);
        }
        else
        {
            UIDragObject udo = goMoto.transform.GetChild(0).GetComponent<UIDragObject>();
            Destroy(udo);
        }
    }
    /**
	* <description>
	* 延时发送状态事件给子类 
	* </description>
	* <param name="dus"></param>
	* <returns></returns>
	*/
    IEnumerator DelaySendToChild(DressUpState dus)
    {
        // Child listeners get the state after sDressUpState and the panels have already changed.
        yield return 1; 
        DelegateEvent.SendDressStateChangeChild(dus);
    }
    /**
	* <description>
	* 隐藏子类对象 
	* </description>
	*/
    void HideAllObject()
    {
        SetVisible(goAid, false);
        SetVisible(goClothesMatter, false);
        SetVisible(goClothesPress, false);
        SetVisible(goDrama, false);
        SetVisible(goDressLibrary, false);
        SetVisible(goHomePage, false);
        SetVisible(goMainMenu, false);
        SetVisible(goMall, false);
        SetVisible(goMallBackPicture,false);
        SetVisible(goTaskOver, false);
        SetVisible(goPhoto, false);
        SetVisible(goTaskSubmit, false);
        SetVisible(goTaskTip,false);
        SetVisible(goFingerGesture,false);
        

    }
    /**
	* <description>
	* 设置对象是否可用 
	* </description>
	* <param name="gobject">GameObject</param>
	* <param name="isActive">Boolean</param>
	*/
    void SetVisible(GameObject gobject, bool isActive)
    {
        // A panel left unassigned in the inspector is skipped instead of throwing.
        if (gobject != null)
        {
            gobject.SetActive(isActive);
        }

    }
    /**
	* <description>
	* 设置当前的状态 
	* </description>
	* <param name="dus"></param>
	*/
    public static void SetDressGameState(DressUpState dus)
    {
        // Only the stored state changes: no panel is shown or hidden and no event is raised. The
        // next SendDressUpState therefore treats this value as the state being left.
        sDressUpState = dus;
    }

    public void SetTaskContentDisActive()
    {
        // Called after item and background clicks, and has no null check, so goTaskContent must be
        // assigned.
        goTaskContent.SetActive(false);
    }

    


}

/*
 * Handles clicks and drags on a help page. The back button returns to TaskSubmit or HomePage and
 * sets the matching background. A drag reports this page's index to the DressUpAidProgress
 * component two levels up, which must exist there.
 */
using UnityEngine;

public class DressUpAid : MonoBehaviour {

    public int iIndex = 0;   //帮助图片显示索引
    private DressUpAidProgress duap;   

	// Use this for initialization
	void Start () {	
        duap = transform.parent.parent.GetComponent<DressUpAidProgress>();
	}

    /**
    * <description>
    * 插入点击事件
    * </description>
    */
    void OnClick()
    {
        if ("Button_back" == gameObject.name)
        {
            DressUpTask dut = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
            if (dut.GetTaskSubmit())
            {
                DelegateEvent.SendDressStateChange(DressUpState.TaskSubmit);
                dut.SetTaskSceneBackground(dut.currentTask.staskBackgroundImg);
            }
            else
            {
                DelegateEvent.SendDressStateChange(DressUpState.HomePage);
                dut.SetTaskSceneBackground ("bj_woshi");
            }
            
        }
    }

    void OnDrag()
    {
        duap.SetSpsStateSelect(iIndex);
    }
}

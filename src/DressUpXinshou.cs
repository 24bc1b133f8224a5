/*
 * Runs a step-by-step tutorial driven by a PlayerPrefs flag. Unless that flag is 1, Start shows
 * the first hint and hides the goXinShouYinCang objects except entries 9 and 10. ShowXinShouTip
 * then moves through the hints one step at a time, turning on only the requested sprite and
 * turning off the rest, with extra effects for some steps. SetXinshoujiaoxueOver stores the flag,
 * shows every goXinShouYinCang object and tells the DressUpTask to skip its story entry.
 */
using UnityEngine;

public class DressUpXinshou : MonoBehaviour {
	public GameObject[] goSprite;
	public GameObject[] goXinShouYinCang;
	public GameObject goLianYiQun;
	public GameObject goTask;
	public GameObject goMengBan;

    public int icurrentIndex;
	int ixinShouJiaoXueTip;
	public bool bxinShouJiaoXueTip;

	// Use this for initialization
	void Start () {
		readXinshouTip();
	}

	// Update is called once per frame
	void Update () {
	
	}

    // 新手教学，默认开启
	void readXinshouTip(){
		// GetInt returns 0 when the key is absent, so a fresh install starts the tutorial.
		ixinShouJiaoXueTip=PlayerPrefs.GetInt("syvarel.xinshoujiaoxue");
		if (ixinShouJiaoXueTip!=1) {
			bxinShouJiaoXueTip=true;
			ShowXinShouTip(0);
			ShowXinshouYincang(false);

            // 显示隐藏的重要NPC
            ShowXinshouYincangindex(10, true);
            ShowXinshouYincangindex(9, true);

		}else{
			this.gameObject.transform.GetChild(0).gameObject.SetActive(false);

			ShowXinshouYincang(true);
		}
	}

  //  应用外部使用，强制结束新手教学
	public void SetXinshoujiaoxueOver(){
		// Storing 1 makes readXinshouTip take the finished branch on later launches.
		PlayerPrefs.SetInt("syvarel.xinshoujiaoxue",1);
		bxinShouJiaoXueTip=false;
		this.gameObject.transform.GetChild(0).gameObject.SetActive(false);

		ShowXinshouYincang(true);

		DressUpTask task=FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
		task.SetNotEnterJuqing();

	}

    // 显示对应步骤的新手提示
	public void ShowXinShouTip(int index){
		if (bxinShouJiaoXueTip==false) {
			return;
		}
		// Steps only move forward by exactly one. With icurrentIndex 3, index 4 passes, while 3, 2
		// or 6 return early. An index of -1 skips both checks, matches no slot and so hides every
		// hint sprite.
		if (icurrentIndex>index-1&&index!=-1) {
			return;
		}else if(index!=-1&&index!=icurrentIndex+1){
			return ;
		}
        // 外部显示请求显示对应步骤，其他步骤均隐藏；没有外部请求，不往下传递包括聊衣群等任务和自鉴赏等皆不能做，必须引导过来。
		for (int i=0; i<goSprite.Length; i++) {

			if(goSprite[i]!=null)
			{
				if(i==index){
					goSprite[i].SetActive(true);

                    // 为了引导聊衣群。如果做到索引2，需要显示蒙板，防止点击其他地方。
					if(i==2){
						ShowMengBan(true);
					}

                    // 为了引导衣橱，如果4显示，需要把衣橱显示出来
					if(i==4){
						goXinShouYinCang[3].SetActive(true);
					}

                    // 为了隐藏点击装扮库提示
					if(i==5){
						goSprite[12].SetActive(false);
					}else if(i==8){
                        // 为了显示点击换背景提示
						ShowXinshouYincangindex(8,true);
					}else if(i==10){
                        // 为了显示点击隐藏换背景提示
						ShowXinshouYincangindex(7,true);
					}
				}else{
					goSprite[i].SetActive(false);
				}
			}
		}

		// A -1 call leaves the counter unchanged, so the next accepted step is still
		// icurrentIndex+1.
		if (index!=-1) {
			icurrentIndex=index;
		}

	}

  // 隐藏对应步骤的新手提示
	public void HideXinshouTip(int index){
		goSprite[index].SetActive(false);
	}

  // 为了教学显示聊衣群
	void setLianyiqunActive(){
		goLianYiQun.SetActive(true);
	}

    // 为教学显示点击任务
	void setTaskActive(){
		goTask.SetActive(true);
	}

  // 让3D衣橱可见
	public void ShowXinshouYincang(bool isvisible){
		for (int icount=goXinShouYinCang.Length,i=0; i<icount; i++) {
			if(goXinShouYinCang[i]!=null)
				goXinShouYinCang[i].SetActive(isvisible);
		}
	}

   // 让3D衣橱对应的物体可见
	public void ShowXinshouYincangindex(int index,bool isvisible){
		goXinShouYinCang[index].SetActive(isvisible);

	}
	// 让蒙板显示或隐藏。显示范围小于页面尺寸
	public void ShowMengBan(bool isshow){
		goMengBan.SetActive(isshow);
	}

  // 获取蒙板是否显示
	public bool GetMengbanActiveState(){
		return goMengBan.activeSelf;
	}
}

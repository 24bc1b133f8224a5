/*
 * Runs the dress-up game's task flow. Once loaded, it pulls task series and cloth placement data
 * from ReadConfig and pushes each cloth's scaled position, layer and exist condition onto the
 * matching button under the category transforms. When a task is chosen, SetCurrentTask clears its
 * selection flags, sets the backdrop and starts the timed dialogue, which HandleJuqingDuiBai shows
 * one line per tick until it opens the accept panel. While the player dresses the model,
 * UpdateTaskState records each selection on currentTask. GetTaskState then checks the base outfit
 * rules and the task's cloth sets, flags the task button as done and resets the shoe slot.
 */
using System;
using System.Collections;
using System.Linq;
using System.Timers;
using UnityEngine;
public class DressUpTask : MonoBehaviour {
	/// <summary>
	/// TaskSeriess entries from ReadConfig; stays null until InitAl runs, one second after Start.
	/// </summary>
	ArrayList al;
	/// <summary>
	/// Cloth entries from ReadConfig, read by HandleCSVMessage to place each clothing button.
	/// </summary>
	ArrayList alCloths;
	ReadConfig rc;
	/// <summary>
	/// Task being played; SetCurrentTask replaces it with the matching task from al, or with a
	/// fresh Task if no name matches.
	/// </summary>
	public Task currentTask;
	/// <summary>
	/// The first child of each category transform holds the buttons that HandelCloth looks up by
	/// name.
	/// </summary>
	public Transform tsFaxing;
	bool bhandleFaxing;
	public Transform tsLianyiqun;
	bool bhandleLianyiqun;
	public Transform tsShangyi;
	bool bhandleShangyi;
	public Transform tsShipin;
	bool bhandleShipin;
	public Transform tsWaitao;
	bool bhandleWaitao;
	public Transform tsWazi;
	bool bhandleWazi;
	public Transform tsXiazhuang;
	bool bhandleXiazhuang;
	public Transform tsXiezi;
	bool bhandleXiezi;
	public GameObject goPingFenMengBan;
	public GameObject goJuqingMengBan;
    public GameObject goTaskSceneBackImage;
	public GameObject goTaskJuqingText;
	/// <summary>
	/// Lines of the active dialogue; null until SetJuqingDaibaiText finds a matching task, which
	/// SetJuqingSpeed checks before restarting playback.
	/// </summary>
	dialogue[] juqingDialog;
	public GameObject goMen;
	public GameObject goWomen;
	public GameObject goTaskJieShou;
    /// <summary>
    /// Seconds between dialogue ticks; SetJuqingDaibaiText sets it to 5, while SetJuqingSpeed takes
    /// its own value as a parameter.
    /// </summary>
    float speed = 1;
    /// <summary>
    /// Index of the next dialogue line to show; only SetJuqingDaibaiText resets it to 0.
    /// </summary>
    int icurrentIndex = 0;
    //进入剧情
    bool benterJuqing = false;
	//剧情没有什么用开发过程中遗留
	bool btaskSelect = false;
	//剧情没有什么用开发过程中遗留
	bool btaskSubmit = false;
	//剧情没有什么用开发过程中遗留
	bool bleaveTaskSubmit=false;
	//与任务相关联NPC按钮
	GameObject goTaskButton;
    // Use this for initialization
	void Start () {
		currentTask = new Task ();
		rc = FindObjectOfType (typeof(ReadConfig)) as ReadConfig;
		//加载剧情数据
		Invoke ("InitAl", 1);
		ShowPingFenMengBan (false);
		ShowJuqingMengBan (false);

	}
	
	// Update is called once per frame
	void Update () {
		//esc 键 退出游戏 如果再服装界面
		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Home)) {
            // Outside these two states the keys do nothing here.
            if (DressGameControl.sDressUpState == DressUpState.icontrol || DressGameControl.sDressUpState == DressUpState.HomePage) {
				WindowPopup wp = FindObjectOfType (typeof(WindowPopup)) as WindowPopup;
				//退出游戏
				wp.ShowExitWindow (true);
			}
		}
		//剧情播放引导键盘鼠标，暂无作用
		if (Input.GetKeyDown (KeyCode.C)) {
			// Restarts playback at 3 s per line and 56 chars/s; D uses 7 s and 24 chars/s.
			SetJuqingSpeed(3);
		}
		if (Input.GetKeyDown (KeyCode.D)) {
			SetJuqingSpeed (7);
		}
	}
	/// <summary>
	/// Fills both lists from ReadConfig, then applies the cloth data to the buttons.
	/// HandleCSVMessage must come after alCloths is set.
	/// </summary>
	void  InitAl(){
		al = rc.GetTaskArrayList();
		alCloths = rc.GetPositionArrayList ();
		HandleCSVMessage ();
    }
    //得到加载的任务数据
    public string GetTaskSeriesMessage(string taskSeriesName)
    {
        // Returns the tip text of the first series whose name matches, or an empty string if none
        // does.
        for (int i = 0,icount=al.Count; i !=icount ; i++)
        {
            TaskSeriess tss = (TaskSeriess)al[i];
            if (tss.staskSeriesName == taskSeriesName)
            {
                return tss.staskTipText;
            }
        }
        return string.Empty;
    }
    //加载纸片剧情对白
    public void SetJuqingDaibaiText(GameObject goJuqingText,string taskSeriesName,string taskName){
		// Stops any dialogue still running before the new one starts.
		CancelInvoke ("HandleJuqingDuiBai");
		goTaskJuqingText = goJuqingText;
		int icount = al.Count;
		bool bfind = false;
		// bfind ends the outer loop once a task is found, so only the first matching task is
		// played.
		for (int i = 0; i < icount; i++) {
			if(bfind)break;
			TaskSeriess tss =(TaskSeriess)al[i];
			if(tss.staskSeriesName == taskSeriesName){
				for (int j = 0,jcount=tss.atask.Count; j < jcount; j++) {
					Task t = (Task)tss.atask[j];
					if(t.staskName == taskName){
						juqingDialog = t.dials;
						bfind = true;
                        icurrentIndex = 0;
						// The first tick runs at once, then one runs every 5 s. charsPerSecond on
						// the typewriter is not changed here.
						speed = 5;
						InvokeRepeating("HandleJuqingDuiBai",0,speed);
						break;
					}
				}
			}

		}
	}
	/// <summary>
	/// Runs on a repeating timer and shows one line per tick. Each name check toggles its figure on
	/// its own, so a speaker who matches neither name hides both figures.
	/// </summary>
	void HandleJuqingDuiBai(){
        string stext = string.Empty;
	    if(icurrentIndex <juqingDialog.Length)
        {
			if (juqingDialog[icurrentIndex].speopleName == "苏妍") {
				ShowWomen (true);
			} else {
				ShowWomen (false);
			}
			if (juqingDialog[icurrentIndex].speopleName == "君昊") {
				ShowMen (true);
			} else {
				ShowMen (false);
			}
            stext += juqingDialog[icurrentIndex].speopleName + ":\n"
                + juqingDialog[icurrentIndex].scontent + "\n";
			// The typewriter is reset so the new text types out from the start.
			UILabel ul = goTaskJuqingText.transform.GetComponent<UILabel> ();
            ul.text = stext;
			TypewriterEffect tpe =goTaskJuqingText.transform.GetComponent<TypewriterEffect> ();
			tpe.mReset=true;
            icurrentIndex++;

        }else{
			// After the last line, the accept panel opens, the timer stops, and tutorial tip 2
			// shows if a DressUpXinshou exists.
			goTaskJieShou.SetActive (true);
			CancelInvoke ("HandleJuqingDuiBai");
			DressUpXinshou duxs= FindObjectOfType (typeof(DressUpXinshou)) as DressUpXinshou;
			if(duxs != null){
				duxs.ShowXinShouTip(2);
			}
			
        }
    }
	//显示主角君昊
	void ShowMen(bool bvisible){
		goMen.SetActive (bvisible);
	}
	//显示主角苏妍
	void ShowWomen(bool bvisible){
		goWomen.SetActive (bvisible);
	}
	//显示两个主角与剧情无关的方法其实是一样的只不过传递的值不同而已
	public void ShowMenAndWomen(bool bvisible){
		ShowMen (bvisible);
		ShowWomen (bvisible);
	}
	void ShowTaskJieShou(bool bvisible){
		goTaskJieShou.SetActive (bvisible);
	}
	//显示剧情用的纸片
	public void ShowJuqingMengBan(bool bvisible){
        goJuqingMengBan.SetActive(bvisible);
    }
	//检测是否显示剧情用的纸片，暂无作用
	public bool GetJuqingMengBanVisible (){
		return goJuqingMengBan.activeSelf;
	}
	//停止剧情的自动对白
	public void StopJuqingPangbai(){
		CancelInvoke ("HandleJuqingDuiBai");
	}
	//剧情对白加速
	void SetJuqingSpeed(float speed){
		// No dialogue has been started yet.
		if (juqingDialog == null)
			return;
		// Restarts playback at the current index without rewinding, so the line after the last one
		// shown appears at once. Example: speed 3 gives (10-3)*8 = 56 chars/s and one line every 3
		// s.
		UILabel ul = goTaskJuqingText.transform.GetComponent<UILabel> ();
		ul.text = string.Empty;
		CancelInvoke ("HandleJuqingDuiBai");
		TypewriterEffect tpe=goTaskJuqingText.transform.GetComponent<TypewriterEffect> ();
		tpe.charsPerSecond=(int)((10-speed)*8);
		InvokeRepeating ("HandleJuqingDuiBai", 0, speed);
	}
	//加速剧情对白
	public void SetAcceleratedSpeed(){
		// Does nothing once every line has been shown, so the accept panel is not brought up a
		// second time.
		if (icurrentIndex< juqingDialog.Length) {
			SetJuqingSpeed (3);
		}
	}
	//设置当前任务进入剧情，任务出来剧情数据~即处理剧情控制流程
	public void SetCurrentTask(string taskSeriesName,string taskName){
		// Set before the lookup, so judging is turned on even if no task matches.
		benterJuqing =true;
		currentTask = new Task ();
		int i = 0;
		for (int icount = al.Count; i < icount; i++) {
			TaskSeriess tss = (TaskSeriess)al [i];
			if (tss.staskSeriesName == taskSeriesName) {
				int j = 0;
				for (int jcount = tss.atask.Count; j < jcount; j++) {
					Task t = (Task)tss.atask [j];
					if (t.staskName == taskName) {
						currentTask = t;
						//任务开始时模特没穿衣服，清除上次的选择状态
						ClothBaseCombination cbc = t.clothBaseCombination;
						// Clears the flags in the four base sets and in every task set, so choices
						// from a past run are not counted.
						foreach (ClothSeries cs in new ClothSeries[]{cbc.csLianyiqun, cbc.csShangyiKuzi, cbc.csWaitaoKuzi, cbc.csXie}.Concat (t.ClothSeriess)) {
							for (int k = 0; k < cs.ClothSelectStates.Length; k++) {
								cs.ClothSelectStates [k].bselect = false;
							}
						}
						SetTaskSceneBackground (tss.staskImg);
						break;
					}
				}		
			}
		}
		// Starts the dialogue at 7 s per line. The index is not reset here, so SetJuqingDaibaiText
		// must already have chosen the dialogue.
		SetJuqingSpeed (7);
	}
	//清除当前任务数据
	public void ClearCurrentTask(){
		// Only the shoe slot is cleared, so a shoe from this task cannot meet the shoe rule of the
		// next one.
		if (benterJuqing) {
			currentTask.clothBaseCombination.csXie.ClothSelectStates [0].sclothesName = string.Empty;
			currentTask.clothBaseCombination.csXie.ClothSelectStates [0].bselect = false;
		}
	}
	//设置纸片后的背景图
	public void SetTaskSceneBackground(string backimage){
		// Loads from Resources/ui_scene/<name>. If the texture is not found, the current backdrop
		// stays.
		Texture2D t2d =Resources.Load("ui_scene/"+backimage,typeof(Texture2D)) as Texture2D;
        if(t2d!=null)
        {
            goTaskSceneBackImage.GetComponent<UITexture>().mainTexture = t2d;
        }
    }
	//显示评分孟版
	public void ShowPingFenMengBan(bool isvisible){
		goPingFenMengBan.SetActive(isvisible);
	}
	//设置按钮引用
	public void SetTaskButton(GameObject gob){
		goTaskButton = gob;
		ShowMen (false);
		ShowWomen (false);
		ShowTaskJieShou (false);
	}
	//更新当前任务的数据方法核心主要通过对结果状态检测
	public void UpdateTaskState(string selectName,bool bselect){
		// Selections are ignored until a task has been entered.
		if (!benterJuqing) {
			return;
		}
		if (!currentTask.Equals(null) && !currentTask.ClothSeriess.Equals(null)) {
            HandleClothBaseCombination(selectName, bselect);
			for (int i = 0,icount= currentTask.ClothSeriess.Length;  i< icount; i++) {
				for(int j =0,jcount=currentTask.ClothSeriess[i].ClothSelectStates.Length ; j<jcount;j++){
					// Matches on the trimmed name in every task set, so one cloth can mark entries
					// in more than one set.
					if(currentTask.ClothSeriess[i].ClothSelectStates[j].sclothesName == selectName.Trim()){
						currentTask.ClothSeriess[i].ClothSelectStates[j].bselect = bselect;
					}
				}
			}
        }
    }
    //处理当前衣服组合状态，如chand0 和xie0，更新数据基础
    private void HandleClothBaseCombination(string selectName, bool bselect)
    {
	    // An index of 0 means the name starts with that prefix. A matching piece fills slot 0 of
	    // its base set, with the name and flag.
	    if(GetLianYiQunIndex(selectName) ==0)
        {
			currentTask.clothBaseCombination.csLianyiqun.ClothSelectStates[0].sclothesName = selectName;
			currentTask.clothBaseCombination.csLianyiqun.ClothSelectStates[0].bselect = bselect;
        }
		if (GetShangYiIndex (selectName) == 0) {
			currentTask.clothBaseCombination.csShangyiKuzi.ClothSelectStates [0].sclothesName = selectName;
			currentTask.clothBaseCombination.csShangyiKuzi.ClothSelectStates [0].bselect = bselect;
		}
		if (GetWaiTaoIndex (selectName) == 0) {
			currentTask.clothBaseCombination.csWaitaoKuzi.ClothSelectStates [0].sclothesName = selectName;
			currentTask.clothBaseCombination.csWaitaoKuzi.ClothSelectStates [0].bselect = bselect;
		}

		// A bottom piece fills slot 1 of both top-and-bottom and outer-and-bottom, so one bottom
		// counts toward either pairing.
		if (GetXiaZhuangIndex (selectName) == 0) {
			currentTask.clothBaseCombination.csShangyiKuzi.ClothSelectStates [1].sclothesName = selectName;
			currentTask.clothBaseCombination.csShangyiKuzi.ClothSelectStates [1].bselect = bselect;
			currentTask.clothBaseCombination.csWaitaoKuzi.ClothSelectStates [1].sclothesName = selectName;
			currentTask.clothBaseCombination.csWaitaoKuzi.ClothSelectStates [1].bselect = bselect;
		}
        //检查xie放在所有判断之后，因为xie0 在其他任务中存在
	    if(GetXieZiIndex(selectName) ==0)
        {
			currentTask.clothBaseCombination.csXie.ClothSelectStates[0].sclothesName = selectName;
			currentTask.clothBaseCombination.csXie.ClothSelectStates[0].bselect = bselect;
        }
    }
	//lianyiqun23 lianyiqun26 shangyi34 shangyi36 shangyi37 这几个衣服如果穿上就 不用去按其他的基础件了。如果都按了就说明任务结束了 这里处理的问题
	bool GetSpecifyModify(string clothName){
		// True only on an exact match with one of the five names.
		bool b = false;
		if (clothName == "lianyiqun23" || clothName == "lianyiqun26" 
			|| clothName == "shangyi34" || clothName == "shangyi36" || clothName == "shangyi37") {
			b= true;
		}
		return b;
	}
	//获取当前任务的衣服组合状态
	bool GetClothBaseCombinationState(){
		// Returns true at once if any special piece from the task sets is selected, whatever the
		// base sets hold.
		int icount = currentTask.ClothSeriess.Length;
		bool bspecifyModify = false;
		for (int i = 0; i <icount; i++) {
			for(int j=0,jcount=currentTask.ClothSeriess[i].ClothSelectStates.Length;j<jcount;j++){
				if(GetSpecifyModify(currentTask.ClothSeriess[i].ClothSelectStates[j].sclothesName)&&
					currentTask.ClothSeriess[i].ClothSelectStates[j].bselect){
					bspecifyModify =true;
					break;
				}
			}
			if(bspecifyModify)break;
		}
		if (bspecifyModify) {
			return  true;
		}
		// Otherwise the shoe is required: with no shoe selected the outfit fails whatever else is
		// worn.
		if(!currentTask.clothBaseCombination.csXie.ClothSelectStates[0].bselect){
			return false;
		}
		// With a shoe on, a one-piece dress is enough.
		if (currentTask.clothBaseCombination.csLianyiqun.ClothSelectStates[0].bselect) {
			return true;
		}
		bool bovertype=true;
		// Both slots must be selected. Example: top selected but bottom not gives false, so the
		// outer pairing is tried next.
		for (int i = 0; i < 2; i++) {
			bovertype = currentTask.clothBaseCombination.csShangyiKuzi.ClothSelectStates [i].bselect;
			if (!bovertype) {
				break;
			}
		}
		if (bovertype) {
			return true;
		}
		bool booutertype=true;
		for (int i = 0; i < 2; i++) {
			booutertype = currentTask.clothBaseCombination.csWaitaoKuzi.ClothSelectStates [i].bselect;
			if (!booutertype) {
				break;
			}
		}
		if (booutertype) {
			return true;
		}
		return false;
	}
	#region get index
	/// <summary>
	/// Each helper returns the index of the prefix in the name, or -1 if absent; callers test for
	/// 0, meaning the name starts with it.
	/// </summary>
	int GetFaXingIndex(string selectName){
		return selectName.IndexOf("faxing");
	}
	int GetLianYiQunIndex(string selectName){
		return selectName.IndexOf("lianyiqun");
	}
	int GetShangYiIndex(string selectName){
		return selectName.IndexOf("shangyi");
	}
	int GetShiPinIndex(string selectName){
		return selectName.IndexOf("shipin");
	}
	int GetWaiTaoIndex(string selectName){
		return selectName.IndexOf("waitao");
	}
	int GetWaZiIndex(string selectName){
		return selectName.IndexOf("wazi");
	}
	int GetXiaZhuangIndex(string selectName){
		return selectName.IndexOf("xiazhuang");
	}
	int GetXieZiIndex(string selectName){
		// Also matches any name that merely contains the prefix, but only index 0 counts in the
		// callers.
		return selectName.IndexOf("xie");
	}
	#endregion
	//获取当前任务的选择状态。
public bool GetTaskState(){
		bool b = true;
		// Outside a task, the check always passes.
		if (!benterJuqing) {
			return b;
		}
		// Base outfit rules come first; if they fail, the task sets are not checked.
		if (!GetClothBaseCombinationState()) {
			return false;
		}
		int icount = currentTask.ClothSeriess.Length;
		bool orderJudge = true;
		// Passes if any task set has every entry selected, apart from entries named "-1". Example:
		// set 0 is missing one piece and set 1 is complete, so the loop ends true on set 1.
		for (int i = 0; i < icount; i++) {
			// Each set is judged until one is fully worn. An empty ClothSeriess leaves orderJudge true.
			if(i > 0 && orderJudge){
				break;
			}
			orderJudge=true;
			for( int j=0,jcount=currentTask.ClothSeriess[i].ClothSelectStates.Length;j<jcount;j++){
				if(!currentTask.ClothSeriess[i].ClothSelectStates[j].bselect
                        && currentTask.ClothSeriess[i].ClothSelectStates[j].sclothesName !="-1"){
					orderJudge = false;
				}
			}
			if(orderJudge){
				break;
			}
		}
		b = orderJudge;
		if(b){
		    // On success the linked NPC button's DressUpDrama is marked as finished.
		    goTaskButton.GetComponent<DressUpDrama>().bIsTaskOver = true;
		}
		// Runs on both success and failure, so the shoe slot is always empty for the next check.
		ClearCurrentTask ();
		return b;
	}
	//获取当前任务成功或失败的显示评分的相关语句
	public string  GetTaskOverMessage(bool bsuccess){
		// Picks the success or fail text of the current task for the rating screen.
		if (bsuccess) {
			return currentTask.ssuccessText;
		} else {
			return currentTask.sfailText;
		}
	}
	//获取内容的方法已废弃
	public string GetContent(){
		return currentTask.staskName;
	}
	//获取进入剧情数据，切换剧情状态功能也行
	public bool GetEnterJuqing(){
		return benterJuqing;
	}
	public void SetNotEnterJuqing(){
		benterJuqing  = false;
	}
	//下面的是没用的已经废弃
	public bool GetTaskSelect (){
		return btaskSelect;
	}
	public void SetTaskSelect(bool bselect){
		btaskSelect = bselect;
	}
	//下面的基本上也是没用的已经废弃
	public bool GetTaskSubmit (){
		return btaskSubmit;
	}
	public void SetTaskSubmit(bool bsubmit){
		btaskSubmit = bsubmit;
	}
	//引导教学的箭头控制相关
	public bool GetleaveTaskSubmit (){
		return bleaveTaskSubmit;
	}
	public void SetleaveTaskSubmit(bool leaveSubmit){
		bleaveTaskSubmit = leaveSubmit;
	}
	//处理加载的服装信息
	public void HandleCSVMessage(){
		// Applies each cloth entry in load order, so a later entry for the same button overwrites
		// an earlier one.
		for (int i = 0,icount=alCloths.Count; i < icount; i++) {
			Cloth cloth = (Cloth)alCloths[i];
			HandelCloth(cloth);
		}
	}
	public string HandleFaxing(string nodeName){
		return alCloths.Count.ToString();
	}
	//根据咱们道具的摆放对应的衣服的名称加载衣服对象的参数并增加判断方法
	void handleFaxing(Cloth clt){
		if (clt.sclothName.IndexOf ("faxing") == 0) {
			int kuiIndex = "faxing".Length;
			string clothName = "Button_fx"+ clt.sclothName.Substring (kuiIndex, clt.sclothName.Length - kuiIndex);
			if (tsFaxing.GetChild (0).FindChild (clothName) != null) {
				DressUpClothesMatter_faxing ducmf = tsFaxing.GetChild (0).FindChild (clothName).GetComponent<DressUpClothesMatter_faxing> ();
				ducmf.posX = converPosX (clt.iposx);
				ducmf.posY = converPosY (clt.iposy);
				ducmf.ilevel = clt.ishowlevel;
				ducmf.iexistCondition = (int)clt.cct;
				ducmf.initPosX = clt.iposx;
				ducmf.initPosY = clt.iposy;
			}
		}
	}
	//根据咱们道具的摆放对应的衣服的名称加载衣服对象的参数并增加判断方法
	void HandelCloth(Cloth clt){
		// The category is chosen by the name's prefix. The button name is "Button_fx" plus the
		// rest of the name; for example, "shangyi12" looks up "Button_fx12" under tsShangyi.
		if (clt.sclothName.IndexOf ("faxing") == 0) {
			int kuiIndex = "faxing".Length;
			string clothName = "Button_fx"+ clt.sclothName.Substring (kuiIndex, clt.sclothName.Length - kuiIndex);
			// Clothes with no matching button are skipped.
			if (tsFaxing.GetChild (0).FindChild (clothName) != null) {
				DressUpClothesMatter_faxing ducmf = tsFaxing.GetChild (0).FindChild (clothName).GetComponent<DressUpClothesMatter_faxing> ();
				ducmf.posX = converPosX (clt.iposx);
				ducmf.posY = converPosY (clt.iposy);
				ducmf.ilevel = clt.ishowlevel;
				// Only hairstyles also keep the unscaled config position in initPosX and initPosY.
				ducmf.iexistCondition = (int)clt.cct;
				ducmf.initPosX = clt.iposx;
				ducmf.initPosY = clt.iposy;
			}
		} else if (clt.sclothName.IndexOf ("lianyiqun") == 0) {
			int kuiIndex = "lianyiqun".Length;
			// Each branch below works the same way, looking in its own category transform with its
			// own component type.
			string clothName = "Button_fx"+ clt.sclothName.Substring (kuiIndex, clt.sclothName.Length - kuiIndex);
			if (tsLianyiqun.GetChild (0).FindChild (clothName) != null) {
				DressUpClothesMatter_lianyiqun ducml = tsLianyiqun.GetChild(0).FindChild (clothName).GetComponent<DressUpClothesMatter_lianyiqun> ();
				ducml.posX = converPosX (clt.iposx);
				ducml.posY = converPosY (clt.iposy);
				ducml.ilevel = clt.ishowlevel;
				ducml.iexistCondition = (int)clt.cct;
			}
		} else if (clt.sclothName.IndexOf ("shangyi") == 0) {
			int kuiIndex = "shangyi".Length;
			string clothName = "Button_fx"+ clt.sclothName.Substring (kuiIndex, clt.sclothName.Length - kuiIndex);
			if (tsShangyi.GetChild (0).FindChild (clothName) != null) {
				DressUpClothesMatter_shangyi ducmSy = tsShangyi.GetChild (0).FindChild (clothName).GetComponent<DressUpClothesMatter_shangyi> ();
				ducmSy.posX = converPosX (clt.iposx);
				ducmSy.posY = converPosY (clt.iposy);
				ducmSy.ilevel = clt.ishowlevel;
				ducmSy.iexistCondition = (int)clt.cct;
			}
		} else if (clt.sclothName.IndexOf ("shipin") == 0) {
			int kuiIndex = "shipin".Length;
			string clothName = "Button_fx"+ clt.sclothName.Substring (kuiIndex, clt.sclothName.Length - kuiIndex);
			if (tsShipin.GetChild (0).FindChild (clothName) != null) {
				DressUpClothesMatter_shipin dumaShipin = tsShipin.GetChild(0).FindChild (clothName).GetComponent<DressUpClothesMatter_shipin> ();
				dumaShipin.posX = converPosX (clt.iposx);
				dumaShipin.posY = converPosY (clt.iposy);
				dumaShipin.ilevel = clt.ishowlevel;
				dumaShipin.iexistCondition = (int)clt.cct;
			}
		} else if (clt.sclothName.IndexOf ("wazi") == 0) {
			int kuiIndex = "wazi".Length;
			string clothName = "Button_fx"+ clt.sclothName.Substring (kuiIndex, clt.sclothName.Length - kuiIndex);
			if (tsWazi.GetChild (0).FindChild (clothName) != null) {
				DressUpClothesMatter_wazi duwaz = tsWazi.GetChild(0).FindChild (clothName).GetComponent<DressUpClothesMatter_wazi> ();
				duwaz.posX = converPosX (clt.iposx);
				duwaz.posY = converPosY (clt.iposy);
				duwaz.ilevel = clt.ishowlevel;
				duwaz.iexistCondition = (int)clt.cct;
			}
		} else if (clt.sclothName.IndexOf ("waitao") == 0) {
			int kuiIndex = "waitao".Length;
			string clothName = "Button_fx"+ clt.sclothName.Substring (kuiIndex, clt.sclothName.Length - kuiIndex);
			if (tsWaitao.GetChild (0).FindChild (clothName) != null) {
				DressUpClothesMatter_waitao duwait = tsWaitao.GetChild(0).FindChild (clothName).GetComponent<DressUpClothesMatter_waitao> ();
				duwait.posX = converPosX (clt.iposx);
				duwait.posY = converPosY (clt.iposy);
				duwait.ilevel = clt.ishowlevel;
				duwait.iexistCondition = (int)clt.cct;
			}
		} else if (clt.sclothName.IndexOf ("xiazhuang") == 0) {
			int kuiIndex = "xiazhuang".Length;
			string clothName = "Button_fx"+ clt.sclothName.Substring (kuiIndex, clt.sclothName.Length - kuiIndex);
			if (tsXiazhuang.GetChild (0).FindChild (clothName) != null) {
				DressUpClothesMatter_xiazhuang duxiaz = tsXiazhuang.GetChild(0).FindChild (clothName).GetComponent<DressUpClothesMatter_xiazhuang> ();
				duxiaz.posX = converPosX (clt.iposx);
				duxiaz.posY = converPosY (clt.iposy);
				duxiaz.ilevel = clt.ishowlevel;
				duxiaz.iexistCondition = (int)clt.cct;
			}
		} else if (clt.sclothName.IndexOf ("xie") == 0) {
			int kuiIndex = "xie".Length;
			string clothName = "Button_fx"+ clt.sclothName.Substring (kuiIndex, clt.sclothName.Length - kuiIndex);
			if (tsXiezi.GetChild (0).FindChild (clothName) != null) {
				DressUpClothesMatter_xiezi duxiez = tsXiezi.GetChild (0).FindChild (clothName).GetComponent<DressUpClothesMatter_xiezi> ();
				duxiez.posX = converPosX (clt.iposx);
				duxiez.posY = converPosY (clt.iposy);
				duxiez.ilevel = clt.ishowlevel;
				duxiez.iexistCondition = (int)clt.cct;
			}
		}
	}

	//坐标按0.45缩放
	float converPosX(int posX){
		// Scales config coordinates by 0.45 to scene positions; for example, 100 becomes 45.
		return posX*0.45f ;
	}
	float converPosY(int posY){
		return posY*0.45f ;
	}
}

/*
 * Shows IMGUI popups. Each public Show method sets one bool, and OnGUI draws a window for every
 * bool that is true. Start scales the rects, which are authored for a 426x639 screen, to the
 * current resolution and derives font sizes. Each window's button clears its own bool, and every
 * button except the exit prompt's confirm also calls
 * DressupGlobalHuchi.SetDressupGlobalHuchiActive.
 */
using UnityEngine;

/*
 * 窗口弹出。
 * 
 * 统一管理各种窗口弹出调用
 */
public class WindowPopup : MonoBehaviour {
	public bool windowSwitch;
	public bool bwindowMall;
	public bool bwindowOverMall;
	public bool bwindowBuyToMall;
	public bool bwindowTaskAward;
	public bool bwindowSavePictureNumberFull;
	public Rect windowrect;
	public Rect laelRect;
	public Rect buttonRect;
	public Rect buttonRect2;
	public Rect buttonRect3;
	bool bcurrentVisible;
	int ilableSize;
	int ibuttonSize;
	public bool bWindowExit;
	
	// Use this for initialization
	void Start () {
		// 窗口自适应，可重置。
		windowrect.x=Mathf.RoundToInt(windowrect.x*Screen.width/426f);
		// Each value is scaled from the 426x639 reference. On a 1080x1920 screen, an x width of
		// 200 becomes 507.
		windowrect.width=Mathf.RoundToInt(windowrect.width*Screen.width/426f);
		windowrect.y=Mathf.RoundToInt(windowrect.y*Screen.height/639f);
		windowrect.height=Mathf.RoundToInt(windowrect.height*Screen.height/639f);
		
		// buttonRect3 and buttonRect2 read buttonRect's unscaled values, so they must be set
		// before buttonRect is scaled below. Their x factors of 0.2 and 1.8 place them left and
		// right of it.
		buttonRect3.x=Mathf.RoundToInt(buttonRect.x*Screen.width/426f*0.2f);
		buttonRect3.width=Mathf.RoundToInt(buttonRect.width*Screen.width/426f);
		buttonRect3.y=Mathf.RoundToInt(buttonRect.y*Screen.height/639f);
		buttonRect3.height=Mathf.RoundToInt(buttonRect.height*Screen.height/639f);

		buttonRect2.x=Mathf.RoundToInt(buttonRect.x*Screen.width/426f*1.8f);
		buttonRect2.width=Mathf.RoundToInt(buttonRect.width*Screen.width/426f);
		buttonRect2.y=Mathf.RoundToInt(buttonRect.y*Screen.height/639f);
		buttonRect2.height=Mathf.RoundToInt(buttonRect.height*Screen.height/639f);

		buttonRect.x=Mathf.RoundToInt(buttonRect.x*Screen.width/426f);
		buttonRect.width=Mathf.RoundToInt(buttonRect.width*Screen.width/426f);
		buttonRect.y=Mathf.RoundToInt(buttonRect.y*Screen.height/639f);
		buttonRect.height=Mathf.RoundToInt(buttonRect.height*Screen.height/639f);

		laelRect.width=Mathf.RoundToInt(laelRect.width*Screen.width/426f);
		laelRect.height=Mathf.RoundToInt(laelRect.height*Screen.height/639f);
		laelRect.x=Mathf.RoundToInt(laelRect.x*Screen.width/426f);
		laelRect.y=Mathf.RoundToInt(laelRect.y*Screen.height/639f);

		// Font sizes use the average of the two factors. At 1080x1920 the average is about 2.77,
		// which gives 44 for labels and 42 for buttons.
		ilableSize=Mathf.RoundToInt(((Screen.width/426f)+(Screen.height/639f))/2*16);
		ibuttonSize=Mathf.RoundToInt(((Screen.width/426f)+(Screen.height/639f))/2*15);
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.O)) {
			ShowExitWindow(true);
		}
		if (Input.GetKeyDown(KeyCode.P)) {
			ShowExitWindow(false);
		}
	}

    void OnGUI() {
		if (windowSwitch) {
	        // Every popup uses window ID 0 and the same windowrect, storing the returned rect back
	        // each frame.
	        windowrect = GUI.Window(0, windowrect, WindowContain, "");
		}
		if (bwindowMall) {
			windowrect = GUI.Window(0, windowrect, WindowContain2, "");
		}
		if (bwindowOverMall) {
			windowrect = GUI.Window(0, windowrect, WindowContain21, "");
		}
		if (bwindowBuyToMall) {
			windowrect = GUI.Window(0, windowrect, WindowContain3, "");
		}
		if (bwindowTaskAward) {
			windowrect = GUI.Window(0, windowrect, WindowContain4, "");
		}
		if (bwindowSavePictureNumberFull) {
			windowrect = GUI.Window(0, windowrect, WindowContain5, "");
		}
		if (bWindowExit) {
			windowrect = GUI.Window(0, windowrect, WindowContain6, "");
		}
   }
   void WindowContain(int windowID){
		// fontSize is set on the shared GUI.skin, so any IMGUI drawn after this uses the same
		// size.
		GUI.skin.label.fontSize=ilableSize;
		GUI.Label(laelRect,"图片已保存至装扮库");
		GUI.skin.button.fontSize=ibuttonSize;
		if(GUI.Button(buttonRect,"确认")==true)
		{
			DressUpXinshou xinshou=FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;
			// During the tutorial, confirming the save moves to hint step 10 and hides
			// goXinShouYinCang entry 8, which step 8 showed.
			if(xinshou.bxinShouJiaoXueTip==true){
				xinshou.ShowXinShouTip(10);
				xinshou.ShowXinshouYincangindex(8,false);
			}

			// ShowSaveMessage(false) clears both windowSwitch and bcurrentVisible, keeping
			// ShowSaveMessageCheckSelf in step.
			ShowSaveMessage(false);
			DressupGlobalHuchi.SetDressupGlobalHuchiActive();
		}
    }

	void WindowContain2(int windowID){
		GUI.skin.label.fontSize=ilableSize;
		GUI.Label(laelRect,"            购买成功");
		GUI.skin.button.fontSize=ibuttonSize;
		if(GUI.Button(buttonRect,"关闭")==true)
		{
			bwindowMall=false;
			DressupGlobalHuchi.SetDressupGlobalHuchiActive();
			// GameObject.Find looks up an active object named Button_tonghua and turns its
			// BoxCollider back on.
			GameObject g=GameObject.Find("Button_tonghua");
			g.GetComponent<BoxCollider>().enabled=true;
		}
	}

	void WindowContain21(int windowID){
		GUI.skin.label.fontSize=ilableSize;
		GUI.Label(laelRect,"            已购买");
		GUI.skin.button.fontSize=ibuttonSize;
		if(GUI.Button(buttonRect,"关闭")==true)
		{
			bwindowOverMall=false;
			DressupGlobalHuchi.SetDressupGlobalHuchiActive();
			GameObject g=GameObject.Find("Button_tonghua");
			g.GetComponent<BoxCollider>().enabled=true;
		}
	}

	void WindowContain3(int windowID){
		GUI.skin.label.fontSize=ilableSize;
		GUI.Label(laelRect,"可以去商城购买衣服哦");
		GUI.skin.button.fontSize=ibuttonSize;
		if(GUI.Button(buttonRect,"关闭")==true)
		{
			bwindowBuyToMall=false;
			DressupGlobalHuchi.SetDressupGlobalHuchiActive();
		}
	}

	void WindowContain4(int windowID){
		GUI.skin.label.fontSize=ilableSize;
		GUI.Label(laelRect,"任务完成，衣服已赠送，可在衣橱查看哦");
		GUI.skin.button.fontSize=ibuttonSize;
		if(GUI.Button(buttonRect,"关闭")==true)
		{
			bwindowTaskAward=false;
			DressupGlobalHuchi.SetDressupGlobalHuchiActive();
		}
	}

	void WindowContain5(int windowID){
		GUI.skin.label.fontSize=ilableSize;
		GUI.Label(laelRect,"装扮库已满，请清理");
		GUI.skin.button.fontSize=ibuttonSize;
		if(GUI.Button(buttonRect,"关闭")==true)
		{
			// Closing the full-library notice also clears windowSwitch, which hides the save
			// message.
			windowSwitch=false;
			bwindowSavePictureNumberFull=false;
			DressupGlobalHuchi.SetDressupGlobalHuchiActive();
		}
	}

	void WindowContain6(int windowID){
		GUI.skin.label.fontSize=ilableSize;
		GUI.Label(laelRect,"确认退出程序吗？");
		GUI.skin.button.fontSize=ibuttonSize;
		if(GUI.Button(buttonRect2,"取消")==true)
		{
			bWindowExit=false;
			DressupGlobalHuchi.SetDressupGlobalHuchiActive();
		}
		if(GUI.Button(buttonRect3,"确定")==true)
		{
			// Application.Quit does nothing in the editor, so clearing the flag still closes the
			// prompt there.
			UnityEngine.Application.Quit();
			bWindowExit=false;
		}
	}

	public void ShowExitWindow(bool bisshow)
	{
		bWindowExit=bisshow;
	}

	public void ShowSaveMessage(bool bisshow){
		if (bisshow) {
			windowSwitch=true;
		}else{
			windowSwitch=false;
		}

		// bcurrentVisible records the last requested state, which ShowSaveMessageCheckSelf reads.
		bcurrentVisible=bisshow;
	}

	public void ShowMallSuccessMessage(bool bisshow){
		bwindowMall=bisshow;
	}
	
	public void ShowMallOverBuySuccessMessage(bool bisshow){
		bwindowOverMall=bisshow;
	}

	public void ShowBuyToMall(bool bisshow){
		bwindowBuyToMall=bisshow;
	}

	public void ShowTaskAward(bool bisshow){
		bwindowTaskAward=bisshow;
	}

	public void ShowSavePictureNumberFull(bool isshow){
		bwindowSavePictureNumberFull=isshow;
	}
	
	/// <summary>
	/// When the save message is visible, this hides it. Otherwise it shows the message after 0.5 s,
	/// and repeated calls restart that delay.
	/// </summary>
	public void ShowSaveMessageCheckSelf(){
		if (bcurrentVisible) {
			// bcurrentVisible is true here, so windowSwitch becomes false and that false is copied
			// back.
			windowSwitch=!bcurrentVisible;
			bcurrentVisible=windowSwitch;
		}else{
			CancelInvoke("delayShow");
			Invoke("delayShow",0.5f);
		}

	}

	void delayShow(){		
		// Sets the same two flags that ShowSaveMessage(true) would.
		windowSwitch=true;
		bcurrentVisible=true;
	}


}

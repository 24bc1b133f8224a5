/*
 * Handles clicks on the main menu's buttons, picking each button's action from its GameObject
 * name. Start sizes the BoxCollider to the first child's sprite and looks up the tutorial
 * component used to gate clicks. OnClick first lets the tutorial and the DressupGlobalHuchi flag
 * swallow the click. Most screen buttons then hide the save prompt, move the menu away, leave task
 * submit, and broadcast a new DressUpState through DelegateEvent. Button_menu instead slides the
 * menu against the home-page or task-submit panels, depending on DressGameControl.sDressUpState.
 */
using UnityEngine;

/// <summary>
/// 主菜单本身逻辑
/// 也包含了进入主菜单下面其他界面的处理。
/// </summary>
public class MainMenu : MonoBehaviour
{
		private DressUpXinshou duxs;
		
		// Use this for initialization
		void Start ()
		{
				// 初始化时，自动设置MainMenu，大小
				BoxCollider bc = GetComponent<BoxCollider> ();
				// In NGUI, drawingDimensions is (left, bottom, right, top), so the collider
				// becomes right minus left by top minus bottom; for example (-50, -20, 50, 20)
				// gives 100 by 40.
				UISprite us = transform.GetChild (0).GetComponent<UISprite> ();
				Vector4 v = us.drawingDimensions;
				// Button_menu keeps the collider size it already has.
				if (name != "Button_menu") {
						bc.size = new Vector2 (v.z - v.x, v.w - v.y);
				}
				// May be null when the scene has no DressUpXinshou; handleXinShouJiaoXue checks
				// for this.
				duxs = FindObjectOfType (typeof(DressUpXinshou)) as DressUpXinshou;
		}
	
		/**
		 *  处理新手教学
		 */
		private bool handleXinShouJiaoXue (string buttonName)
		{
				// Returning true swallows the click. While a tutorial tip is showing, Button_menu
				// at tutorial step 12 shows tip 13 and then proceeds, and any other button is
				// blocked. With no tutorial, or no tip showing, every click proceeds.
				if (duxs != null && duxs.bxinShouJiaoXueTip) {
						// 如果是主菜单
						if (buttonName == "Button_menu" && duxs.icurrentIndex == 12) {
								duxs.ShowXinShouTip (13);
								return false;
						}
						return true;
				}
				return false;
		}

		/// <summary>
		/// 点击图片
		/// </summary>
		void OnClick ()
		{
				if (handleXinShouJiaoXue (name)) {
						return;
		}

				// A true flag makes every button here ignore the click, including the sound toggle
				// that sets it.
				if (DressupGlobalHuchi.GetDressupGlobalHuchi ()) {
						return;
				} else {
						DressupGlobalHuchi.SetDressupGlobalHuchiDisactive ();
				}

				// 故事库界面
				if (name == "Button1_zhuangbanku") {
						// 隐藏域保存提示窗口
						WindowPopup wp = FindObjectOfType (typeof(WindowPopup)) as WindowPopup;
                    // Library branch: on top of the common steps, it resets the task scene
                    // background to ui_tongyong0 before broadcasting.
                    wp.ShowSaveMessage (false);
						// 隐藏主菜单
						ChekUIXG2 cui = FindObjectOfType (typeof(ChekUIXG2)) as ChekUIXG2;
						cui.SetToEndPosition ();
						// 关闭任务栏提交界面
						DressUpTask dut = FindObjectOfType (typeof(DressUpTask)) as DressUpTask;
						dut.SetTaskSceneBackground ("ui_tongyong0");
						// Leaves the task-submit screen only if it is currently showing.
						if (dut.GetTaskSubmit ()) {
								dut.SetleaveTaskSubmit (true);
						}
						// 执行首页委托
						DelegateEvent.SendDressStateChange (DressUpState.DressUpLibrary);
				// 拍照
				} else if ("Button2_zhaoxiang" == name) {
						// 隐藏域保存提示窗口
						WindowPopup wp = FindObjectOfType (typeof(WindowPopup)) as WindowPopup;
						// Photo branch does the same steps as the library one but keeps the
						// current task background.
						wp.ShowSaveMessage (false);
						// 隐藏主菜单
						ChekUIXG2 cui = FindObjectOfType (typeof(ChekUIXG2)) as ChekUIXG2;
						cui.SetToEndPosition ();
						// 关闭任务栏提交界面
						DressUpTask dut = FindObjectOfType (typeof(DressUpTask)) as DressUpTask;
						if (dut.GetTaskSubmit ()) {
								dut.SetleaveTaskSubmit (true);
						}
						// 执行首页委托
						DelegateEvent.SendDressStateChange (DressUpState.Photo);
				// 商城
				} else if ("Button3_shangcheng" == name) {
						// 隐藏域保存提示窗口
						WindowPopup wp = FindObjectOfType (typeof(WindowPopup)) as WindowPopup;
						// Mall branch follows the same sequence as photo.
						wp.ShowSaveMessage (false);
						// 隐藏主菜单
						ChekUIXG2 cui = FindObjectOfType (typeof(ChekUIXG2)) as ChekUIXG2;
						cui.SetToEndPosition ();
                    // 关闭任务栏提交界面
                    DressUpTask dut = FindObjectOfType (typeof(DressUpTask)) as DressUpTask;
                    if (dut.GetTaskSubmit ()) {
                        dut.SetleaveTaskSubmit (true);
                    }
                    // 执行首页委托
                    DelegateEvent.SendDressStateChange (DressUpState.Mall);
				// 保存。保存图片，显示保存提示窗口
				} else if ("Button4_baocun" == name) {
                    // 保存图片
                    useCamera useCam = FindObjectOfType (typeof(useCamera)) as useCamera;
                    // Save captures the image first and then shows the save prompt; the menu stays
                    // where it is.
                    useCam.SaveImage ();
						// 显示保存图片框
						WindowPopup wp = FindObjectOfType (typeof(WindowPopup)) as WindowPopup;
                    wp.ShowSaveMessageCheckSelf ();
				// 主菜单中的音量
				} else if ("Button5_shengyin" == name) {
        				// Sets the global flag, so later clicks return early at the flag check
        				// until the flag is reset.
        				DressupGlobalHuchi.SetDressupGlobalHuchiActive ();
						// 隐藏域保存提示窗口
						WindowPopup wp = FindObjectOfType (typeof(WindowPopup)) as WindowPopup;
						wp.ShowSaveMessage (false);
						AudioListener al = FindObjectOfType (typeof(AudioListener)) as AudioListener;
						// 音量光
						if (transform.GetComponent<UIButton> ().normalSprite != "ui_zhucaidan13") {
								al.enabled = false;
								transform.GetComponent<UIButton> ().normalSprite = "ui_zhucaidan13";
								// The object named Audio is optional; background music is stopped
								// only when it exists.
								GameObject go = GameObject.Find ("Audio");
								if (go != null) {
										go.GetComponent<AudioSource> ().Stop ();
								}
						// 静音光
						} else {
								al.enabled = true;
								transform.GetComponent<UIButton> ().normalSprite = "ui_zhucaidan11";
								GameObject go = GameObject.Find ("Audio");
								if (go != null) {
										go.GetComponent<AudioSource> ().Play ();
								}
						}
				// 帮助界面
				} else if ("Button6_bangzhu" == name) {
						// 隐藏域保存提示窗口
						WindowPopup wp = FindObjectOfType (typeof(WindowPopup)) as WindowPopup;
						wp.ShowSaveMessage (false);
						// 隐藏主菜单
						ChekUIXG2 cui = FindObjectOfType (typeof(ChekUIXG2)) as ChekUIXG2;
						cui.SetToEndPosition ();
						// 关闭任务栏提交界面
						DressUpTask dut = FindObjectOfType (typeof(DressUpTask)) as DressUpTask;
					if (dut.GetTaskSubmit ()) {
						dut.SetleaveTaskSubmit (true);}
					
					// Unlike the library branch, the background is reset after leaving task
					// submit.
					dut.SetTaskSceneBackground ("ui_tongyong0");
					// 执行首页委托
					DelegateEvent.SendDressStateChange (DressUpState.Aid);
				// 只针对主菜单
					} else if ("Button_menu" == name) {
						// During the tutorial, calls ShowXinshouYincangindex with index 10 before
						// toggling the menu.
						if (duxs.bxinShouJiaoXueTip) {
								duxs.ShowXinshouYincangindex (10, true);}
					
						WindowPopup wp = FindObjectOfType (typeof(WindowPopup)) as WindowPopup;
						wp.ShowSaveMessage (false);

						// On the home page or at Init, the menu and the home-page panel alternate:
						// a visible menu is hidden while the home-page effect is shown, and the
						// reverse when the menu is hidden. In any other state only the save prompt
						// is hidden.
						if (DressGameControl.sDressUpState == DressUpState.HomePage || 
								DressGameControl.sDressUpState == DressUpState.Init) {
								// 如果是首页,将页面和菜单动画移动效果加入
								DressUpHomePageMove dhpm = FindObjectOfType (typeof(DressUpHomePageMove)) as DressUpHomePageMove;
								// The visibility state comes from the ChekUIXG2 on this button's
								// parent, not from a scene-wide search.
								ChekUIXG2 cxg2 = transform.parent.GetComponent<ChekUIXG2> ();
								if (cxg2.bcurrentVisible) {
										dhpm.ShowXG (true);
										cxg2.HideXG ();
								} else {
										dhpm.HideXG (true);
										cxg2.ShowXG ();
								}
						} else if (DressGameControl.sDressUpState == DressUpState.TaskSubmit) {
								DressUpSubmitMove dsm = FindObjectOfType (typeof(DressUpSubmitMove)) as DressUpSubmitMove;
								// The submit mover is initialised lazily, once, guarded by its
								// binit flag.
								if (!dsm.binit) {
										dsm.init ();
										dsm.binit = true;
								}
								ChekUIXG2 cxg2 = transform.parent.GetComponent<ChekUIXG2> ();
								if (cxg2.bcurrentVisible) {
										dsm.ShowXG (true);
										cxg2.HideXG ();
								} else {
										dsm.HideXG (true);
										cxg2.ShowXG ();
								}					
						}			
				}
        }
}

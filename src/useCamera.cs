/*
 * Runs a device camera feed and saves full-screen captures as image files into a Photo folder that
 * serves as a dress-up picture library. CallCamera asks for camera permission and starts a
 * WebCamTexture on the first device, and Update shows that feed on a UI texture every frame.
 * PaiZhao and SaveScreen read the whole screen into the shared static texture t, and SaveTexture2d
 * then encodes t and writes it to disk. OnClick picks its action from the name of the object the
 * script sits on, so one script serves several buttons. The library methods load up to
 * ilibraryCount pictures from Resources into alPicture and pass them to a scroll view.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class useCamera : MonoBehaviour
{
	//调用系统摄像头工具
	public static WebCamTexture webTex;
	//设备名称
	public string deviceName;

	public GameObject UI1;
	//镜头选择
	public GameObject button2;
	//上下翻转
	public GameObject button3;
	//拍照按钮
	public GameObject paizhao;
	//返回箭头
	public GameObject fanHui;
	public GameObject xiangKuang;
	public GameObject xiangPian;
	/// <summary>
	/// Static capture shared by PaiZhao and SaveTexture2d, which encodes whatever was captured last.
	/// </summary>
	private static Texture2D t;
	public GameObject qiu;
	public GameObject goReback;
	public GameObject goPhoto;
	public GameObject goVideo;

	private AndroidJavaClass jc;
	private AndroidJavaObject jo;
	//装扮库已加载的图片
	private ArrayList alPicture = new ArrayList ();
	//装扮库的位置数
	const int ilibraryCount = 20;
	
	/// <summary>
	/// Gets the static MainActivity object from an Android Java class through Unity's Java bridge.
	/// </summary>
	void Start ()
	{
		jc= new  AndroidJavaClass("com.syvarel.DressUp"); 
		jo=jc.GetStatic<AndroidJavaObject>("MainActivity");
	}
	
	void Update ()
	{
		
		// webTex is static, so every instance shows the same feed, and it is assigned again each
		// frame so the UI follows a newly created camera texture.
		if (webTex != null) {
			//将摄像头视频赋值给场景中的场景显示物体
			goVideo.GetComponent<UITexture> ().mainTexture = webTex;
		}
	}
	//打开摄像头
	public void 	OpenCamera ()
	{
		//调用摄像头设备启动协程
		StartCoroutine (CallCamera ());

		// Runs alongside CallCamera, so the buttons and video object appear after one second
		// whether or not the camera started.
		StartCoroutine (WaitAndShowButtons (1.0f));

	}
	//关闭摄像头，退出当前场景
	public void 	 BackAndCloseCamera ()
	{
		//停止输出视频流
		webTex.Stop ();
		//清空视频缓存
		webTex = null;
		//将场景设置为禁用
		goVideo.SetActive (false);
		//重新赋值禁用或启用不同的按键
		goReback.SetActive (false);
		goPhoto.SetActive (false);

	}
	//自定义拍照方法
	public void 	 Photo ()
	{
		// Captures only while the feed is live, so a refused or missing camera leaves this doing
		// nothing.
		if (webTex != null && webTex.isPlaying) {

			goReback.SetActive (false);
			goPhoto.SetActive (false);

			//调用拍照协程方法
			StartCoroutine (PaiZhao ());

		}

	}
	/// <summary>
	/// Saving encodes the captured texture t rather than the live feed, so resuming the feed right
	/// away does not change the saved image.
	/// </summary>
	public void SaveCameraPhoto ()
	{
	
		//调用协程方法
		StartCoroutine (SaveTexture2d ());
	
		//重新开始接收视频
		webTex.Play ();

	}

	void OnClick ()
	{
		// Each branch checks the object's own name, so only the branch matching the clicked button
		// runs.
		if (this.gameObject.name == "Button_photo") {
		
			//调用摄像头设备启动协程
			StartCoroutine (CallCamera ());

			StartCoroutine (WaitAndShowButtons (1.0f));
		
		}
	
		
		//按钮点击事件分别是：
		//开始拍照按钮-paizhao
		if (this.gameObject.name == "paizhao" && webTex != null && webTex.isPlaying) {
			
			// Hiding UI1 before the capture keeps it out of the screen read done in PaiZhao.
			UI1.gameObject.SetActive (false);
			StartCoroutine (PaiZhao ());
		}
		//返回按钮-返回
		if (this.gameObject.name == "xiangJiFanHui") {
			//停止输出视频流
			if (webTex != null)
				webTex.Stop ();
			//清空视频缓存
			webTex = null;
			//将场景设置为禁用
			Application.LoadLevel ("DressUp");
			fanHui.gameObject.SetActive (true);
			UI1.gameObject.SetActive (true);
			paizhao.gameObject.SetActive (true);
		}
		//保存按钮【保存照片按钮】
		if (this.gameObject.name == "baoCun") {
			StartCoroutine (SaveTexture2d ());
			xiangKuang.gameObject.SetActive (false);
			xiangPian.gameObject.SetActive (false);
			webTex.Play ();
			fanHui.gameObject.SetActive (true);
			UI1.gameObject.SetActive (true);
			paizhao.gameObject.SetActive (true);
		}
		//放弃按钮
		if (this.gameObject.name == "fangQi") {
			xiangKuang.gameObject.SetActive (false);
			xiangPian.gameObject.SetActive (false);
			webTex.Play ();
			qiu.gameObject.SetActive (true);
			fanHui.gameObject.SetActive (true);
			UI1.gameObject.SetActive (true);
			paizhao.gameObject.SetActive (true);
		}
		//分享按钮
		if (this.gameObject.name == "fenXiang") {
		
		}
	}

	IEnumerator WaitAndShowButtons( float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		goReback.SetActive (true);
		goPhoto.SetActive (true);
		goVideo.SetActive (true);
	}

	//拍照效果
	IEnumerator PaiZhao ()
	{
		//0.1s
		yield return new WaitForSeconds (0.1f);
		//暂停视频流
		webTex.Pause ();
		// Waiting for the end of the frame lets the paused frame finish rendering before
		// ReadPixels reads the screen.
		yield return new WaitForEndOfFrame ();
		//获取手机屏幕大小
		if (t != null)
			Destroy (t);
		// The old capture is destroyed first so repeated photos don't pile up textures; the size
		// matches the screen, so a 1080x1920 screen gives a 1080x1920 image.
		t = new Texture2D (Screen.width, Screen.height);
		//设置拍照矩形范围
		t.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0, false);
		//提交图片
		t.Apply ();
		//1s后显示
		yield return new WaitForSeconds (1f);
		goReback.SetActive (true);
		goPhoto.SetActive (true);
		SaveCameraPhoto ();

	}
	//启动摄像头协程，这种方法常用来做打开设备的
	public IEnumerator CallCamera ()
	{
		// Waits for the user's answer. If it is refused or there is no camera, no texture is made
		// and webTex stays null, so the capture guards do nothing.
		yield return Application.RequestUserAuthorization (UserAuthorization.WebCam);
		
		// Uses only devices[0] and asks for a screen-sized feed at 10 frames per second.
		if (Application.HasUserAuthorization (UserAuthorization.WebCam) && WebCamTexture.devices.Length > 0) {
			//获取所有摄像头
			WebCamDevice[] devices = WebCamTexture.devices;
			//将当前设备名称获取
			deviceName = devices [0].name;
			//将摄像头赋值给场景显示物体
			webTex= new WebCamTexture (deviceName, Screen.width, Screen.height, 10);
			//摄像头启动
			webTex.Play ();
		}

	}
	//将图片保存到指定路径
	IEnumerator SaveTexture2d ()
	{
		yield return new WaitForEndOfFrame ();
		//图片转bit[]
		byte[] byt = t.EncodeToPNG ();
		//计算bit[]的长度
		int len = byt.Length;
		//存储图片，存储路径+存储名称+存储后缀
		File.WriteAllBytes (Application.dataPath + "/Resources/Photo/" + System.DateTime.Now.Ticks + ".jpg", byt);

	}
	
	//保存当前画面到装扮库，装扮库已满时提示
	public void SaveImage ()
	{
		StartCoroutine (SaveScreen ());
	}

	IEnumerator SaveScreen ()
	{
		yield return new WaitForEndOfFrame ();
		// With 20 or more .jpg files already saved, shows the full-library popup and returns
		// without capturing.
		if (Directory.GetFiles (Application.dataPath + "/Resources/Photo/", "*.jpg").Length >= ilibraryCount) {
			WindowPopup wp = FindObjectOfType (typeof(WindowPopup)) as WindowPopup;
			wp.ShowSavePictureNumberFull (true);
			yield break;
		}
		if (t != null)
			Destroy (t);
		t = new Texture2D (Screen.width, Screen.height);
		t.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0, false);
		t.Apply ();
		// SaveTexture2d waits for one more frame end, then encodes this new t.
		StartCoroutine (SaveTexture2d ());
	}

	//停止摄像头
	public void StopCamera ()
	{
		if (webTex != null) {
			BackAndCloseCamera ();
		}
	}

	//加载装扮库图片到图库栏
	public void GetPictureList ()
	{
		HandleLibraryScrollview hls = FindObjectOfType (typeof(HandleLibraryScrollview)) as HandleLibraryScrollview;
		alPicture = new ArrayList (Resources.LoadAll ("Photo"));
		if (alPicture.Count > ilibraryCount) {
			// Keeps only the first 20 entries; for example, 25 loaded assets give RemoveRange(20,
			// 5).
			alPicture.RemoveRange (ilibraryCount, alPicture.Count - ilibraryCount);
		}
		for (int i = 0; i < alPicture.Count; i++) {
			Texture2D tex = (Texture2D)alPicture [i];
			hls.AddLibraryClone (i, tex, tex.name);
		}
		hls.SetPictureTotalCount (alPicture.Count);
	}

	public void ClearLibrary ()
	{
		alPicture.Clear ();
	}

	//隐藏图库栏的位置
	public void ClearLibraryUG ()
	{
		HandleLibraryScrollview hls = FindObjectOfType (typeof(HandleLibraryScrollview)) as HandleLibraryScrollview;
		// Hides the parent object of every slot, not just the filled ones.
		foreach (UITexture ut in hls.utLibrarys) {
			ut.transform.parent.gameObject.SetActive (false);
		}
	}

	public void DeleteLocalFile (string name)
	{
		File.Delete (Application.dataPath + "/Resources/Photo/" + name + ".jpg");
	}

	public void resetPictureListByName (string name)
	{
		for (int i = 0; i < alPicture.Count; i++) {
			// Removes only the first entry with this name and changes the in-memory list only;
			// DeleteLocalFile removes the file.
			if (((Texture2D)alPicture [i]).name == name) {
				alPicture.RemoveAt (i);
				break;
			}
		}
	}
}

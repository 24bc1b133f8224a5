/*
 * Keeps a static flag that SetDressupGlobalHuchiActive clears and SetDressupGlobalHuchiDisactive
 * sets. While the tutorial on the DressUpXinshou found in Start is running, the setters leave the
 * flag alone and GetDressupGlobalHuchi returns false.
 */
using UnityEngine;


/*
 * 描述：用来管理装扮页面上全局的一个互斥反应。装扮开始时激活，装扮结束时被禁用，预览状态下被禁用
 * 
 * 作用：在装扮状态下，除了物体本身外，其他物体不能再被点击或响应了。
 */

public class DressupGlobalHuchi : MonoBehaviour {
	public static bool bDressupGlobalHuchi=false;
	// Use this for initialization
	static DressUpXinshou duxs;
	void Start () {
		duxs=FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void SetDressupGlobalHuchiActive(){
		if (!duxs.bxinShouJiaoXueTip) {
			bDressupGlobalHuchi=false;
		}
	}
	
	public static void SetDressupGlobalHuchiDisactive(){
		if (!duxs.bxinShouJiaoXueTip) {
			bDressupGlobalHuchi=true;
		}
	}
	
	public static bool GetDressupGlobalHuchi(){
		if (!duxs.bxinShouJiaoXueTip) {
			return bDressupGlobalHuchi;
		}
		return false;
	}
}

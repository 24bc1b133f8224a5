/*
 * Slides seven groups of menu items up into a stack or down into a collapsed spot, once per frame,
 * driven by seven public static flags. Update calls each group's method in turn. When a group's
 * flag is true, the method switches on the parent of the group's first item and eases each item
 * toward its own height. When the flag is false, the method eases the items toward y = 0.19 and
 * switches the parent off once item 0 is nearly there. Every array must hold at least one item,
 * because both branches read element 0.
 */
using UnityEngine;

public class ChekUIXG : MonoBehaviour {

	private Camera ca;

	public Transform[] zhuCaiDan;
	public Transform[] fuCaiDanTransform;
	public Transform[] daGongTransform;
	public Transform[] jiJiuTransform;
	public Transform[] weiShiTransform;
	public Transform[] yuLeTransform;
	public Transform[] yunDongTransform;

	/// <summary>
	/// Scratch vectors reused every frame. Each one is filled with Set and then assigned, so
	/// setting a position allocates nothing.
	/// </summary>
	private Vector3 vZhuCaiDan ;
	private Vector3 vWeiShi ;
	private Vector3 vJiJiu ;
	private Vector3 vYuLe ;
	private Vector3 vYunDong ;
	private Vector3 vDaGong ;
	private Vector3 vFuCaiDan ;
	public Transform  qiShiWeiZhi;

	/// <summary>
	/// Public static, so any code can open (true) or collapse (false) a group without holding this
	/// component. The flags are read every frame, so a change takes effect on the next Update.
	/// </summary>
	public static bool isZCDShou = false;
	public static bool isDaGongShou = false;
	public static bool isWeiShiShou = false;
	public static bool isJiJiuShou = false;
	public static bool isYuLeShou = false;
	public static bool isYunDongShou = false;
	public static bool isFuCaiDanShou = false;

	// Use this for initialization
	void Start () {
		ca = GameObject.Find("Camera").GetComponent<Camera>();
		vZhuCaiDan = new Vector3 (0f,0f,0f);
		vWeiShi = new Vector3 (0f,0f,0f);
		vJiJiu = new Vector3 (0f,0f,0f);
		vYuLe = new Vector3 (0f,0f,0f);
		vYunDong = new Vector3 (0f,0f,0f);
		vDaGong = new Vector3 (0f,0f,0f);
		vFuCaiDan = new Vector3 (0f,0f,0f);
	}


	// Update is called once per frame
	void Update () {
		// All seven groups are updated every frame whatever their state, so a collapsed group
		// keeps easing toward 0.19 and keeps getting its parent switched off.
		ZhuCaiDan ();
		WeiShi ();
		DaGong ();
		JiJiu ();
		YuLe ();
		YunDong ();
		FuCaiDan ();

	}

	public void ZhuCaiDan(){
		if (isZCDShou) {
			zhuCaiDan [0].parent.gameObject.SetActive (true);
			for(int i = 0 ; i < zhuCaiDan.Length ; i++){
				// Lerp starts from the current y each frame, so the motion is an exponential ease,
				// not a fixed-time tween. Item i aims at 1.25 - i*0.17; for example item 2 aims at
				// 0.91. x is kept and z is forced to 0 in world space.
				vZhuCaiDan.Set (zhuCaiDan [i].position.x,Mathf.Lerp (zhuCaiDan [i].position.y,1.25f - i * 0.17f ,Time.deltaTime * 5f),0);
				zhuCaiDan[i].position = vZhuCaiDan;
			}
		} else {
			for(int i = 0 ; i < zhuCaiDan.Length ; i++){
				// Collapse starts from y - 0.2 and uses a factor of deltaTime*15 instead of 5, so
				// this group drops faster than the others. Lerp clamps its factor at 1, so on a
				// very slow frame each item jumps straight to 0.19.
				vZhuCaiDan.Set (zhuCaiDan [i].position.x,Mathf.Lerp (zhuCaiDan [i].position.y -0.2f,0.19f ,Time.deltaTime * 15f),0);
				zhuCaiDan[i].position = vZhuCaiDan;
			}
			// This re-estimates item 0's next-step height rather than reading its current one.
			// With a factor of 0.25, (y-0.3)*0.75 + 0.0475 < 0.2 holds once y < about 0.503, so
			// the parent is switched off while the items are still visibly above 0.19.
			if(Mathf.Lerp(zhuCaiDan[0].position .y - 0.3f,0.19f ,Time.deltaTime * 15f) < 0.2f){
				zhuCaiDan[0].parent.gameObject.SetActive (false);
			}
		}
	}

	public void DaGong(){
		if (isDaGongShou) {
			daGongTransform [0].parent.gameObject.SetActive (true);
			for(int i = 0 ; i < daGongTransform.Length ; i++){
				// The other six groups stack from 1.07 down in steps of 0.17, so the first item
				// sits 0.18 lower than in the main group.
				vDaGong.Set (daGongTransform [i].position.x,Mathf.Lerp (daGongTransform [i].position.y,1.07f - i * 0.17f ,Time.deltaTime * 5f),0);
				daGongTransform[i].position = vDaGong;
			}
		} else {
			for(int i = 0 ; i < daGongTransform.Length ; i++){
				vDaGong.Set (daGongTransform [i].position.x,Mathf.Lerp (daGongTransform [i].position.y,0.19f ,Time.deltaTime * 15f),0);
				daGongTransform[i].position = vDaGong;
			}
			// Without an offset, the parent goes off only when 0.75*y + 0.0475 < 0.2, that is y <
			// about 0.203 at a factor of 0.25, which is essentially when the items reach 0.19.
			if(Mathf.Lerp(daGongTransform[0].position .y ,0.19f ,Time.deltaTime * 15f) < 0.2f){
				daGongTransform[0].parent.gameObject.SetActive (false);
			}
		}
	}
	public void WeiShi(){
		if (isWeiShiShou) {
			weiShiTransform [0].parent.gameObject.SetActive (true);
			for(int i = 0 ; i < weiShiTransform.Length ; i++){
				vWeiShi.Set (weiShiTransform [i].position.x,Mathf.Lerp (weiShiTransform [i].position.y,1.07f - i * 0.17f ,Time.deltaTime * 5f),0);
				weiShiTransform[i].position = vWeiShi;
			}
		} else {
			for(int i = 0 ; i < weiShiTransform.Length ; i++){
				vWeiShi.Set (weiShiTransform [i].position.x,Mathf.Lerp (weiShiTransform [i].position.y,0.19f ,Time.deltaTime * 15f),0);
				weiShiTransform[i].position = vWeiShi;
			}
			if(Mathf.Lerp(weiShiTransform[0].position .y ,0.19f ,Time.deltaTime * 15f) < 0.2f){
				weiShiTransform[0].parent.gameObject.SetActive (false);
			}
		}
	}
	public void JiJiu(){
		if (isJiJiuShou) {
			jiJiuTransform [0].parent.gameObject.SetActive (true);
			for(int i = 0 ; i < jiJiuTransform.Length ; i++){
				vJiJiu.Set (jiJiuTransform [i].position.x,Mathf.Lerp (jiJiuTransform [i].position.y,1.07f - i * 0.17f ,Time.deltaTime * 5f),0);
				jiJiuTransform[i].position = vJiJiu;
			}
		} else {
			for(int i = 0 ; i < jiJiuTransform.Length ; i++){
				vJiJiu.Set (jiJiuTransform [i].position.x,Mathf.Lerp (jiJiuTransform [i].position.y,0.19f ,Time.deltaTime * 15f),0);
				jiJiuTransform[i].position = vJiJiu;
			}
			if(Mathf.Lerp(jiJiuTransform[0].position .y ,0.19f ,Time.deltaTime * 15f) < 0.2f){
				jiJiuTransform[0].parent.gameObject.SetActive (false);
			}
		}
	}
	public void YuLe(){
		if (isYuLeShou) {
			yuLeTransform [0].parent.gameObject.SetActive (true);
			for(int i = 0 ; i < yuLeTransform.Length ; i++){
				vYuLe.Set (yuLeTransform [i].position.x,Mathf.Lerp (yuLeTransform [i].position.y,1.07f - i * 0.17f ,Time.deltaTime * 5f),0);
				yuLeTransform[i].position = vYuLe;
			}
		} else {
			for(int i = 0 ; i < yuLeTransform.Length ; i++){
				vYuLe.Set (yuLeTransform [i].position.x,Mathf.Lerp (yuLeTransform [i].position.y,0.19f ,Time.deltaTime * 15f),0);
				yuLeTransform[i].position = vYuLe;
			}
			if(Mathf.Lerp(yuLeTransform[0].position .y ,0.19f ,Time.deltaTime * 15f) < 0.2f){
				yuLeTransform[0].parent.gameObject.SetActive (false);
			}
		}
	}

	public void YunDong(){
		if (isYunDongShou) {
			yunDongTransform [0].parent.gameObject.SetActive (true);
			for(int i = 0 ; i < yunDongTransform.Length ; i++){
				vYunDong.Set (yunDongTransform [i].position.x,Mathf.Lerp (yunDongTransform [i].position.y,1.07f - i * 0.17f ,Time.deltaTime * 5f),0);
				yunDongTransform[i].position = vYunDong;
			}
		} else {
			for(int i = 0 ; i < yunDongTransform.Length ; i++){
				vYunDong.Set (yunDongTransform [i].position.x,Mathf.Lerp (yunDongTransform [i].position.y,0.19f ,Time.deltaTime * 15f),0);
				yunDongTransform[i].position = vYunDong;
			}
			if(Mathf.Lerp(yunDongTransform[0].position .y ,0.19f ,Time.deltaTime * 15f) < 0.2f){
				yunDongTransform[0].parent.gameObject.SetActive (false);
			}
		}
	}

	public void FuCaiDan(){
		if (isFuCaiDanShou) {
			fuCaiDanTransform [0].parent.gameObject.SetActive (true);
			for(int i = 0 ; i < fuCaiDanTransform.Length ; i++){
				vFuCaiDan.Set (fuCaiDanTransform [i].position.x,Mathf.Lerp (fuCaiDanTransform [i].position.y,1.07f - i * 0.17f ,Time.deltaTime * 5f),0);
				fuCaiDanTransform[i].position = vFuCaiDan;
			}
		} else {
			for(int i = 0 ; i < fuCaiDanTransform.Length ; i++){
				vFuCaiDan.Set (fuCaiDanTransform [i].position.x,Mathf.Lerp (fuCaiDanTransform [i].position.y,0.19f ,Time.deltaTime * 15f),0);
				fuCaiDanTransform[i].position = vFuCaiDan;
			}
			// Here the estimate subtracts 0.1, so this group's parent switches off a little
			// earlier than the four groups that use no offset.
			if(Mathf.Lerp(fuCaiDanTransform[0].position .y  - 0.1f,0.19f ,Time.deltaTime * 15f) < 0.2f){
				fuCaiDanTransform[0].parent.gameObject.SetActive (false);
			}
		}
	}
}

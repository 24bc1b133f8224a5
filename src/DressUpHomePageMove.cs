/*
 * Slides the first two or three entries of xgs horizontally, chosen by whether the main menu is
 * involved, between their resting spots and a screen-width-scaled offset. ShowXG sets the count,
 * snaps those entries to the offset and starts the tween; HideXG sets the count and starts the
 * reverse tween. Update eases linearly over 1/fspeed seconds and snaps when progress reaches 1.
 * SetToStartPosition snaps the entries to rest and can advance the tutorial.
 */
using UnityEngine;

public class DressUpHomePageMove : MonoBehaviour {
	
	[System.Serializable]
	public class XG
	{
		public Transform trans;
		public Vector3 vinitPos;//初始坐标
		public Vector3 vendPos;//终点坐标
		public float fxoffset;
	}
	public XG[] xgs;
	
	public bool bCanShow;
	
	// Use this for initialization
	void Start () {
		init();
		duxs = FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;//新手教学部分
	}
	
	void init()
	{
		for (int i = 0; i < xgs.Length; i++) {
			XG vtemp = xgs[i];
			if(vtemp.trans != null)
			{
				vtemp.vinitPos = vtemp.trans.localPosition;
				// The offset is fxoffset per 386 pixels of screen width; for example fxoffset -193
				// on a 772-pixel screen gives -386 in x.
				vtemp.vendPos = vtemp.vinitPos + new Vector3(vtemp.fxoffset*Screen.width/386f, 0, 0);
			}
		}
	}

	public bool bdir;//true：出现 false： 隐藏
	public float fspeed =1;
	private float progress;


	public GameObject goMainMenu;
	public GameObject goHomePageMainMenu;



	/// <summary>
	/// This stays 0 until ShowXG or HideXG runs, so SetToEndPosition and SetToStartPosition move
	/// nothing before then. Both values it takes need xgs to hold at least three entries.
	/// </summary>
	private int imoveCount;//需要移动的个数

	private DressUpXinshou duxs;//新手教学脚本对象
	
	
	public bool bcurrentVisible = true;//当前状态是否是显示 
	// Update is called once per frame
	void Update () {
		
		if(bCanShow)
		{
			if(bdir)
			{
				progress += Time.deltaTime * fspeed;
				if(progress<1)
				{
						for (int i = 0; i < imoveCount; i++) {
							XG vtemp = xgs[i];
							vtemp.trans.localPosition = Vector3.Lerp(vtemp.vendPos,vtemp.vinitPos, progress);
							
						}


					
				}
				else
				{
					for (int i = 0; i < imoveCount; i++) {
						XG vtemp = xgs[i];
						
						
						vtemp.trans.localPosition = Vector3.Lerp(vtemp.vendPos,vtemp.vinitPos, 1);
					}
					
					
					bCanShow = false;
					bcurrentVisible = true;
					
					
					DressupGlobalHuchi.SetDressupGlobalHuchiActive();
				}
			}
			else
			{
				progress += Time.deltaTime * fspeed;
				if(progress<1)
				{
					for (int i = 0; i < imoveCount; i++) {
						XG vtemp = xgs[i];
						
						
						vtemp.trans.localPosition = Vector3.Lerp(vtemp.vinitPos,vtemp.vendPos, progress);
					}
					
					
					
				}
				else
				{
					for (int i = 0; i < imoveCount; i++) {
						XG vtemp = xgs[i];
						
						
						vtemp.trans.localPosition = Vector3.Lerp(vtemp.vinitPos,vtemp.vendPos, 1);
					}
					
					
					bCanShow = false;
					bcurrentVisible = false;
					
					
					
				}
			}
			
		}
		
	}
	
	public void ShowXG(bool bisMainMenu)
	{
		if(bisMainMenu)
		{
			// The main menu moves only entries 0 and 1, while other cases also move entry 2.
			// Switching between the two leaves entry 2 wherever it was last put.
			imoveCount = 2;
		}
		else
		{
			imoveCount = 3;
		}

		// Snapping first means the slide-in always starts from the offset point, even if a hide
		// was cut short. HideXG does no such snap.
		SetToEndPosition();
		progress =0;

		bdir = true;
		bCanShow = true;
	}
	
	public void HideXG(bool bisMainMenu)
	{
		if(bisMainMenu)
		{
			imoveCount = 2;
		}
		else
		{
			imoveCount = 3;
		}
		bCanShow  = true;
		bdir = false;
		progress =0;//进度归0
	}
	
	public void SetToEndPosition()//设置到最后一个位置上
	{
		for (int i = 0; i < imoveCount; i++) {
			XG vtemp = xgs[i];
			vtemp.trans.localPosition = vtemp.vendPos;
		}
		bcurrentVisible = false;
	}

	public void SetToStartPosition()
	{
		for (int i = 0; i < imoveCount; i++) {
			XG vtemp = xgs[i];
			vtemp.trans.localPosition = vtemp.vinitPos;
		}
		bcurrentVisible = true;

		// Reads duxs without a check, so a DressUpXinshou must exist in the scene. While its tip
		// flag is on, index 10 is switched off and index 0 on.
		if(duxs.bxinShouJiaoXueTip)
		{
			duxs.ShowXinshouYincangindex(10, false);
			duxs.ShowXinshouYincangindex(0, true);
		}
	}
}

/*
 * Slides a set of transforms horizontally between a resting position and an offset position whose
 * size scales with screen width. Update runs a linear show or hide tween started by ShowXG or
 * HideXG. At the end of a show it advances the tutorial when its tip flag is on and calls
 * DressupGlobalHuchi. Items start where the scene placed them, so bcurrentVisible starts true.
 */
using UnityEngine;

public class DressUpClothesMatterMove : MonoBehaviour {
	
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

		// Must find a DressUpXinshou in the scene: the show-complete branch reads duxs without a
		// null check.
		duxs = FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;//新手教学部分
	}
	
	public void init()//计算各个状态坐标
	{
		// All work is skipped when binit is true. Because vinitPos is re-read from the current
		// local position, calling init while a tween is running would make the mid-tween spot the
		// new resting point.
		if(!binit)
		{
			for (int i = 0; i < xgs.Length; i++) {
				XG vtemp = xgs[i];
				if(vtemp.trans != null)
				{
					vtemp.vinitPos = vtemp.trans.localPosition;
					// The offset is fxoffset per 386 pixels of screen width; for example fxoffset
					// 100 on a 772-pixel screen gives +200 in x.
					vtemp.vendPos = vtemp.vinitPos + new Vector3(vtemp.fxoffset*Screen.width/386f, 0, 0);
				}
			}
		}
	}

	

	public bool bdir;//true：出现 false： 隐藏
	public float fspeed =1;
	private float progress;

	public bool binit;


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
					for (int i = 0; i < xgs.Length; i++) {
						XG vtemp = xgs[i];
						
						
						// Showing moves from the offset point back to the resting point as
						// progress goes from 0 to 1.
						vtemp.trans.localPosition = Vector3.Lerp(vtemp.vendPos,vtemp.vinitPos, progress);
					}
					
					
					
				}
				else
				{

					// When the tip flag is on, the tutorial moves on (index 5) only after the
					// panel has fully arrived.
					if(duxs.bxinShouJiaoXueTip)//显示界面这里教学要继续显示
					{
						duxs.ShowXinshouYincangindex(5, false);
						duxs.ShowXinShouTip(5);
					}


					for (int i = 0; i < xgs.Length; i++) {
						XG vtemp = xgs[i];
						
						
						vtemp.trans.localPosition = Vector3.Lerp(vtemp.vendPos,vtemp.vinitPos, 1);
					}
					
					
					bCanShow = false;
					bcurrentVisible = true;
					
					
					DressupGlobalHuchi.SetDressupGlobalHuchiActive();
				}
			}
			else //隐藏过程
			{
				progress += Time.deltaTime * fspeed;
				if(progress<1)
				{
					for (int i = 0; i < xgs.Length; i++) {
						XG vtemp = xgs[i];
						
						
						vtemp.trans.localPosition = Vector3.Lerp(vtemp.vinitPos, vtemp.vendPos, progress);
					}
					
					
					
				}
				else
				{
					for (int i = 0; i < xgs.Length; i++) {
						XG vtemp = xgs[i];
						
						
						vtemp.trans.localPosition = Vector3.Lerp(vtemp.vinitPos, vtemp.vendPos, 1);

					}
					
					// Hiding ends without calling DressupGlobalHuchi and leaves the objects
					// active, offset at vendPos.
					bCanShow = false;
					bcurrentVisible = false;
					
				}
			}
			
		}
		
	}
	
	public void ShowXG()
	{
		
		bCanShow = true;
		bdir = true;
		progress =0;//进度归0
	}
	
	public void HideXG()
	{
		bCanShow  = true;
		bdir = false;
		progress =0;//进度归0
	}
	
	public void SetToEndPosition()//设置到最后一个位置上
	{

		for (int i = 0; i < xgs.Length; i++) {
			XG vtemp = xgs[i];
			vtemp.trans.localPosition = vtemp.vendPos;
		}

		bcurrentVisible = false;
	}
	

	private DressUpXinshou duxs;//新手教学部分
}

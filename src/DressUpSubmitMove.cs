/*
 * Slides the first three or four entries of xgs horizontally, chosen by ShowXG or HideXG, between
 * their resting spots and a screen-width-scaled offset. Update runs a linear tween over 1/fspeed
 * seconds and snaps at the end. A finished show triggers the tutorial step while its tip flag is
 * on. SetToEndPosition parks every entry, not just the counted ones.
 */
using UnityEngine;

public class DressUpSubmitMove : MonoBehaviour {
	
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
	
	public void init()
	{
		// The final entry is left out, so it keeps whatever vinitPos and vendPos were serialized.
		// When imoveCount reaches it, it moves between those stored points.
		for (int i = 0; i < xgs.Length-1; i++) {
			XG vtemp = xgs[i];
			if(vtemp.trans != null)
			{
				vtemp.vinitPos = vtemp.trans.localPosition;
				// The offset is fxoffset per 386 pixels of screen width; for example fxoffset 30
				// on a 386-pixel screen gives +30 in x.
				vtemp.vendPos = vtemp.vinitPos + new Vector3(vtemp.fxoffset*Screen.width/386f, 0, 0);
			}
		}
	}



	public bool bdir;//true：出现 false： 隐藏
	public float fspeed =1;
	private float progress;

	public bool binit;

	public GameObject goMainMenu;//看主页面是不是隐藏着

	private int imoveCount;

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

					// This looks DressUpXinshou up again for tip 8, then hides index 6 through the
					// cached duxs, so a DressUpXinshou must be present in the scene. Unlike the
					// other movers, no DressupGlobalHuchi call follows.
					if(duxs.bxinShouJiaoXueTip)
					{
						DressUpXinshou vxs = FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;
						vxs.ShowXinShouTip(8);
						duxs.ShowXinshouYincangindex(6, false);
					}

				}
			}
			else//隐藏过程
			{
				progress += Time.deltaTime * fspeed;
				if(progress<1)
				{
					for (int i = 0; i < imoveCount; i++) {
						XG vtemp = xgs[i];
						
						
						vtemp.trans.localPosition = Vector3.Lerp(vtemp.vinitPos, vtemp.vendPos, progress);
					}
					
					
					
				}
				else
				{
					for (int i = 0; i < imoveCount; i++) {
						XG vtemp = xgs[i];
						
						
						vtemp.trans.localPosition = Vector3.Lerp(vtemp.vinitPos, vtemp.vendPos, 1);
					}
					
					bCanShow = false;
					bcurrentVisible = false;
					
				}
			}
			
		}
		
	}
	
	public void ShowXG(bool bisMenu)
	{
		if(bisMenu)
		{
			// The menu case moves entries 0 to 2, and the other case adds entry 3, which needs xgs
			// to hold at least four entries.
			imoveCount = 3;
		}
		else
		{
			imoveCount = 4;
		}

		bCanShow = true;
		bdir = true;
		progress =0;//进度归0
	}
	
	public void HideXG(bool bisMenu)
	{
		if(bisMenu)
		{
			imoveCount = 3;
		}
		else
		{
			imoveCount = 4;
		}
		bCanShow  = true;
		bdir = false;
		progress =0;//进度归0
	}
	
	public void SetToEndPosition()//设置到最后一个位置上
	{
		// Covers the whole array regardless of imoveCount, so this also moves entries that the
		// current tween ignores.
		for (int i = 0; i < xgs.Length; i++) {
			XG vtemp = xgs[i];
			vtemp.trans.localPosition = vtemp.vendPos;
		}
		bcurrentVisible = false;
	}
}

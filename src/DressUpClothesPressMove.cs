/*
 * Slides a set of transforms horizontally between a resting position and an offset to the side
 * scaled by screen width. Start records the resting positions and then parks every item at the
 * offset point, so the panel begins hidden even though bcurrentVisible starts true. ShowXG and
 * HideXG set flags; Update tweens linearly over 1/fspeed seconds and snaps at the end.
 */
using UnityEngine;

public class DressUpClothesPressMove : MonoBehaviour {
	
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
		// Must run after init, because SetToEndPosition reads the vendPos values that init has
		// just computed.
		SetToEndPosition();//设置到最后一个位置上
	}
	
	void init()
	{
		for (int i = 0; i < xgs.Length; i++) {
			XG vtemp = xgs[i];
			if(vtemp.trans != null)
			{
				vtemp.vinitPos = vtemp.trans.localPosition;
				// The offset is fxoffset per 426 pixels of screen width; for example fxoffset 50
				// on an 852-pixel screen gives +100 in x.
				vtemp.vendPos = vtemp.vinitPos + new Vector3(vtemp.fxoffset*Screen.width/426f, 0, 0);
			}
		}
	}

	public bool bdir;//true：出现 false： 隐藏
	public float fspeed =1;
	private float progress;


	public bool bcurrentVisible = true;//当前状态是否是显示 
	// Update is called once per frame
	void Update () {
		
		if(bCanShow)
		{
			if(bdir)
			{
				// progress restarts from 0 on every ShowXG or HideXG, so reversing mid-tween jumps
				// to the far end of the new tween.
				progress += Time.deltaTime * fspeed;
				if(progress<1)
				{
					for (int i = 0; i < xgs.Length; i++) {
						XG vtemp = xgs[i];
						
						
						vtemp.trans.localPosition = Vector3.Lerp(vtemp.vendPos,vtemp.vinitPos, progress);
					}
					
					
					
				}
				else
				{
					for (int i = 0; i < xgs.Length; i++) {
						XG vtemp = xgs[i];
						
						
						vtemp.trans.localPosition = Vector3.Lerp(vtemp.vendPos,vtemp.vinitPos, 1);
					}
					
					
					bCanShow = false;
					bcurrentVisible = true;
					
					
					// Only a finished show notifies DressupGlobalHuchi; a finished hide just
					// clears the flags.
					DressupGlobalHuchi.SetDressupGlobalHuchiActive();
				}
			}
			else
			{
				progress += Time.deltaTime * fspeed;
				if(progress<1)
				{
					for (int i = 0; i < xgs.Length; i++) {
						XG vtemp = xgs[i];
						
						
						vtemp.trans.localPosition = Vector3.Lerp(vtemp.vinitPos,vtemp.vendPos, progress);
					}
					
					
					
				}
				else
				{
					for (int i = 0; i < xgs.Length; i++) {
						XG vtemp = xgs[i];
						
						
						vtemp.trans.localPosition = Vector3.Lerp(vtemp.vinitPos,vtemp.vendPos, 1);
					}
					
					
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
}

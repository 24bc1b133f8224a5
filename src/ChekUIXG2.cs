/*
 * Animates a list of transforms between a shared hidden point and each one's own shown position
 * over 1/fspeed seconds. Start records the positions and parks everything hidden and inactive.
 * ShowXG and HideXG only set flags and reset progress; Update does the motion and, once progress
 * reaches 1, snaps to the final pose and clears bCanShow.
 */
using UnityEngine;

public class ChekUIXG2 : MonoBehaviour {

	public bool bCanShow;
	[System.Serializable]
	public class XG
	{
		public Transform trans;
		public Vector3 vinitPos;//初始坐标
		public Vector3 vendPos;//终点坐标
	}
	public XG[] xgs;

	public Transform endPosition;//已经隐藏状态的点

	public bool bdir;//true：出现 false： 隐藏
	public float fspeed = 1;
	private float progress;

	public bool bcurrentVisible;//当前状态是否是显示

	// Use this for initialization
	void Start () {
		for (int i = 0; i < xgs.Length; i++) {
			XG vtemp = xgs[i];
			if(vtemp.trans != null)
			{
				// The position found in the scene at start becomes the shown position, and every
				// entry shares endPosition's local position as its hidden one. Entries whose trans
				// is null are skipped here, but later methods use trans without a check.
				vtemp.vinitPos = vtemp.trans.localPosition;
				vtemp.vendPos = endPosition.localPosition;
			}
		}

		// Parking uses world positions (endPosition.position), while the animation uses local
		// ones, so the two agree only when the items and endPosition share a parent space.
		SetToEndPosition();//设置到最后一个位置上

	}
	
	// Update is called once per frame
	void Update () {

		if(bCanShow)
		{
			if(bdir)
			{
				// progress grows linearly; with fspeed = 2 it reaches 1 after 0.5 seconds of
				// frames.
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


						// Only hiding deactivates the objects at the end. ShowXG reactivates them
						// before the slide-in starts.
						vtemp.trans.gameObject.SetActive(false);
					}

					bCanShow = false;
					bcurrentVisible = false;
					DressupGlobalHuchi.SetDressupGlobalHuchiActive();

				}
			}

		}

	}

	public void SetToEndPosition()
	{
		for (int i = 0; i < xgs.Length; i++) {
			XG vtemp = xgs[i];
			vtemp.trans.position = endPosition.position;
			vtemp.trans.gameObject.SetActive(false);
		}

		bcurrentVisible = false;
	}

	public void ShowXG()
	{
		for (int i = 0; i < xgs.Length; i++) {
			XG vtemp = xgs[i];
			vtemp.trans.gameObject.SetActive(true);
		}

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


}

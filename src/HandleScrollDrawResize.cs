/*
 * Sets this panel's local scale from the product of the target and target2 scales. This runs in
 * Start and again on the first Update, and can also adjust a vertical grid's cell height once.
 */
using UnityEngine;
// 这个脚本用来resize，让图库栏父窗口适应尺寸。
public class HandleScrollDrawResize : MonoBehaviour {
	public bool bCanActive;
	public enum MoveType{
		horizontal,
		vertical
	}
	public MoveType mt;
	public bool bCanUseMoveType=false;
	public Transform target;
	public Transform target2;
	UIPanel up;

	// Use this for initialization
	void Start () {
		bCanActive=true;
		up=GetComponent<UIPanel>();
		HandleResize();
	}
	
	// Update is called once per frame
	void Update () {
		if (bCanActive==true) {
			bCanActive=false;
			HandleResize();
		}
	}

	private void HandleResize(){
		if (target==null) {
			return;
		}
		Vector3 vtargetScale=target.localScale;
		Vector3 vselfScale=transform.localScale;

		if (target2==null) {
			return;
		}
		Vector3 vtarget2Scale=target2.localScale;
		float fw=vtargetScale.x*vtarget2Scale.x;
		float fh=vtargetScale.y*vtarget2Scale.y;
		// If fw is 2 and fh is 4, the scale becomes (x unchanged, 0.5, 2).
		transform.localScale=new Vector3(vselfScale.x,fw/fh,fw);

		// 使用滚动条类型，让对应的数值和缩放比统一帧率
		if (bCanUseMoveType==true) {
			bCanUseMoveType=false;
			if(mt==MoveType.vertical){
				UIGrid ug=transform.GetChild(0).GetComponent<UIGrid>();
				// Uses the scale from before the resize. For example, a cellHeight of 100 at scale
				// (1, 2) becomes 50.
				ug.cellHeight=Mathf.RoundToInt(ug.cellHeight/vselfScale.y*vselfScale.x);
				ug.Reposition();
			}
		}


	}
}

/*
 * Runs screen-specific work when DelegateEvent broadcasts a DressUpState equal to this object's
 * duState, set in the Inspector. It subscribes in Start and unsubscribes in OnDestroy. Drama hides
 * every TitleTip-tagged object and three fixed child sprites, and DressUpLibrary asks useCamera to
 * refresh its picture list; every other state does nothing.
 */
using UnityEngine;

public class ReceiveDelegate : MonoBehaviour
{
	
	#region public
		// 委托接收界面状态
		public DressUpState duState;
		#endregion
		
		// Use this for initialization
		void Start ()
		{
				// Broadcasts sent before Start runs are not received.
				DelegateEvent.SendDressUpStateChild += new DelegateEvent.SendGameState (HandleSendDressUpState);
		}
		
		// 清空这项委托
		void OnDestroy ()
		{
	
				// Delegate equality compares target and method, so this new instance removes the
				// one added in Start.
				DelegateEvent.SendDressUpStateChild -= new DelegateEvent.SendGameState (HandleSendDressUpState);
		}
		
		
		#region Delegate Handle	
			private void HandleSendDressUpState (DressUpState dus)
			{
				// 如果是当前场景，执行此功能
				if (duState == dus) {
				switch (dus) {
					case DressUpState.Aid:
						break; 
					case DressUpState.ClothesMatter:
						break;
					case DressUpState.ClothesPress:
						break; 
					case DressUpState.Drama:
						// 清空TitleTips,等待新说话界面
						handleDrama ();
						break;
					case DressUpState.DressUpLibrary:
					// 获取相册的图片列表
					useCamera uc = FindObjectOfType (typeof(useCamera)) as useCamera;
					uc.GetPictureList ();
						break;
					case DressUpState.HomePage:
						break;
					case DressUpState.MainMenu:
						break; 
					case DressUpState.Mall:  				
						break;
					case DressUpState.TaskOver:
						break;
				}
				}
		}
		
		// 剧情清空全部对话提示
		private void handleDrama ()
		{
				// 清空TitleTips  准备进行后续


				GameObject[] goa = GameObject.FindGameObjectsWithTag ("TitleTip");
				// FindGameObjectsWithTag returns only active objects, and throws if the TitleTip
				// tag is undefined.
				foreach (GameObject go in goa) {
						go.SetActive (false);
				}
		
				// Each named child must exist under this object; a missing one makes FindChild
				// return null and the chain throw.
				GameObject goback = gameObject.transform.FindChild ("TextureBottom1").FindChild ("Scroll View_TextureBottom").FindChild ("TextureBottom").gameObject;
				goback.SetActive (false);
		
				GameObject gomoteMen = gameObject.transform.FindChild ("TextureBottom1").FindChild ("Scroll ViewBottom").FindChild ("Sprite_mote_men").gameObject;
				gomoteMen.SetActive (false);
		
				GameObject gomoteWomen = gameObject.transform.FindChild ("TextureBottom1").FindChild ("Scroll ViewBottom").FindChild ("Sprite_mote_women").gameObject;
				gomoteWomen.SetActive (false);
	}
				
		#endregion
		
		// Update is called once per frame
		void Update ()
		{
	
		}

}

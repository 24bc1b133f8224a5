using UnityEngine;
/// <summary>
/// 这个是剧情任务界面一个透明的按钮 用来触发加速
/// </summary>
public class DressUpJuqingMengBan : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		// Finds the task object on every click; a DressUpTask must exist in the scene or this call
		// fails.
		DressUpTask vtask = FindObjectOfType(typeof(DressUpTask)) as DressUpTask;
		vtask.SetAcceleratedSpeed();




	}

}

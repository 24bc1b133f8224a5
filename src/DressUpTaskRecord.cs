/*
 * Saves per-task completion flags in PlayerPrefs under the key "<juqingName>_<taskName>" and uses
 * them to decide which story task buttons appear. On Start, HandleJuqingShow walks the dramas in
 * order. A drama opens only if it is the first one or the drama before it has its third task done.
 * Within an open drama, each finished task reveals the next button and gets the finished sprite. A
 * drama whose third task is done also has its award clothes marked through ReadConfig.
 */
using UnityEngine;
/// <summary>
/// 记录剧情任务完成情况
/// </summary>
public class DressUpTaskRecord : MonoBehaviour {

	[System.Serializable]
	public class DramaTask
	{
		public GameObject firstTask;
		public GameObject secondTask;
		public GameObject thirdTask;
	}
	public DramaTask[] dramaTasks;

	private ReadConfig rc;

	// Use this for initialization
	void Start () {
		rc = FindObjectOfType(typeof(ReadConfig)) as ReadConfig;
		HandleJuqingShow();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 设置任务处理状态
	/// </summary>
	/// <param name="juqingName">剧情名</param>
	/// <param name="taskName">某一个任务</param>
	public void SetTaskHandleState(string juqingName,string taskName)
	{
		DressUpXinshou vxs = FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;
		{
			// Only the value 1 is ever written. Saving at once keeps the flag even if the app
			// closes before a normal save.
			PlayerPrefs.SetInt(juqingName+"_"+taskName, 1);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// 返回任务处理状态 1：已经处理过 0：还未处理
	/// </summary>
	/// <returns>The task handle state.</returns>
	/// <param name="juqingName">Juqing name.</param>
	/// <param name="taskName">Task name.</param>
	public int GetTaskHandleState(string juqingName,string taskName)
	{
		// A key that was never set reads as PlayerPrefs' default of 0, which means not yet
		// handled.
		return PlayerPrefs.GetInt(juqingName+"_"+taskName);
	}

	/// <summary>
	/// 处理剧情任务显示问题
	/// </summary>
	public void HandleJuqingShow()
	{

		// This carries the "third task done" result from one drama to the next. It is cleared at
		// the bottom of every pass that does not take the continue.
		bool bpreviousDramaDone = false;//记录是否当前是低一个任务已经处理完了 
		for(int i = 0;i < dramaTasks.Length;i++)
		{
			DressUpDrama vDramaThird = dramaTasks[i].thirdTask.GetComponent<DressUpDrama>();
			// Each drama in the array needs all three task objects, and each needs a DressUpDrama
			// component. The finished buttons also need a UIButton.
			if(GetTaskHandleState(vDramaThird.sJuqingName, vDramaThird.sTaskName) == 1)
			{
				dramaTasks[i].thirdTask.SetActive(true);
				dramaTasks[i].secondTask.SetActive(true);
				dramaTasks[i].firstTask.SetActive(true);

				UIButton firstbtn = dramaTasks[i].firstTask.GetComponent<UIButton>();
				firstbtn.pressedSprite = "ui_juqing9";
				firstbtn.normalSprite = "ui_juqing9";

				UIButton secondbtn = dramaTasks[i].secondTask.GetComponent<UIButton>();
				secondbtn.pressedSprite = "ui_juqing9";
				secondbtn.normalSprite = "ui_juqing9";

				UIButton thirdbtn = dramaTasks[i].thirdTask.GetComponent<UIButton>();
				thirdbtn.pressedSprite = "ui_juqing9";
				thirdbtn.normalSprite = "ui_juqing9";

                bpreviousDramaDone = true;
                // Only dramas whose third task is done reach this line, so each one marks its
                // award clothes on every Start.
                rc.UpdateClothOperateList(rc.GetXMLAwardCloth(vDramaThird.sJuqingName), true);//将奖励衣物提交状态更改

				// The continue skips the reset at the bottom, so the next drama sees
				// bpreviousDramaDone as true and is unlocked.
				continue;
			}
			else if(bpreviousDramaDone||i == 0)
			{
				DressUpDrama vDramaSecond = dramaTasks[i].secondTask.GetComponent<DressUpDrama>();
				// A finished second task shows the third button with its normal sprite, ready to
				// play. Only the first two buttons get the finished sprite.
				if(GetTaskHandleState(vDramaSecond.sJuqingName, vDramaSecond.sTaskName) == 1)
				{
					dramaTasks[i].thirdTask.SetActive(true);
					dramaTasks[i].secondTask.SetActive(true);
					dramaTasks[i].firstTask.SetActive(true);
					
					UIButton firstbtn = dramaTasks[i].firstTask.GetComponent<UIButton>();
					firstbtn.pressedSprite = "ui_juqing9";
					firstbtn.normalSprite = "ui_juqing9";
					
					UIButton secondbtn = dramaTasks[i].secondTask.GetComponent<UIButton>();
					secondbtn.pressedSprite = "ui_juqing9";
					secondbtn.normalSprite = "ui_juqing9";
				}
				else
				{
					DressUpDrama vDramaFirst = dramaTasks[i].firstTask.GetComponent<DressUpDrama>();
					if(GetTaskHandleState(vDramaFirst.sJuqingName, vDramaFirst.sTaskName) == 1)
					{
						dramaTasks[i].thirdTask.SetActive(false);
						dramaTasks[i].secondTask.SetActive(true);
						dramaTasks[i].firstTask.SetActive(true);
						
						UIButton firstbtn = dramaTasks[i].firstTask.GetComponent<UIButton>();
						firstbtn.pressedSprite = "ui_juqing9";
						firstbtn.normalSprite = "ui_juqing9";
					}
					else
					{
						dramaTasks[i].thirdTask.SetActive(false);
						dramaTasks[i].secondTask.SetActive(false);
						dramaTasks[i].firstTask.SetActive(true);

					}
				}
			}
			else
			{
				// This drama is locked. For example, if drama 0 has only its first task done,
				// drama 1 and every later drama hide all three buttons.
				dramaTasks[i].thirdTask.SetActive(false);
				dramaTasks[i].secondTask.SetActive(false);
				dramaTasks[i].firstTask.SetActive(false);

			}


			bpreviousDramaDone = false;
		}
	}
}

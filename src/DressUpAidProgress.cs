/*
 * Marks one help progress dot as selected and gives every other dot the unselected sprite.
 */
using UnityEngine;

public class DressUpAidProgress : MonoBehaviour {

    public UISprite[] sps;

    private float posX;
	// Use this for initialization
	void Start () {
        posX = transform.GetComponent<SpringPanel>().target.x; 
	}

    /**
	* <description>
	* 设置当前帮助进度条的状态 
	* </description>
	* <param name="index">
	* 当前图片的索引
	* </param>
	*/
    public void SetSpsStateSelect(int index)
    {
        // Acts only when the SpringPanel target has moved since the last accepted call, so
        // repeated drag events for one slide update the dots once.
        if (posX == transform.GetComponent<SpringPanel>().target.x)       // 滑动结束
        {
            return;
        }
        if (index < 0 || index >= sps.Length)
        {
            return;
        }
        for (int i = 0; i < sps.Length;i++)
        {
            if (index != i)
            {
                sps[i].spriteName = "ui_bangzhu3";
            }
            else
            {
                sps[i].spriteName = "ui_bangzhu2";
            }

        }
        posX = transform.GetComponent<SpringPanel>().target.x;
    }
}

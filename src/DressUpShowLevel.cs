/*
 * Hides ClothShowLevel objects by comparing a show level with the iexistCondition of each entry.
 */
using UnityEngine;


public class DressUpShowLevel : MonoBehaviour {
	
	[System.Serializable]  
	public class ClothShowLevel  
	{  
		public GameObject go;
		public int ilevel;//衣柜同级
		public int iexistCondition;   //存在条件
	}  
	
	public ClothShowLevel[] csl;
	
	// Use this for initialization
	void Start () {
		
	
	}
	
	
	
	/// <summary>
	/// Levels below 1 do nothing. Entries whose condition matches the level are hidden; level 2
	/// also hides conditions 3 to 5, and levels 3 to 5 also hide condition 2. For example, level 4
	/// hides conditions 4 and 2. Nothing is shown again here.
	/// </summary>
	public void ShowExistCondition(int showLevel)
	{
		if(showLevel < 1)
		{
			return;
		}
		for(int i=0; i<csl.Length; i++)
		{
			
			if(csl[i].iexistCondition == showLevel)
			{
				csl[i].go.SetActive(false);
			}
			else if(showLevel == 2)
			{
				if(csl[i].iexistCondition>=3 && csl[i].iexistCondition<=5)
				{
					csl[i].go.SetActive(false);
				}
			}
			else if(showLevel >= 3 && showLevel <=5)
			{
				if(csl[i].iexistCondition == 2)
				{
					csl[i].go.SetActive(false);
				}
				
			}
			

		}
	}

	public void SetExistCondition(int index,int level)
	{
		csl[index].iexistCondition = level;
	}
	
	
}

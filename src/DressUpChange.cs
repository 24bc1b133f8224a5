/*
 * Shows exactly one of goMatters by index and hides the rest. The parent is activated first, even
 * when the index is rejected. An index equal to goMatters.Length passes the check and leaves all
 * entries hidden.
 */
using UnityEngine;

public class DressUpChange : MonoBehaviour {
    public GameObject[] goMatters;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetMattersVisible(int index)
    {
        transform.parent.gameObject.SetActive(true);        
        if (index < 0 || index > goMatters.Length)
        {
            return;
        }
        for (int i = 0; i < goMatters.Length; i++)
        {
            if (i == index)
            {
                goMatters[i].SetActive(true);
            }
            else
            {
                goMatters[i].SetActive(false);
            }
        }
    }
}

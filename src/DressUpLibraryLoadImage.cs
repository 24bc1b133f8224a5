/*
 * Puts the textures of the Resources Photo folder into the UITexture slots of goGrid in load
 * order, then unloads unused assets and runs a garbage collection.
 */
using UnityEngine;

public class DressUpLibraryLoadImage : MonoBehaviour {

	public GameObject goGrid;

	private AndroidJavaClass jc;
	private AndroidJavaObject jo;

	// Use this for initialization
	void Start () {

		jc = new AndroidJavaClass("com.syvarel.DressUp");
		jo = jc.GetStatic<AndroidJavaObject>("MainActivity");

	}

	public void LoadAndUpdateGrid()
	{
		UITexture[] l_uTex = goGrid.GetComponentsInChildren<UITexture>();
		int icount = l_uTex.Length;

		Object[] caches = Resources.LoadAll("Photo");
		for (int i=0; i<caches.Length; i++)
		{
			Texture2D t = (Texture2D)caches[i];
			
			// Extra photos are skipped: with three slots and five photos, three slots are filled.
			if(icount > i)
			{

				l_uTex[i].mainTexture = t;
			}
		}

		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

}

/*
 * Loads the DressUp scene asynchronously and shows its progress on the attached UISlider.
 */
using UnityEngine;
using System.Collections;

public class LoadScene : MonoBehaviour
{


		private UISlider uis;
		private AsyncOperation async;

		void Start ()
		{
				uis = this.GetComponent<UISlider> ();
		StartCoroutine (loadScene ());
		}

	void Update ()
	{
				// Start's coroutine assigns async before its first yield, so it is set by the
				// first Update.
				uis.value = async.progress;
		}
		void LoadDressUpScene ()
		{

				 async = Application.LoadLevelAsync ("DressUp");
		}

		IEnumerator loadScene ()
		{
			 async = Application.LoadLevelAsync ("DressUp");
			yield return async;
		}
}

// Stand-in for the share service's plug-in: it logs the share it was asked for and sends
// nothing over the network.
using UnityEngine;

public class Demo : MonoBehaviour
{
	public void HandleShare()
	{
		Debug.Log("Demo.HandleShare: share requested");
	}
}

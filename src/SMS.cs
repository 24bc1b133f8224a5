using UnityEngine;

/// <summary>
/// Drives an SMS billing service through Java methods on the current Android activity: InitSMS,
/// Order and Query. The result handlers take a pay-code string. A matching code stores the
/// category's purchase key in PlayerPrefs, which ReadConfig reads on its next load, and calls
/// UpdateCSV so locked buttons appear at once. After a successful init, purchases are queried one
/// code at a time, sms_1 to sms_6, each QueryFinish starting the next query.
/// </summary>
public class SMS : MonoBehaviour {
	private string appId = "<APP_ID>";
	private string appkey = "<APP_KEY>";
	private string sendMessage;
	public string receiveMessage;
	public const string sms_1 = "<PAYCODE_1>";
	public const string sms_2 = "<PAYCODE_2>";
	public const string sms_3 = "<PAYCODE_3>";
	public const string sms_4 = "<PAYCODE_4>";
	public const string sms_5 = "<PAYCODE_5>";
	public const string sms_6 = "<PAYCODE_6>";
	private string receiveQueryMessage;
	private int queryIndex = 1;
	private ReadConfig rc;

	void Start ()
	{
		rc = FindObjectOfType (typeof(ReadConfig)) as ReadConfig;
		Init (appId, appkey);
	}

	void Update ()
	{
	}

	private void InitFinish (string code)
	{
		if (code == "true") {
			// Only the exact string "true" starts the query chain.
			Query (sms_1);
		}
	}
	private void BillingFinish (string code)
	{
		// The raw billing result is kept in the public field for other objects to read.
		receiveMessage = code;
		if (code == sms_1) {
			PlayerPrefs.SetInt ("dressupmall_xiuxian", 1);
			rc.UpdateCSV ("1");
		} else if (code == sms_2) {
			PlayerPrefs.SetInt ("dressupmall_shishang", 1);
			rc.UpdateCSV ("2");
		} else if (code == sms_3) {
			PlayerPrefs.SetInt ("dressupmall_tonghua", 1);
			rc.UpdateCSV ("3");
		} else if (code == sms_4) {
			PlayerPrefs.SetInt ("dressupmall_hunsha", 1);
			rc.UpdateCSV ("4");
		} else if (code == sms_5) {
			PlayerPrefs.SetInt ("dressupmall_quwei", 1);
			rc.UpdateCSV ("5");
		} else if (code == sms_6) {
			PlayerPrefs.SetInt ("dressupmall_zhiye", 1);
			rc.UpdateCSV ("6");
		} 
	}
	
	private void QueryFinish (string code)
	{
		if (code == sms_1) {
			PlayerPrefs.SetInt ("dressupmall_xiuxian", 1);
			rc.UpdateCSV ("1");
		} else if (code == sms_2) {
			PlayerPrefs.SetInt ("dressupmall_shishang", 1);
			rc.UpdateCSV ("2");
		} else if (code == sms_3) {
			PlayerPrefs.SetInt ("dressupmall_tonghua", 1);
			rc.UpdateCSV ("3");
		} else if (code == sms_4) {
			PlayerPrefs.SetInt ("dressupmall_hunsha", 1);
			rc.UpdateCSV ("4");
		} else if (code == sms_5) {
			PlayerPrefs.SetInt ("dressupmall_quwei", 1);
			rc.UpdateCSV ("5");
		} else if (code == sms_6) {
			PlayerPrefs.SetInt ("dressupmall_zhiye", 1);
			rc.UpdateCSV ("6");
		} 
		// queryIndex starts at 1: each result moves it on and queries the next code, so after the
		// sms_6 result it reaches 7, no case matches, and the chain stops.
		queryIndex++;
		
		switch (queryIndex) {
		case 1:
			Query (sms_1);
			break;
		case 2:
			Query (sms_2);
			break;
		case 3:
			Query (sms_3);
			break;
		case 4:
			Query (sms_4);
			break;
		case 5:
			Query (sms_5);
			break;
		case 6:
			Query (sms_6);
			break;
		}
	}
	
	public void Query (string index)
	{
		receiveQueryMessage = "";
		QueryPay (index);
	}
	
	public void Order (string index)
	{
		// Sets the global flag, which makes MainMenu ignore clicks while an order is in progress.
		DressupGlobalHuchi.SetDressupGlobalHuchiActive ();
		Billing (index);
	}


	public void Init (string APPID, string APPKEY)
	{
		// The using blocks release the Java references after each call. The Java side receives the
		// appId and appkey fields, not the parameters.
		using (AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jobj = jcls.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				
				jobj.Call("InitSMS", appId,appkey);
			}
		}
	}
		
	public void Billing (string paycode)
	{
		using (AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jobj = jcls.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				
				jobj.Call("Order", paycode);
			}
		}
	}
		
	public void QueryPay (string paycode)
	{
		using (AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jobj = jcls.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				
				jobj.Call("Query", paycode);
			}
		}
	}
}

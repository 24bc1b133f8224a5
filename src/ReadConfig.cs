/*
 * Loads two configuration assets from Resources at Start: a CSV of cloth positions and lock states
 * into alCloth, then an XML of task series, tasks, graded outfits and dialogue into altaskSeries.
 * Both loaders, and UpdateCSV, show or hide cloth buttons named Button_fx plus an index under the
 * UIGrid whose type prefix matches the cloth name. CSV rows locked to an unbought category are
 * hidden, and each series' award clothes are hidden as the XML is read. UpdateCSV re-scans the CSV
 * to reveal locked rows of one category, or of all categories, after a purchase.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Text;

/// <summary>
/// 手工修改配置文件类
/// </summary>
public class ReadConfig : MonoBehaviour
{	
		/// <summary>
		/// Serializable, so the Inspector can pair a cloth type name with the grid that holds its
		/// buttons.
		/// </summary>
		[System.Serializable]
		public class ClothGridOperate
		{
				public string name;
				public UIGrid ug;
		}
		
	// 任务系列数组
	public ArrayList altaskSeries;
	// 衣服数组
	public ArrayList alCloth;
	
	// 是否已经解析XML
	private bool bloadXML = false;
	// 是否已经解析CSV
	private bool bloadCSV = false;
	/// <summary>
	/// Set once the XML text is found non-empty; bloadXML and bloadCSV are set only when their
	/// loader reaches the end.
	/// </summary>
	private bool bloadXMLStart = false;
	
	// 改成连接的一个widget  原先用的是sprite
	public ReadConfig.ClothGridOperate[] ugClothOperateList;
		
	/// <summary>
	/// Type prefixes matched against the start of each cloth name; the rest of the name is the
	/// button index.
	/// </summary>
	public string[] sclothTypeName;
 
		
	#region public declare
	// xml配置文件第一层节点名称
	public string sFirstLevelNode = "Root";
	// xml配置文件第二层节点名称
	public string sSecondLevelNode = "TaskSeries";
	// xml配置文件第三层节点名称
	public string sThirdLevelNode = "Task";
	// xml配置文件第四层节点名称
	public string sFourLevelNode = "AppraiseClothName";
	// xml配置文件第五层节点名称
	public string sFiveLevelNode = "story";
	
	/// <summary>
	/// Attribute names read from every TaskSeries element; each attribute must be present.
	/// </summary>
	public string sTaskSeriesName = "taskSeriesType_ccbi";
	public string sTaskSeriesTitle = "title";
	public string sTaskSeriesJieShu = "jieShuo";
	public string sTaskSeriesAwardClothName = "awardClothName";
	public string sTaskSeriesTaskImg = "taskImg";
	
	/// <summary>
	/// Attribute names read from every Task element.
	/// </summary>
	public string sTaskName = "taskType_btName";
	public string sTaskJieShuImg = "jieShuoImg";
	
	public string sTaskSucceed = "succeed";
	public string sTaskFail = "fail";
	#endregion	
		
		
		/// <summary>
		/// The extension is stripped before Resources.Load, so these name the assets imgPt_3x2 and
		/// test.
		/// </summary>
		private string sconfigXMLText = "imgPt_3x2.xml";
		private string sconfigCSVText = "test.csv";
		
		// Use this for initialization
		void Start ()
		{
				// CSV is read before XML, and both can hide buttons.
				ReadConfigFromCSV (sconfigCSVText);
				ReadConfigFromXML (sconfigXMLText);
		}
		
		
		// Update is called once per frame
		void Update ()
		{
	
		}
		
		#region setting
		/// <summary>
		/// Linear search returning the award of the first series with that name, or string.Empty
		/// when none matches; it needs the XML to be loaded first.
		/// </summary>
		public string GetXMLAwardCloth (string taskSeriessName)
		{
				foreach (TaskSeriess ts in altaskSeries) {
						if (ts.staskSeriesName == taskSeriessName)
								return ts.sawardClothName;
				}
				return string.Empty;
		}
		
		
		
		/// <summary>
		/// 读入配置文件
		/// </summary>
		/// <param name="fileName">配置文件名</param>
		private void ReadConfigFromXML (string fileName)
		{
				// 存储配置文件的容器
                if (altaskSeries == null) {
                    // Created only once, so a second load would append to the same list.
                    altaskSeries = new ArrayList ();
                }
				// Split('.')[0] keeps the text before the first dot as the resource path.
				TextAsset ta = Resources.Load (fileName.Split ('.') [0]) as TextAsset;
				XmlDocument xmlDoc = new XmlDocument ();
				// A null XmlResolver stops the parser from fetching external DTDs or entities.
				xmlDoc.XmlResolver = null;
				// 解析xml文件
				xmlDoc.LoadXml (ta.text.Trim ());
				if (ta.text != string.Empty) {
						bloadXMLStart = true;
				}
				// 		 读取所有TaskSeries
				XmlNodeList xnl = xmlDoc.SelectNodes (sFirstLevelNode);
				// Selecting relative to the document node returns the root element only if it is
				// named Root.
				foreach (XmlNode xn in xnl) {
						// 	读取所有TaskSeries
						XmlNodeList ts_xnl = xn.SelectNodes (sSecondLevelNode);
						foreach (XmlNode xnts in ts_xnl) {
								// 	 每个TaskSeries
								TaskSeriess ts = new TaskSeriess ();
                            
								//  每个TaskSeries的sname
								string sname = xnts.Attributes [sTaskSeriesName].Value;
				
								//  每个TaskSeries的stitle
								string stitle = xnts.Attributes [sTaskSeriesTitle].Value;
								//  每个TaskSeries的sText
								string sText = xnts.Attributes [sTaskSeriesJieShu].Value;
                            
								//  每个TaskSeries的awardClothName
								string sAwardClothName = xnts.Attributes [sTaskSeriesAwardClothName].Value;
								//  每个TaskSeries的img
								string simg = xnts.Attributes [sTaskSeriesTaskImg].Value;
								// Each series' award clothes start hidden; they are
								// comma-separated like CSV names.
								UpdateClothOperateList (sAwardClothName, false);
				
								ts.staskSeriesName = sname;
								ts.stitle = stitle;
								ts.staskTipText = sText;
								ts.sawardClothName = sAwardClothName;
								ts.staskImg = simg;
								ts.atask = new ArrayList ();
				
								//  每个TaskSeries下的所有Task
								XmlNodeList t_xnl = xnts.SelectNodes (sThirdLevelNode);
								foreach (XmlNode xnt in t_xnl) {
										// 每个Task
										Task t = new Task ();
										//  每个Task的
										string staskName = xnt.Attributes [sTaskName].Value;
						
										//  每个Task的
										string soverImage = xnt.Attributes [sTaskJieShuImg].Value;	
										//  每个Task的
										string ssuccess = xnt.Attributes [sTaskSucceed].Value;
                            	
										//  每个Task的
										string sfail = xnt.Attributes [sTaskFail].Value;
                            
										t.staskName = staskName;
										t.soverImage = soverImage;
										t.ssuccessText = ssuccess;
										t.sfailText = sfail;
										// 当前任务所属剧情
										t.sjuqingName = sname;
										// 当前任务所属剧情的芭蕾舞场景
										t.staskBackgroundImg = simg;
										
										// 基础装扮
										ClothBaseCombination cbc = new ClothBaseCombination ();
										// Starting outfit slots, all empty and unselected:
										// csLianyiqun has 1, csShangyiKuzi 2, csWaitaoKuzi 2,
										// csXie 1.
										cbc.csLianyiqun = new ClothSeries ();
										cbc.csLianyiqun.ClothSelectStates = new ClothSelectState[1];
										for (int cs = 0; cs < 1; cs++) {
												cbc.csLianyiqun.ClothSelectStates [cs] = new ClothSelectState ();
												cbc.csLianyiqun.ClothSelectStates [cs].sclothesName = string.Empty;
												cbc.csLianyiqun.ClothSelectStates [cs].bselect = false;
										}
										cbc.csShangyiKuzi = new ClothSeries ();
										cbc.csShangyiKuzi.ClothSelectStates = new ClothSelectState[2];
										for (int cs = 0; cs < 2; cs++) {
												cbc.csShangyiKuzi.ClothSelectStates [cs] = new ClothSelectState ();
												cbc.csShangyiKuzi.ClothSelectStates [cs].sclothesName = string.Empty;
												cbc.csShangyiKuzi.ClothSelectStates [cs].bselect = false;
										}
										cbc.csWaitaoKuzi = new ClothSeries ();
										cbc.csWaitaoKuzi.ClothSelectStates = new ClothSelectState[2];
										for (int cs = 0; cs < 2; cs++) {
												cbc.csWaitaoKuzi.ClothSelectStates [cs] = new ClothSelectState ();
												cbc.csWaitaoKuzi.ClothSelectStates [cs].sclothesName = string.Empty;
												cbc.csWaitaoKuzi.ClothSelectStates [cs].bselect = false;
										}
										cbc.csXie = new ClothSeries ();
										cbc.csXie.ClothSelectStates = new ClothSelectState[1];
										for (int cs = 0; cs < 1; cs++) {
												cbc.csXie.ClothSelectStates [cs] = new ClothSelectState ();
												cbc.csXie.ClothSelectStates [cs].sclothesName = string.Empty;
												cbc.csXie.ClothSelectStates [cs].bselect = false;
										}
										t.clothBaseCombination = cbc;
						
										// 评价的衣服
										XmlNodeList p_xnl = xnt.SelectNodes (sFourLevelNode);
										// The number of AppraiseClothName elements is cast
										// straight to ClothType_Select and sizes sclothNames.
										int isize = p_xnl.Count;
										t.cts = (ClothType_Select)isize;
										t.sclothNames = new string[isize];
										if (isize > 0) {
												
												// Each element is one cloth slot, and each comma
												// position is one accepted combination. For example,
												// "a1,a2,a3" and "b1,b2,b3" give 3 series, and
												// series 1 is {a2, b2}. Every later element needs at
												// least as many entries as the first.
												string[] sg = p_xnl [0].InnerText.Split (',');
												int ig = sg.Length;
												t.ClothSeriess = new ClothSeries[ig];
													for (int i = 0; i < ig; i++) {
															t.ClothSeriess [i].ClothSelectStates = new ClothSelectState[isize];
															for (int j = 0; j < isize; j++) {
																	//某件衣服名字列表
																	t.sclothNames [j] = p_xnl [j].InnerText;
																	//一种搭配组合
																	string[] ss_c = t.sclothNames [j].Split (',');
																	t.ClothSeriess [i].ClothSelectStates [j].sclothesName = ss_c [i];
																	t.ClothSeriess [i].ClothSelectStates [j].bselect = false;
															}
									
															
													}
					 
										}
						
										// 对话数组
										XmlNodeList d_xnl = xnt.SelectNodes (sFiveLevelNode);
										// Sized to the number of story elements, which j_index
										// fills in document order.
										t.dials = new dialogue[d_xnl.Count];
										int j_index = 0;
										foreach (XmlNode xnz in d_xnl) {
												dialogue d = new dialogue ();
												d.speopleName = xnz.Attributes ["name"].Value;
												string shu = xnz.InnerText;
										
												// Converts [clo]…[/clo] markup into NGUI colour
												// tags: [ff0000] for red, and [-] to restore the
												// previous colour.
												shu = StringReplace (shu, "[clo]", "[ff0000]");
												shu = StringReplace (shu, "[/clo]", "[-]");
												d.scontent = shu;
												t.dials [j_index] = d;
												j_index++;
										}
						
										ts.atask.Add (t);
								}
				
								altaskSeries.Add (ts);
						}
				}
				bloadXML = true;
		}
		#endregion
				
		/// <summary>
		/// 设置衣服对应按钮的显示状态
		/// </summary>
		/// <param name="clothName"></param>
		public void UpdateClothOperateList (string clothName, bool isActive)
		{
				// Each comma-separated name is tested against every type prefix, and a match at
				// position 0 yields the index. For example, prefix "xie" with name "xie3" toggles
				// Button_fx3 under the grid named "xie".
				string[] clothNames = clothName.Split (',');
				foreach (string s in clothNames) {
						// 得到的类型
						for (int i = 0; i < sclothTypeName.Length; i++) {
								int index = s.IndexOf (sclothTypeName [i]);
								if (index == 0) {
										string clothIndex = s.Substring (sclothTypeName [i].Length, s.Length - sclothTypeName [i].Length);
				handleUpdateClothOperate (sclothTypeName [i], clothIndex, isActive);
								}
								
						}
				}
		}
		
		// 针对每个类型进行操作
		private void handleUpdateClothOperate (string clothType, string clothIndex, bool isActive)
		{
				// Scans the first eight entries, so the list needs at least eight; a missing
				// Button_fx child makes FindChild return null and the chain throw.
				for (int i = 0; i < 8; i++) {
						// 先检查衣服类型是否相同
						if (ugClothOperateList [i].name == clothType) {
								ugClothOperateList [i].ug.gameObject.transform.
						FindChild ("Button_fx" + clothIndex).gameObject.SetActive (isActive);
								// Asks the UIGrid to re-lay out its children so hidden buttons
								// leave no gap.
								ugClothOperateList [i].ug.repositionNow = true;
						}
				}
		}
		
		public void UpdateCSV ( string type)
		{
			// Shows buttons for locked rows (column 5 is "-1") whose category in column 6 equals
			// type; type "0" reveals locked rows of every category.
			string sconfigCSVtext = Resources.Load (sconfigCSVText.Split ('.') [0]).ToString ();
			string[] sconfigCSVarr = sconfigCSVtext.Split ('\n');
		string st = string.Empty;
		// Row 0 is a header, and the element after the final newline is skipped, so the file must
		// end with a newline or its last row is missed.
		for (int i = 1; i < sconfigCSVarr.Length - 1; i++) {
			st = sconfigCSVarr [i];
			string[] sconfigCSVLine = st.Split (',');
			if (sconfigCSVLine [5] == "-1") {
				if (type == "0" || type == sconfigCSVLine [6]) {
					UpdateClothOperateList (sconfigCSVLine [0], true);
				}
			}
		}
	}
		
		/// <summary>
		/// 读入衣服位置配置文件
		/// </summary>
		/// <param name="fileName">配置文件名</param>
		private void ReadConfigFromCSV (string fileName)
		{
			// GetInt returns 0 for an absent key, so a category counts as bought only once its key
			// is set to 1.
			int isZhiYe = PlayerPrefs.GetInt ("dressupmall_zhiye");
			int isXiuXian = PlayerPrefs.GetInt ("dressupmall_xiuxian");
			int isTongHua = PlayerPrefs.GetInt ("dressupmall_tonghua");
			int isQuWei = PlayerPrefs.GetInt ("dressupmall_quwei");
			int isShiShang = PlayerPrefs.GetInt ("dressupmall_shishang");
			int isHunSha = PlayerPrefs.GetInt ("dressupmall_hunsha");
			// 判断是否有衣服位置配置ArrayList
                if (alCloth == null) {
                    alCloth = new ArrayList ();
                }

				// 新衣服位置配置文件，读取.csv文件
				string sconfigCSVtext = Resources.Load (fileName.Split ('.') [0]).ToString ();
				string[] sconfigCSVarr = sconfigCSVtext.Split ('\n');
				string st = string.Empty;
				for (int i = 1; i < sconfigCSVarr.Length - 1; i++) {
						st = sconfigCSVarr [i];
						string[] sconfigCSVLine = st.Split (',');
						Cloth cl = new Cloth ();
						cl.sclothName = sconfigCSVLine [0];
                    	// 绝对位置
						cl.iposx = int.Parse (sconfigCSVLine [2]) - 544;
                    	cl.iposy = int.Parse (sconfigCSVLine [3]) - 73;
                    	cl.ishowlevel = int.Parse (sconfigCSVLine [4]);
                    // A value of -1 in column 5 marks an item locked behind a purchase.
                    cl.bunlock = int.Parse (sconfigCSVLine [5]);
                    // 除非是解锁的
                    if (cl.bunlock == -1) {
                        // 除非是配置解锁
                        if (isZhiYe != 1 && sconfigCSVLine [6] == "6" ||
                            isXiuXian != 1 && sconfigCSVLine [6] == "1" ||
                            isTongHua != 1 && sconfigCSVLine [6] == "3" ||
                            isQuWei != 1 && sconfigCSVLine [6] == "5" ||
                            isShiShang != 1 && sconfigCSVLine [6] == "2" ||
                            isHunSha != 1 && sconfigCSVLine [6] == "4") {
                            UpdateClothOperateList (cl.sclothName, false);
                        }
                    }
                    cl.iexistCondition = int.Parse (sconfigCSVLine [7]);
                    cl.itaskRelation = int.Parse (sconfigCSVLine [8]);
                    // Column 1 is cast straight to ClothType, without a range check.
                    cl.cct = (ClothType)int.Parse (sconfigCSVLine [1]);
            		// Every row is added, locked or not; locking only affects the button.
            		alCloth.Add (cl);
				}
				bloadCSV = true;
		}
		
		// 获取任务列表
		public ArrayList GetTaskArrayList ()
		{
				// Returns the live list, which stays null until Start has loaded the XML.
				return altaskSeries;
		}
		
		//获取位置列表
		public ArrayList GetPositionArrayList ()
		{
				return alCloth;
		}
		
		#region 字符替换 String	
		/// <summary>
		/// Copies str left to right, appending the text before each non-overlapping match and then
		/// the replacement. For example, "a[clo]b" with "[clo]" becomes "a[ff0000]b".
		/// </summary>
		private string StringReplace (string str, string toRep, string strRep)
		{
				StringBuilder strbu = new StringBuilder ();
				int indexStart = 0;
				int indexNext = 0;
				while (true) {
						string srest = str.Substring (indexStart);
						indexNext = srest.IndexOf (toRep);
						if (indexNext == -1) {
								strbu.Append (srest);
								break;
						} else {
								strbu.Append (srest.Substring (0, indexNext)).Append (strRep);
						}	
			
						// indexStart is an offset into the original str, moved just past the
						// match.
						indexStart = indexStart + indexNext + toRep.Length;
				}	
				return strbu.ToString ();
		}
		#endregion
}

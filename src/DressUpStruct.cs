/*
 * Plain data types for tasks and clothes; the MonoBehaviour itself is empty.
 */
using UnityEngine;
using System.Collections;

public class DressUpStruct : MonoBehaviour {
 
}

// 任务系列（剧情），ReadConfig从xml读入
public class TaskSeriess {
	public string staskSeriesName;
	public string stitle;
	public string staskTipText;
	public string sawardClothName;
	public string staskImg;
	public ArrayList atask;
}

// 剧情中的一个任务
public class Task {
	public string staskName;
	public string soverImage;
	public string ssuccessText;
	public string sfailText;
	public string sjuqingName;
	public string staskBackgroundImg;
	public ClothBaseCombination clothBaseCombination;
	public ClothType_Select cts;
	public string[] sclothNames;
	public ClothSeries[] ClothSeriess;
	public dialogue[] dials;
}

// 衣服位置配置，ReadConfig从csv读入
public class Cloth {
	public string sclothName;
	public int iposx;
	public int iposy;
	public int ishowlevel;
	/// <summary>
	/// An int, not a bool.
	/// </summary>
	public int bunlock;
	public int iexistCondition;
	public int itaskRelation;
	public ClothType cct;
}

// csv中衣服的类型列
public enum ClothType {
}

// 评价衣服的行数
public enum ClothType_Select {
}

// 基础装扮：连衣裙，上衣+下装，外套+下装，鞋
public class ClothBaseCombination {
	public ClothSeries csLianyiqun;
	public ClothSeries csShangyiKuzi;
	public ClothSeries csWaitaoKuzi;
	public ClothSeries csXie;
}

// 一种搭配组合
public struct ClothSeries {
	/// <summary>
	/// ClothSeries is a struct holding an array, so copying it shares the same ClothSelectStates
	/// array.
	/// </summary>
	public ClothSelectState[] ClothSelectStates;
}

// 某件衣服是否已穿
public struct ClothSelectState {
	public string sclothesName;
	/// <summary>
	/// ClothSelectState is a value type: setting bselect on a copy read into a local leaves the
	/// array entry unchanged.
	/// </summary>
	public bool bselect;
}

// 一句剧情对白
public class dialogue {
	public string speopleName;
	public string scontent;
}

// Small replacement of the NGUI widgets the game's scripts use: only the members they call,
// working on the widgets' state (no drawing).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width = 100;
	public int height = 100;
	public int depth;

	public void SetDimensions(int w, int h) { width = w; height = h; }

	/// <summary>The drawn rectangle, centred on the widget: (-w/2, -h/2, w/2, h/2).</summary>
	public Vector4 drawingDimensions { get { return new Vector4(-width / 2f, -height / 2f, width / 2f, height / 2f); } }
}

public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UISprite : UIWidget
{
	public string spriteName;
	public UIAtlas atlas;

	public UISpriteData GetAtlasSprite()
	{
		return atlas == null ? null : atlas.spriteList.Find(s => s.name == spriteName);
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISlider : UIWidget
{
	public float value;
}

/// <summary>Setting normalSprite also sets the button's sprite (its target's, else the first in
/// its children).</summary>
public class UIButton : MonoBehaviour
{
	public GameObject tweenTarget;
	public string pressedSprite;
	string mNormalSprite;

	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sp = tweenTarget != null ? tweenTarget.GetComponent<UISprite>() : GetComponentsInChildren<UISprite>(true).FirstOrDefault();
			if (sp != null) sp.spriteName = value;
		}
	}
}

/// <summary>Lays its active children out in a row of cells, in order.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf) continue;
			t.localPosition = new Vector3(cellWidth * i, 0, t.localPosition.z);
			i++;
		}
	}
}

public class UIPanel : MonoBehaviour
{
	/// <summary>The clipped region (centre x, y, size z, w); no clipping when its size is zero.</summary>
	public Vector4 baseClipRegion;

	public Vector2 GetViewSize()
	{
		if (baseClipRegion.z > 0 && baseClipRegion.w > 0) return new Vector2(baseClipRegion.z, baseClipRegion.w);
		return new Vector2(Screen.width, Screen.height);
	}
}

/// <summary>Springs its panel to target, then disables itself.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, Time.deltaTime * strength);
		Vector3 d = after - target;
		if (d.x * d.x + d.y * d.y + d.z * d.z < 1f)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
	}
}

/// <summary>Types its label's text out at charsPerSecond; mReset starts again from the label's
/// current text.</summary>
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	public bool mReset = true;
	string mFullText = "";
	float mOffset;
	UILabel mLabel;

	void Update()
	{
		if (mLabel == null) mLabel = GetComponent<UILabel>();
		if (mReset)
		{
			mReset = false;
			mFullText = mLabel.text;
			mOffset = 0;
		}
		if (mOffset >= mFullText.Length) return;
		mOffset += charsPerSecond * Time.deltaTime;
		mLabel.text = mFullText.Substring(0, System.Math.Min(mFullText.Length, (int)mOffset));
	}
}

/// <summary>Moves its target by each drag's delta.</summary>
public class UIDragObject : MonoBehaviour
{
	public Transform target;

	void OnDrag(Vector2 delta)
	{
		if (target != null) target.localPosition = target.localPosition + (Vector3)delta;
	}
}

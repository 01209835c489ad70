// Stand-in for NGUI's widgets and event delegates (third-party UI library): UIWidget, UILabel, UISprite,
// UITexture and UIButton hold plain state; EventDelegate calls a method by name on a target.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of the drawn widgets: colour (with its alpha) and size.</summary>
public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	public string text = "";
	public Font trueTypeFont;
	public int fontSize = 16;
	public int maxLineCount;
	public int spacingY;
	public Overflow overflowMethod;
	public Effect effectStyle;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

/// <summary>A tappable button: the sprite it shows when idle, and what a tap (OnClick) runs.</summary>
public class UIButton : MonoBehaviour
{
	public string normalSprite = "";
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		if (enabled) EventDelegate.Execute(onClick);
	}
}

/// <summary>A method, without arguments, to call on a target; the inspector's event lists hold these.</summary>
[System.Serializable]
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate() { }
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	/// <summary>Calls the method (public or private) as Unity calls a message; false if there is none to call.</summary>
	public bool Execute()
	{
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		return Messages.Call(target, methodName);
	}

	/// <summary>Runs each delegate of the list in order; a null list runs nothing.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; i++)
			if (list[i] != null) list[i].Execute();
	}

	internal bool Matches(EventDelegate other)
	{
		return other != null && target == other.target && methodName == other.methodName;
	}
}

// Replacement for the NGUI widgets that the scripts use (labels, sprites, atlas, buttons, sliders,
// scale tween): no drawing, only the state and the events.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public Vector2 localSize
	{
		get
		{
			return new Vector2 (width, height);
		}
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData> ();

	public UISpriteData GetSprite (string name)
	{
		foreach (UISpriteData s in spriteList) {
			if (s.name == name) {
				return s;
			}
		}
		return null;
	}
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
}

/// <summary>
/// A method of a component to call by name.
/// </summary>
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate (MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public bool Execute ()
	{
		if (!target) {
			return false;
		}
		Host.Invoke (target, methodName);
		return true;
	}

	public static void Execute (List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray ()) {
			d.Execute ();
		}
	}
}

public class UIButton : MonoBehaviour
{
	/// <summary>
	/// The button whose OnClick is running.
	/// </summary>
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate> ();

	protected virtual void OnClick ()
	{
		current = this;
		try {
			EventDelegate.Execute (onClick);
		} finally {
			current = null;
		}
	}
}

public class UISlider : UIWidget
{
	public List<EventDelegate> onChange = new List<EventDelegate> ();
	private float sliderValue;

	/// <summary>
	/// From 0 to 1; a new value runs onChange.
	/// </summary>
	public float value
	{
		get
		{
			return sliderValue;
		}
		set
		{
			float v = System.Math.Clamp (value, 0f, 1f);
			if (v == sliderValue) {
				return;
			}
			sliderValue = v;
			EventDelegate.Execute (onChange);
		}
	}
}

public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public float duration = 1;
	private float startTime = -1;

	public void ResetToBeginning ()
	{
		transform.localScale = from;
	}

	public void PlayForward ()
	{
		startTime = Time.time;
	}

	void Update ()
	{
		if (startTime < 0) {
			return;
		}
		float t = duration > 0 ? (Time.time - startTime) / duration : 1;
		transform.localScale = Vector3.Lerp (from, to, t);
		if (t >= 1) {
			startTime = -1;
		}
	}
}

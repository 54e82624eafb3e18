// Stand-in for NGUI's input widgets (NGUI 3.x): buttons, toggles, sliders, input fields, popup lists and
// event triggers. A click reaches them as NGUI's UICamera delivers it: the message "OnClick" sent to the
// tapped object (see UICamera.Notify), and a press the message "OnPress", true when it starts and false
// when it ends. Written from the project's callers.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color hover = new Color(0.88f, 0.88f, 0.88f);
	public Color pressed = new Color(0.72f, 0.72f, 0.72f);
}

/// <summary>Runs onClick when clicked, while it is enabled.</summary>
public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	/// <summary>A button takes clicks while it and its collider are enabled.</summary>
	public bool isEnabled
	{
		get { Collider c = GetComponent<Collider>(); return enabled && (c == null || c.enabled); }
		set
		{
			Collider c = GetComponent<Collider>();
			if (c != null) c.enabled = value; else enabled = value;
		}
	}

	void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}

public class UIImageButton : MonoBehaviour
{
	public bool isEnabled
	{
		get { Collider c = GetComponent<Collider>(); return c != null && c.enabled; }
		set
		{
			Collider c = GetComponent<Collider>();
			if (c != null) c.enabled = value;
		}
	}
}

/// <summary>
/// Its trigger (a click, by default, a press or a let-go, the message "OnPress" with true or false) sends
/// functionName to the target (this object when none is set), with this object as argument.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress, OnRelease }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnClick()
	{
		if (trigger == Trigger.OnClick) Send();
	}

	void OnPress(bool isPressed)
	{
		if (trigger == (isPressed ? Trigger.OnPress : Trigger.OnRelease)) Send();
	}

	void Send()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject to = target != null ? target : gameObject;
		to.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		if (enabled) EventDelegate.Execute(onClick);
	}
}

/// <summary>
/// A check box or, with a group number other than 0, a radio button: turning one on turns the others of its
/// group off (the group's active toggles, as NGUI keeps its list of enabled ones). onChange runs on every
/// change, with current set to the toggle that changed. It has no start-up code, so a screen's toggle field
/// reads as a blank toggle, off, by the placeholder rule (top of Object.cs).
/// </summary>
public class UIToggle : MonoBehaviour
{
	public static UIToggle current;

	public int group;
	public bool startsActive;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mValue;

	public bool value
	{
		get { return mValue; }
		set { Set(value); }
	}

	void Set(bool state)
	{
		if (state == mValue) return;
		mValue = state;
		if (state && group != 0)
			foreach (UIToggle t in FindObjectsOfType(typeof(UIToggle)))
				if (t != this && t.group == group) t.Set(false);
		UIToggle before = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = before;
	}

	/// <summary>A click turns it over; a radio button that is on stays on.</summary>
	void OnClick()
	{
		if (!enabled || (group != 0 && mValue)) return;
		value = !mValue;
	}
}

/// <summary>A value from 0 to 1; onChange runs when it changes.</summary>
public class UIProgressBar : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			EventDelegate.Execute(onChange);
		}
	}
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider { }

/// <summary>
/// A text field. Typed text (Insert) passes onValidate and characterLimit a character at a time; value
/// changes run onChange; Submit runs onSubmit.
/// </summary>
public class UIInput : MonoBehaviour
{
	public delegate char OnValidate(string text, int charIndex, char addedChar);

	public OnValidate onValidate;
	public int characterLimit;
	public string defaultText = "";
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			if (value == null) value = "";
			if (value == mValue) return;
			mValue = value;
			EventDelegate.Execute(onChange);
		}
	}

	/// <summary>Text typed at the end of the field.</summary>
	public void Insert(string text)
	{
		string v = mValue;
		foreach (char typed in text)
		{
			if (characterLimit > 0 && v.Length >= characterLimit) break;
			char c = onValidate != null ? onValidate(v, v.Length, typed) : typed;
			if (c != 0) v += c;
		}
		value = v;
	}

	public void Submit() { EventDelegate.Execute(onSubmit); }
}

/// <summary>A choice among items.</summary>
public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public string value { get; set; }
}

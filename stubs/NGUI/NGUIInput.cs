// Stand-in for NGUI's event lists and touch controls (EventDelegate, UIButtonColor, UIButton, UIToggle, UIInput, UIEventTrigger): the host's tap drives them.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	private readonly Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public void Execute()
	{
		if (mCallback != null) mCallback();
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list) if (d.mCallback == callback) return d;
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static void Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return;
		list.Clear();
		list.Add(new EventDelegate(callback));
	}
}

public class UIButtonColor : MonoBehaviour
{
	/// <summary>
	/// There are only two states here; NGUI's UIButtonColor also has Hover and Pressed.
	/// </summary>
	public enum State { Normal, Disabled }

	public State state = State.Normal;
}

public class UIButton : UIButtonColor
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class UIToggle : MonoBehaviour
{
	public static UIToggle current;
	public int group;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	private bool mValue;

	public bool value
	{
		get { return mValue; }
		set
		{
			// A grouped toggle ignores being set to false here and goes off only when another
			// toggle in its group comes on; NGUI allows this through optionCanBeNone, a flag this
			// stub lacks.
			if (value == mValue || (!value && group != 0)) return;
			Set(value);
			if (group == 0) return;
			foreach (UIToggle t in FindObjectsOfType<UIToggle>())
				if (t != this && t.group == group && t.mValue) t.Set(false);
		}
	}

	private void Set(bool v)
	{
		mValue = v;
		UIToggle prev = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = prev;
	}
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	private string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (v == mValue) return;
			mValue = v;
			UIInput prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = prev;
		}
	}
}

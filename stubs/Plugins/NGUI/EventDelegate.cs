// Stand-in for NGUI's EventDelegate (NGUI 3.x): a callback kept in a List<EventDelegate> that a widget runs
// on click, change or finish. Written from the project's callers: Add (with oneShot) and Execute.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;
	public bool oneShot;

	public EventDelegate(Callback call) { callback = call; }

	/// <summary>A callback whose target object was destroyed no longer runs.</summary>
	public bool isValid
	{
		get { return callback != null && !(callback.Target is UnityEngine.Object o && o == null); }
	}

	public void Execute() { if (isValid) callback(); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	/// <summary>Adds the callback unless the list already holds it; then the one already there is returned.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		foreach (EventDelegate d in list)
			if (d.callback == callback) return d;
		EventDelegate added = new EventDelegate(callback) { oneShot = oneShot };
		list.Add(added);
		return added;
	}

	/// <summary>Runs every callback in the list; one-shot callbacks are taken out as they run.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
		{
			if (d.oneShot) list.Remove(d);
			d.Execute();
		}
	}
}

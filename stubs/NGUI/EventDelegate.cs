// Stands in for the NGUI UI kit (customised 3.x): EventDelegate, a callback to a method found by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	MonoBehaviour mTarget;
	string mMethodName;
	object[] mArgs;
	Callback mCallback;
	public bool oneShot;

	public EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

	public MonoBehaviour target { get { return mTarget; } }
	public string methodName { get { return mMethodName; } }
	public bool isValid { get { return mCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); } }

	public void Set(MonoBehaviour target, string methodName)
	{
		mTarget = target; mMethodName = methodName; mArgs = null; mCallback = null;
	}

	// The game's addition: like Set, with one GameObject passed to the method when it runs.
	public void SetEx(MonoBehaviour target, string methodName, GameObject arg)
	{
		Set(target, methodName);
		mArgs = new object[] { arg };
	}

	// The instance method of that name (private and inherited too), preferring one taking argc arguments.
	internal static MethodInfo Find(Type t, string name, int argc)
	{
		MethodInfo best = null;
		for (; t != null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (m.Name != name) continue;
				int n = m.GetParameters().Length;
				if (n == argc) return m;
				if (best == null || n < best.GetParameters().Length) best = m;
			}
		return best;
	}

	public bool Execute()
	{
		if (mCallback != null) { mCallback(); return true; }
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		MethodInfo mi = Find(mTarget.GetType(), mMethodName, mArgs == null ? 0 : mArgs.Length);
		if (mi == null) { Debug.LogError("EventDelegate: " + mTarget.GetType() + " has no method " + mMethodName); return false; }
		Invoke(mi, mTarget, mArgs);
		return true;
	}

	// Calls mi on target, filling missing arguments with defaults; the method's own exception is rethrown as is.
	internal static void Invoke(MethodInfo mi, object target, object[] given)
	{
		ParameterInfo[] ps = mi.GetParameters();
		object[] args = new object[ps.Length];
		for (int i = 0; i < ps.Length; i++)
			args[i] = given != null && i < given.Length ? given[i] : (ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null);
		try { mi.Invoke(target, args); }
		catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
	}

	public override bool Equals(object obj)
	{
		EventDelegate d = obj as EventDelegate;
		// Null never counts as equal in this stub, whereas NGUI's Equals treats null as equal to a
		// delegate that is not valid.
		if (d == null) return false;
		if (mCallback != null) return mCallback == d.mCallback;
		return d.mCallback == null && ReferenceEquals(mTarget, d.mTarget) && mMethodName == d.mMethodName && mArgs == null && d.mArgs == null;
	}

	public override int GetHashCode() { return mMethodName == null ? 0 : mMethodName.GetHashCode(); }

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate d = list[i];
			if (d != null) d.Execute();
			if (i < list.Count && list[i] == d && d != null && d.oneShot) list.RemoveAt(i);
			else ++i;
		}
	}

	public static void Set(List<EventDelegate> list, EventDelegate del) { if (list == null) return; list.Clear(); list.Add(del); }
	public static void Set(List<EventDelegate> list, Callback call) { Set(list, new EventDelegate(call)); }

	public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev != null && ev.oneShot); }
	public static void Add(List<EventDelegate> list, Callback call) { Add(list, new EventDelegate(call), false); }

	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || ev == null) return;
		foreach (EventDelegate d in list) if (d != null && d.Equals(ev)) return;
		ev.oneShot = oneShot;
		list.Add(ev);
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; i++)
			if (list[i] != null && list[i].Equals(ev)) { list.RemoveAt(i); return true; }
		return false;
	}
}

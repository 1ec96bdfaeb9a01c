/*
 * Runs delayed callbacks. Factory methods wrap a delegate in a CallbackTimer and append it to the
 * shared static ActiveTimers list. TickAllInvoke or TickAllInvokeAlt must then be called
 * repeatedly to advance every registered timer. Each tick either subtracts Unity's frame delta or,
 * in real-time mode, recomputes the time left from whole-second UTC timestamps. Once that value
 * drops below zero, the delegate is fired by reflection. One-shot timers then take themselves out
 * of the list, while repeating timers restart from their duration; the Hours, Minutes and Seconds
 * breakdown feeds RewriteTimeTokens for countdown text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CallbackTimer
{
	/// <summary>
	/// The delegate to fire; TickInvoke calls its Invoke method through reflection, passing args as
	/// the argument array.
	/// </summary>
	private object target;
	private System.Type targetType;
	private object[] args;
	
	/// <summary>
	/// Seconds left before the callback fires; reset to duration after each repeat.
	/// </summary>
	public float remainingTime;
	public float duration;
	
	private bool multiCall;
	private bool paused;
	private bool inRealTime;
	
	/// <summary>
	/// UTC Unix time in whole seconds when counting started; only real-time mode reads it.
	/// </summary>
	private int _initialTime;
	
	/// <summary>
	/// Breakdown of remainingTime, refreshed in TickInvoke only when its whole-second part changes,
	/// so it stays zero until then.
	/// </summary>
	public int Hours;
	public int Minutes;
	public int Seconds;
	
	/// <summary>
	/// remainingTime before the current tick, compared with the new value to decide whether the
	/// breakdown needs refreshing.
	/// </summary>
	private float _oldTime;
	
	/// <summary>
	/// Set on the first firing and never cleared here, so repeating timers also report true after
	/// firing once.
	/// </summary>
	public bool completed;

	/// <summary>
	/// Registry that TickAllInvoke walks; factories append to it and the removal methods take
	/// timers out.
	/// </summary>
	public static List<CallbackTimer> ActiveTimers = new List<CallbackTimer>();

	/// <summary>
	/// List.Remove deletes the first matching entry by reference and does nothing if the timer is
	/// absent; the eight methods below behave identically.
	/// </summary>
	public static void Cancel (CallbackTimer _invoker)
	{
		CallbackTimer.ActiveTimers.Remove (_invoker);
	}

	public static void Unregister (CallbackTimer _invoker)
	{
		CallbackTimer.ActiveTimers.Remove (_invoker);
	}

	public static void RemoveTimer (CallbackTimer _invoker)
	{
		CallbackTimer.ActiveTimers.Remove (_invoker);
	}

	public static void DropTimer (CallbackTimer _invoker)
	{
		CallbackTimer.ActiveTimers.Remove (_invoker);
	}

	public static void ClearTimer (CallbackTimer _invoker)
	{
		CallbackTimer.ActiveTimers.Remove (_invoker);
	}

	public static void EndTimer (CallbackTimer _invoker)
	{
		CallbackTimer.ActiveTimers.Remove (_invoker);
	}

	public static void RemoveFromQueue (CallbackTimer _invoker)
	{
		CallbackTimer.ActiveTimers.Remove (_invoker);
	}

	public static void CancelTimer (CallbackTimer _invoker)
	{
		CallbackTimer.ActiveTimers.Remove (_invoker);
	}

	public static void DetachTimer (CallbackTimer _invoker)
	{
		CallbackTimer.ActiveTimers.Remove (_invoker);
	}

	/// <summary>
	/// Pads each value to at least two digits: Hours 1, Minutes 2, Seconds 5 turn HH:MM:SS into
	/// 01:02:05, while 100 or more hours print three digits.
	/// </summary>
	public string RewriteTimeTokens (string format) 
	{
		string result = format;

		if (result.IndexOf("SS") != -1) 
		{
			result = result.Replace("SS", Seconds < 10 ? "0" + Seconds : string.Empty + Seconds);
		}
		
		if (result.IndexOf("MM") != -1)
		{
			result = result.Replace("MM", Minutes < 10 ? "0" + Minutes : string.Empty + Minutes);
		}
		
		if (result.IndexOf("HH") != -1)
		{
			result = result.Replace("HH", Hours < 10 ? "0" + Hours : string.Empty + Hours);
		}

		return result;
	}
	
	/// <summary>
	/// Write-only; true makes TickInvoke recompute from the start timestamp, so wall-clock time
	/// keeps counting even across pauses and time scaling.
	/// </summary>
	public bool UseRealTime {
		set {
			inRealTime = value;
		}
	}

	/// <summary>
	/// Write-only; while true, TickInvoke returns at once and the countdown does not advance.
	/// </summary>
	public bool Paused {
		set {
			paused = value;
		}
	}

	public void ApplyPaused (bool _val) 
	{
		paused = _val;
	}

	public void StorePaused (bool _val) 
	{
		paused = _val;
	}

	public void SetPausedOverride (bool _val) 
	{
		paused = _val;
	}

	public void SetPausedLatch (bool _val) 
	{
		paused = _val;
	}

	public void SetRealTime (bool _val) 
	{
		inRealTime = _val;
	}

	public void SetRealTimeFlag (bool _val) 
	{
		inRealTime = _val;
	}

	public void SetRealTimeState (bool _val) 
	{
		inRealTime = _val;
	}

	public void SetRealTimeOption (bool _val) 
	{
		inRealTime = _val;
	}

	public void SetRealTimeToggle (bool _val) 
	{
		inRealTime = _val;
	}

	public void SetRealTimeSwitch (bool _val) 
	{
		inRealTime = _val;
	}
	
	/// <summary>
	/// Counting starts at construction; duration keeps the original delay for repeats and for
	/// real-time recomputation.
	/// </summary>
	public CallbackTimer (object _target, float _time, bool _multiCall, object[] _args = null)
	{
		target = _target;
		args = _args;
		
		remainingTime = _time;
		multiCall = _multiCall;
		
		duration = _time;
		
		paused = false;
		inRealTime = false;

		_initialTime = CallbackTimer.GetTimestamp ();
	}

	/// <summary>
	/// Whole seconds since the Unix epoch, truncated to int, which gives real-time mode one-second
	/// resolution.
	/// </summary>
	public static int GetTimestamp ()
	{
		return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
	}
	
	public void TickInvoke ()
	{
		if(paused) 
		{
			return;
		}
		
		_oldTime = remainingTime;
		
		if(inRealTime)
		{
			// Started at 1000 with duration 30, a tick at 1012 gives 30 - 12 = 18.
			remainingTime = _initialTime - CallbackTimer.GetTimestamp () + duration;
		} 
		else 
		{
			// Scaled frame time, so the countdown follows Time.timeScale.
			remainingTime -= Time.deltaTime;
		}
		
		// Strictly below zero: a 5-second real-time timer started at 1000 reads 0 at 1005 and
		// fires at 1006.
		if(remainingTime < 0f)
		{	
			Type cachedType = target.GetType();
			// Finds the delegate's own Invoke method; args must match its parameters, or
			// MethodInfo.Invoke throws.
			System.Reflection.MethodInfo method = cachedType.GetMethod("Invoke");
			method.Invoke(target, args);
			completed = true;

			if(!multiCall) 
			{
				CallbackTimer.DropTimer(this);
			}
			else 
			{
				// Repeating timers restart from the full duration with a fresh timestamp,
				// discarding any overshoot past zero.
				remainingTime = duration;
				_initialTime = CallbackTimer.GetTimestamp ();
			}
		}
		
		// After a repeat this uses the reset value; 3725.4 gives 1 hour, 2 minutes and 5 seconds.
		if((int)_oldTime != (int)remainingTime)
		{
			Seconds = (int)remainingTime % 60;
			Minutes = (int)remainingTime % 3600 / 60;
			Hours = (int)remainingTime / 3600;
		}
	}
	
	internal static void TickAllInvoke ()
	{
		// Iterates a copy so that callbacks and self-removing one-shot timers can change
		// ActiveTimers mid-pass; timers added during the pass first tick on the next call.
		new List<CallbackTimer>(CallbackTimer.ActiveTimers).ForEach(delegate(CallbackTimer invoker) 
		{
			invoker.TickInvoke();
		});
	}

	internal static void TickAllInvokeAlt ()
	{
		new List<CallbackTimer>(CallbackTimer.ActiveTimers).ForEach(delegate(CallbackTimer invoker) 
		{
			invoker.TickInvoke();
		});
	}

	/// <summary>
	/// Registers immediately and returns the timer so callers can pause or cancel it; the other
	/// non-repeating factories below do the same.
	/// </summary>
	public static CallbackTimer CallOnce (Action action, float _time)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, false, null);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	/// <summary>
	/// _args are passed unchanged to the delegate's Invoke, so their count and types must match its
	/// type parameters.
	/// </summary>
	public static CallbackTimer CallOnce <T>(Action<T> action, float _time, params object[] _args)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, false, _args);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	public static CallbackTimer CallOnce <T1, T2>(Action<T1, T2> action, float _time, params object[] _args)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, false, _args);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	public static CallbackTimer CallOnce <T1, T2, T3>(Action<T1, T2, T3> action, float _time, params object[] _args)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, false, _args);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	public static CallbackTimer CallAfter (Action action, float _time)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, false, null);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	public static CallbackTimer CallAfterDelay (Action action, float _time)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, false, null);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	public static CallbackTimer ScheduleOnce (Action action, float _time)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, false, null);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	public static CallbackTimer ScheduleCall (Action action, float _time)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, false, null);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	public static CallbackTimer QueueOnce (Action action, float _time)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, false, null);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	public static CallbackTimer QueueCall (Action action, float _time)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, false, null);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	public static CallbackTimer QueueAfter (Action action, float _time)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, false, null);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	/// <summary>
	/// Repeating factory; it and the three after it fire every _time seconds until the timer is
	/// removed from ActiveTimers.
	/// </summary>
	public static CallbackTimer LoopAfter (Action action, float _time)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, true, null);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	public static CallbackTimer LoopAfterDelay (Action action, float _time)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, true, null);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	public static CallbackTimer ScheduleRepeat (Action action, float _time)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, true, null);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}

	public static CallbackTimer RepeatAfter (Action action, float _time)
	{
		CallbackTimer invoker = new CallbackTimer(action, _time, true, null);
		
		CallbackTimer.ActiveTimers.Add(invoker);
		
		return invoker;
	}
}

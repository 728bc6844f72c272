/*
 * Turns incoming per-event method calls for full-screen video, rewarded video and banner ads into
 * static C# events. The static constructor makes sure an instance of this component exists on a
 * GameObject that survives scene loads, unless one is already present. Each private handler takes
 * one string and, if the matching static event has subscribers, raises it with that string
 * unchanged. The events are static, so listeners can subscribe before any instance exists.
 */
using System;
using UnityEngine;

public class WMAdEventTracker : MonoBehaviour
{
	/// <summary>
	/// A static event keeps every subscriber referenced until that subscriber unsubscribes.
	/// </summary>
	public static event Action<string> onFullScreenVideoDidLoadEvent;

	public static event Action<string> onFullScreenVideoLoadFailEvent;

	public static event Action<string> onFullScreenVideoDidCloseEvent;

	public static event Action<string> onFullScreenVideoShowSuccessEvent;

	public static event Action<string> onFullScreenVideoShowFailEvent;

	public static event Action<string> onRewardVideoDidLoadEvent;

	public static event Action<string> onRewardVideoLoadFailEvent;

	public static event Action<string> onRewardVideoDidCloseEvent;

	public static event Action<string> onRewardVideoShowSuccessEvent;

	public static event Action<string> onRewardVideoShowFailEvent;

	public static event Action<string> onRewardVideoRewardFailEvent;

	public static event Action<string> onRewardVideoRewardSucceedEvent;

	public static event Action<string> onBannerDidLoadEvent;

	public static event Action<string> onBannerLoadFailEvent;

	/// <summary>
	/// This runs once, on first use of the type. If an instance is already found, it returns
	/// without adding a second one.
	/// </summary>
	static WMAdEventTracker()
	{
		Type type = typeof(WMAdEventTracker);
		try
		{
			MonoBehaviour existing = UnityEngine.Object.FindObjectOfType(type) as MonoBehaviour;
			if (existing != null)
			{
				return;
			}
			// type.ToString() yields "WMAdEventTracker", because the class has no namespace.
			GameObject holder = new GameObject(type.ToString());
			holder.AddComponent(type);
			// Without this, loading a new scene would destroy the holder and stop the events from
			// being raised.
			UnityEngine.Object.DontDestroyOnLoad(holder);
		}
		catch (UnityException)
		{
			// The warning blames a copy of the component placed in the scene, and when this path
			// runs no holder is created.
			Debug.LogWarning("It looks like you have the " + type + " on a GameObject in your scene. Please remove the script from your scene.");
		}
	}

	private void onFullScreenVideoDidLoad(string param)
	{
		// The null check is needed because invoking an event with no subscribers throws
		// NullReferenceException.
		if (onFullScreenVideoDidLoadEvent != null)
		{
			onFullScreenVideoDidLoadEvent(param);
		}
	}

	private void onFullScreenVideoLoadFail(string error)
	{
		if (onFullScreenVideoLoadFailEvent != null)
		{
			onFullScreenVideoLoadFailEvent(error);
		}
	}

	private void onFullScreenVideoDidClose(string param)
	{
		if (onFullScreenVideoDidCloseEvent != null)
		{
			onFullScreenVideoDidCloseEvent(param);
		}
	}

	private void onFullScreenVideoShowSuccess(string param)
	{
		if (onFullScreenVideoShowSuccessEvent != null)
		{
			onFullScreenVideoShowSuccessEvent(param);
		}
	}

	private void onFullScreenVideoShowFail(string error)
	{
		if (onFullScreenVideoShowFailEvent != null)
		{
			onFullScreenVideoShowFailEvent(error);
		}
	}

	private void onRewardVideoDidLoad(string param)
	{
		if (onRewardVideoDidLoadEvent != null)
		{
			onRewardVideoDidLoadEvent(param);
		}
	}

	private void onRewardVideoLoadFail(string error)
	{
		if (onRewardVideoLoadFailEvent != null)
		{
			onRewardVideoLoadFailEvent(error);
		}
	}

	private void onRewardVideoDidClose(string param)
	{
		if (onRewardVideoDidCloseEvent != null)
		{
			onRewardVideoDidCloseEvent(param);
		}
	}

	private void onRewardVideoShowSuccess(string param)
	{
		if (onRewardVideoShowSuccessEvent != null)
		{
			onRewardVideoShowSuccessEvent(param);
		}
	}

	private void onRewardVideoShowFail(string error)
	{
		if (onRewardVideoShowFailEvent != null)
		{
			onRewardVideoShowFailEvent(error);
		}
	}

	/// <summary>
	/// A failed reward has its own event, separate from the close event, so a close alone says
	/// nothing about the reward.
	/// </summary>
	private void onRewardVideoRewardFail(string param)
	{
		if (onRewardVideoRewardFailEvent != null)
		{
			onRewardVideoRewardFailEvent(param);
		}
	}

	private void onRewardVideoRewardSucceed(string param)
	{
		if (onRewardVideoRewardSucceedEvent != null)
		{
			onRewardVideoRewardSucceedEvent(param);
		}
	}

	private void onBannerDidLoad(string param)
	{
		if (onBannerDidLoadEvent != null)
		{
			onBannerDidLoadEvent(param);
		}
	}

	/// <summary>
	/// Banner ads expose only load success and load failure, with no close or show events.
	/// </summary>
	private void onBannerLoadFail(string error)
	{
		if (onBannerLoadFailEvent != null)
		{
			onBannerLoadFailEvent(error);
		}
	}
}

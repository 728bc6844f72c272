/*
 * Unity component that survives scene loads and writes a log line when the application quits.
 */
using System;
using UnityEngine;

public class UmengManager : MonoBehaviour
{
	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.transform.gameObject);
	}

	private void OnApplicationPause(bool isPause)
	{
	}

	private void OnApplicationQuit()
	{
		Debug.Log("====>UmengManager.OnApplicationQuit");
	}
}

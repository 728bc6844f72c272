/*
 * Shows its game object only while RunnerModel.autoColorCount is above zero, updating whenever the
 * count changes. Awake subscribes, so the handler still runs after the object has been hidden.
 */
using UnityEngine;

public class NvwuBuffCom : MonoBehaviour
{
	void Awake ()
	{
		RunnerModel.inst.AddListener (RunnerEvent.AUTO_COLOR_COUNT_UPDATE, OnAutoColorCountUpdate);
	}

	void OnDestroy ()
	{
		RunnerModel.inst.RemoveListener (RunnerEvent.AUTO_COLOR_COUNT_UPDATE, OnAutoColorCountUpdate);
	}

	void OnAutoColorCountUpdate (object obj)
	{
		gameObject.SetActive (RunnerModel.inst.autoColorCount > 0);
	}


}

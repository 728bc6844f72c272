/*
 * Holds black as its IColor color until Unlock switches it to color B, gives the listed renderers
 * material B and deactivates the listed objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class LockCube : MonoBehaviour, IColor
{
	Color _color = Color.black;

	public List<MeshRenderer> lstRender4Change;
	public List<GameObject> lstObj4Hide;

	public void Unlock ()
	{
		_color = GameDefine.colorB;
		foreach (MeshRenderer render in lstRender4Change) {
			render.sharedMaterial = GameDefine.matB;
		}

		foreach (GameObject go in lstObj4Hide) {
			go.SetActive (false);
		}
	}


	public Color GetColor ()
	{
		return _color;
	}
}

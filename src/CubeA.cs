/*
 * Reports color A through IColor and puts the shared material A on its renderer in Start.
 */
using UnityEngine;

public class CubeA : MonoBehaviour, IColor
{
	Color _color;

	public Color GetColor(){
		return _color;
	}
	void Start ()
	{
		_color = GameDefine.colorA;
		MeshRenderer render = GetComponent<MeshRenderer> ();
		render.sharedMaterial = GameDefine.matA;
	}
}

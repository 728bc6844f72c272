/*
 * Reports color B through IColor and puts the shared material B on its renderer in Start.
 */
using UnityEngine;

public class CubeB : MonoBehaviour, IColor
{
	Color _color;

	public Color GetColor(){
		return _color;
	}

	void Start ()
	{
		_color = GameDefine.colorB;
		MeshRenderer render = GetComponent<MeshRenderer> ();
		render.sharedMaterial = GameDefine.matB;
	}
}

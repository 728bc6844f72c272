/*
 * Exposes color B as this object's IColor color once Start has run.
 */
using UnityEngine;

public class CrossB : MonoBehaviour, IColor
{
	Color _color;
	public Color GetColor(){
		return _color;
	}

	void Start ()
	{
		_color = GameDefine.colorB;
	}
}

/*
 * Stretches a three-part runway to a requested length along x. The collider takes the full length,
 * the head and end keep their scaled mesh widths, and the center is scaled to fill the rest.
 */
using UnityEngine;

public class RunwaySize : MonoBehaviour
{
	public GameObject headObj;
	public GameObject centerObj;
	public GameObject endObj;

	BoxCollider _boxCollider;
	[HideInInspector]public float sizeX;

	public void UpdateSize (float sizeX)
	{
		this.sizeX = sizeX;
		float headSizeX = GetObjXSize (headObj);
		// The center is measured without its scale because its scale is overwritten below.
		// Example: a length of 10 with head and end of 1 each and a center mesh of 2 leaves 8, so
		// the center's x scale is 4.
		float centerSizeX = GetObjXSize (centerObj, false);
		float endSizeX = GetObjXSize (endObj);

		_boxCollider = GetComponent<BoxCollider> ();
		_boxCollider.size = new Vector3 (sizeX, 1, 1);
		float centerPartSizeX = _boxCollider.size.x - headSizeX - endSizeX; //改变的部分宽度
		centerObj.transform.localScale = new Vector3 (centerPartSizeX / centerSizeX, 1, 1);

		// With the numbers above, the head goes to x = (2 - 8) / 2 = -3 and the end to x = 3.
		headObj.transform.localPosition = new Vector3 ((centerSizeX - centerPartSizeX) / 2, 0, 0);
		endObj.transform.localPosition =  new Vector3 ((centerPartSizeX - centerSizeX) / 2, 0, 0);

	}

	float GetObjXSize (GameObject go, bool calScale = true)
	{
		MeshFilter meshFilter = go.GetComponent<MeshFilter> ();
		if (calScale) {
			Bounds bounds = meshFilter.sharedMesh.bounds;
			Vector3 size = bounds.size;
			// Width is the mesh bounds width times the object's own local x scale.
			return size.x * go.transform.localScale.x;
		} else {
			return meshFilter.sharedMesh.bounds.size.x;
		}
	}

}

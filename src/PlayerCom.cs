/*
 * Holds Inspector references to the player's flower object, trail renderer and body renderer.
 */
using UnityEngine;

public class PlayerCom : MonoBehaviour
{
	public GameObject huaban;//花瓣
	public TrailRenderer trailRender;
	public SkinnedMeshRenderer bodyRender;
}

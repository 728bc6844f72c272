/*
 * Turns a touch on the 3D lobby scene into an action. Each frame, the first touch that has just
 * begun is cast as a ray from the main camera. A hit on the object named "role_change" plays the
 * change sound and opens the runner shop. A hit on any object carrying a LobbyPlayer starts one of
 * its idle animations at once. Start also loads the change sound into AssetModel if it is not
 * cached there yet, so the first taps may play no sound.
 */
using UnityEngine;
using UI.Lobby;
using FairyGUI;

public class LobbyHitHandle : MonoBehaviour
{
	Camera _camera = null;
	void Start()
	{
		_camera = Camera.main;
		InitModel();
	}

	void InitModel()
	{
		if(AssetModel.inst.acChangeChar == null)
		{
			AssetManager.LoadResource<AudioClip>("SOUND/ui_changechar", (AudioClip asset) =>
			{
				AssetModel.inst.acChangeChar = asset;
			}, false);
		}
	}

	void Update()
	{
		Touch[] touches = Input.touches;
		// Only touches[0] is checked, and only in its Began phase. A held or moving finger does
		// not fire again.
		if (touches.Length > 0 && touches[0].phase == TouchPhase.Began)
		{
			Ray ray = _camera.ScreenPointToRay(touches[0].position);
			TouchHandle(ray);
		}
	}

	void TouchHandle(Ray ray)
	{
		// Touches that land on a FairyGUI element are ignored, so taps on lobby buttons never
		// reach the 3D scene behind them.
		if(Stage.isTouchOnUI)
		{
			return;
		}
		RaycastHit hit;
		// 指定需要忽略的层级
		int layerSubmit = LayerMask.NameToLayer("pai");
		int layerPlayer = LayerMask.NameToLayer("Player");
		// The mask has every bit set except the bits of the two named layers, so the ray passes
		// through those layers. The ray's maximum distance is 15 units.
		int layerMask = ~((1 << layerSubmit) | (1 << layerPlayer));
		if (Physics.Raycast(ray, out hit, 15.0f, layerMask))
		{
			if (hit.transform.gameObject.name == "role_change")
			{
				if(AssetModel.inst.acChangeChar != null)
				{
					Stage.inst.PlayOneShotSound(AssetModel.inst.acChangeChar, UIConfig.buttonSoundVolumeScale);
				}

				WindowManager.Open(WindowId.SHOP_RUNNER);
			}
			else
			{
				// A hit on any other object does nothing unless it carries a LobbyPlayer
				// component. LobbyPlayer adds a SphereCollider to itself so that it can be hit
				// here.
				LobbyPlayer lobbyPlayer = hit.transform.gameObject.GetComponent<LobbyPlayer>();
				if(lobbyPlayer == null)
				{
					return;
				}
				lobbyPlayer.PlayRandomStandNow();
			}
		}

	}
}

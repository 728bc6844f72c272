/*
 * Keeps exactly one lobby character under this transform, matching CharModel's current player id.
 * It builds the character on Start and rebuilds it on every PLAYER_CHANGED event. It unsubscribes
 * in OnDestroy, so the listener does not outlive the object.
 */
using FairyGUI.Utils;
using UnityEngine;


public class LobbyPlayerRoot: MonoBehaviour
{
	private GameObject _playerGo = null;
	
	void Start()
	{
		RefreshLobbyPlayer();
		CharModel.inst.AddListener(CharEvent.PLAYER_CHANGED, OnPlayerChanged);
	}

	void OnDestroy()
	{
		CharModel.inst.RemoveListener(CharEvent.PLAYER_CHANGED, OnPlayerChanged);
	}

	void OnPlayerChanged(object obj)
	{
		RefreshLobbyPlayer();
	}


	void RefreshLobbyPlayer()
	{
		if(_playerGo != null)
		{
			// The old instance is destroyed before the new one is spawned. Its
			// LobbyPlayer.OnDestroy then cancels that character's idle timer.
			Destroy(_playerGo);
			_playerGo = null;
		}

		int playerId = CharModel.inst.playerId;
		_playerGo = Instantiate(AssetModel.inst.GetPlayerGO(playerId), transform);

		// AddComponent runs Awake at once, but Start, which fetches the Animator, runs later. At
		// this point InitRandomStand only schedules the first standby tick.
		LobbyPlayer lobbyPlayer = _playerGo.AddComponent<LobbyPlayer>();
		lobbyPlayer.InitRandomStand();
	}
}

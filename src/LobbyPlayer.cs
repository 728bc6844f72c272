/*
 * Drives the lobby character's idle behaviour on a self-rescheduling timer. Awake hides the
 * character's extra parts and tints its body. Start plays the base stand state and adds a collider
 * for touch hits. After InitRandomStand, each timer tick picks one of two standby animations, but
 * only while the Animator is in the base stand state. Either way, it books the next tick, so the
 * loop runs until OnDestroy removes the timer.
 */
using UnityEngine;

public class LobbyPlayer : MonoBehaviour
{
	private static readonly int ANI_STAND = Animator.StringToHash("Jiemian_stand");
	private static readonly int ANI_STAND_1 = Animator.StringToHash("Jiemian_standby_1");
	private static readonly int ANI_STAND_2 = Animator.StringToHash("Jiemian_standby_2");
	private const string STR_ANI_STAND = "Jiemian_stand";
	private Animator _animator = null;

	private uint _timeIdStand = 0;



	void Awake()
	{
		PlayerCom playerCom = gameObject.GetComponent<PlayerCom>();
		playerCom.huaban.SetActive(false);
		playerCom.trailRender.gameObject.SetActive(false);
		Color playerColor;
		ColorUtility.TryParseHtmlString("#09D26EFF", out playerColor);
		// This writes to sharedMaterial, so every renderer using that material takes the same
		// color, not only this character.
		GetMaterial(playerCom.bodyRender).color = playerColor;
	}

	void Start()
	{
		_animator = GetComponent<Animator>();
		_animator.Play(ANI_STAND);

		// The sphere sits 1.2 units above the pivot with a 1.2 radius. It gives LobbyHitHandle's
		// raycast something to hit.
		SphereCollider collider = gameObject.AddComponent<SphereCollider>();
		collider.center = new Vector3(0, 1.2f, 0);
		collider.radius = 1.2f;
	}

	void OnDestroy()
	{
		ReleaseRandomStandTimer();
	}

	// 当前只要触发动画，就需要帧事件调用此方法，禁止直接这样做
	public void OnRunStep()
	{
	}


	Material GetMaterial(Renderer render)
	{
		return render.sharedMaterial;
	}

	/// <summary>
	/// 准备随机待机动画行为
	/// </summary>
	public void InitRandomStand()
	{
		// Random.Range with int arguments excludes the maximum, so the first standby comes after 1
		// or 2 seconds.
		DelayPlayStand(1, 3);
	}
	public void InitRandomStand(int delayMin, int delayMax)
	{
		DelayPlayStand(delayMin, delayMax);
	}



	public void StopRandomStand()
	{
		TimeManager.Remove(_timeIdStand);
		_animator.CrossFade(ANI_STAND, 0.2f);
	}

	/// <summary>
	/// Unlike the timer path, this path does not check the current animator state. A tap can cut in
	/// even during a standby clip. The timer is then restarted for 6 to 8 seconds.
	/// </summary>
	public void PlayRandomStandNow()
	{
		int randomValue = UnityEngine.Random.Range(0, 2);

		if (randomValue == 0)
		{
			_animator.CrossFade(ANI_STAND_1, 0.2f);
		}
		else
		{
			_animator.CrossFade(ANI_STAND_2, 0.2f);
		}

		DelayPlayStand(6, 9);
	}



	/// <summary>
	/// The old timer is always cleared first, so at most one pending tick exists. With ints (6, 9),
	/// Range yields 6, 7 or 8, which is stored as a float number of seconds.
	/// </summary>
	void DelayPlayStand(int delayMin, int delayMax)
	{
		ReleaseRandomStandTimer();
		float duration = UnityEngine.Random.Range(delayMin, delayMax);
		_timeIdStand = TimeManager.Add(duration, PlayRandomStand);
	}

	void ReleaseRandomStandTimer()
	{
		TimeManager.Remove(PlayRandomStand, true);
		_timeIdStand = 0;
	}

	/// <summary>
	/// If the Animator is still playing a standby clip, no new clip is forced. The check is retried
	/// 3 to 5 seconds later instead.
	/// </summary>
	void PlayRandomStand()
	{
		if(CanPlayRandomStand())
		{
			int randomValue = UnityEngine.Random.Range(0, 2);

			if (randomValue == 0)
			{
				_animator.CrossFade(ANI_STAND_1, 0.2f);
			}
			else
			{
				_animator.CrossFade(ANI_STAND_2, 0.2f);
			}

			DelayPlayStand(6, 9);
		}
		else
		{
			DelayPlayStand(3, 6);
		}
		
	}

	bool CanPlayRandomStand()
	{
		// Jiemian_stand
		return _animator.GetCurrentAnimatorStateInfo(0).IsName(STR_ANI_STAND); ;
	}

}

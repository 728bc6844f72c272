/*
 * Keeps the camera at an offset from a follow target that changes with the runner's speed state.
 * Start records the camera's starting local position as the base offset, then subscribes to global
 * messages and RunnerModel events. Each speed event recomputes a target pull-back and tweens the x
 * part of a speed offset toward it, and Update places the camera at the target's TransformPoint of
 * base plus offset. Death triggers a brief random shake, rotation start resets everything, and
 * reaching the end hands the transform to the Animator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class CameraFollow : MonoBehaviour
{
	const float QUAKE = 0.2f;
	const float COLOR_SPEED_UP_OFFSET = -1.5f;
	const float LIGHTNING_SPEED_UP_OFFSET = -4;
	const float HUABAN_OFFSET = -6;

	public GameObject followTarget;

	/// <summary>
	/// Local position captured in Start; shakes, resets and offset placement are all measured from
	/// it.
	/// </summary>
	Vector3 _cameraOffset;

	bool _isShake;
	RunnerModel _runnerModel = RunnerModel.inst;

	Vector3 _speedOffset;
	Tweener _speedOffsetTween;
	Animator _animator;
	void Start ()
	{
		_cameraOffset = this.transform.localPosition;
		_animator = GetComponent<Animator> ();
		// The Animator stays disabled from here until OnHitEnd, so until then only this script
		// moves the camera.
		_animator.enabled = false;
		InitControl ();
	}

	void OnDestroy ()
	{
		ReleaseControl ();
	}

	void InitControl ()
	{
		Message.AddListener (MsgType.RUNNER_DEAD, OnRunnerDead);
		Message.AddListener (MsgType.HIT_END, OnHitEnd);
		Message.AddListener (MsgType.BEGIN_ROTATE_RUNNER, OnBeginRotateRunner);

		RunnerModel.inst.AddListener (RunnerEvent.GET_SPEED_UP, OnSpeedUp);
		RunnerModel.inst.AddListener (RunnerEvent.GET_HUABAN_SPEED, OnHuabanSpeedUp);
		RunnerModel.inst.AddListener (RunnerEvent.SPEED_UP_LOSE, OnSpeedUpLose);
	}

	void ReleaseControl ()
	{
		ReleaseOffsetTween ();
		Message.RemoveListener (MsgType.RUNNER_DEAD, OnRunnerDead);
		Message.RemoveListener (MsgType.HIT_END, OnHitEnd);
		Message.RemoveListener (MsgType.BEGIN_ROTATE_RUNNER, OnBeginRotateRunner);

		RunnerModel.inst.RemoveListener (RunnerEvent.GET_SPEED_UP, OnSpeedUp);
		RunnerModel.inst.RemoveListener (RunnerEvent.GET_HUABAN_SPEED, OnHuabanSpeedUp);
		RunnerModel.inst.RemoveListener (RunnerEvent.SPEED_UP_LOSE, OnSpeedUpLose);
	}

	/// <summary>
	/// Sums the pull-back for every active speed-up: with the flower speed-up and lightning it is
	/// -6 + -4 = -10, and with all three it is -11.5. The first branch assigns rather than adds,
	/// which gives the same result because offset starts at 0.
	/// </summary>
	float CalSpeedUpOffset ()
	{
		float offset = 0;
		if (_runnerModel.hasHuaban) {
			offset = HUABAN_OFFSET;
		}

		if (_runnerModel.isLightningSpeedUp) {
			offset += LIGHTNING_SPEED_UP_OFFSET;
		}
		if (_runnerModel.isSwitchColorSpeedUp) {
			offset += COLOR_SPEED_UP_OFFSET;
		}
		return offset;
	}

	void StartOffsetTween (float fowardEndOffset, float speedUpSecond)
	{
		// Killing the running tween first stops two tweens writing _speedOffset.x at once; the new
		// one starts from wherever the old one stopped.
		ReleaseOffsetTween ();
		// OnComplete drops the reference so that a later ReleaseOffsetTween does not Kill a tween
		// that has already finished.
		_speedOffsetTween = DOTween.To (
			() => _speedOffset.x,
			offset => _speedOffset.x = offset,
			fowardEndOffset,
			speedUpSecond
		).OnComplete (() => _speedOffsetTween = null);
	}

	void ReleaseOffsetTween ()
	{
		if (_speedOffsetTween != null) {
			_speedOffsetTween.Kill ();
			_speedOffsetTween = null;
		}
	}

	void OnSpeedUp (object obj)
	{
		float offset = CalSpeedUpOffset ();
		StartOffsetTween (offset, 0.3f);
	}

	void OnHuabanSpeedUp (object obj)
	{
		float offset = CalSpeedUpOffset ();
		StartOffsetTween (offset, 0.6f);
	}

	void OnSpeedUpLose (object obj)
	{
		float offset = CalSpeedUpOffset ();
		// Losing a speed-up eases back over 1.5 s, slower than the 0.3 s and 0.6 s used when speed
		// is gained.
		StartOffsetTween (offset, 1.5f);
	}

	void OnRunnerDead (object obj)
	{
		ReleaseOffsetTween ();
		_speedOffset.x = 0;
		_isShake = true;
		// For 0.05 s Update jitters the camera within a 0.2 radius of its base spot; AfterShake
		// then restores the base local position.
		StartCoroutine (AfterShake ());
	}

	IEnumerator AfterShake ()
	{
		yield return new WaitForSeconds (0.05f);
		_isShake = false;
		transform.localPosition = _cameraOffset;
	}


	void OnHitEnd (object obj)
	{
		_animator.enabled = true;
		_animator.SetBool ("isStart", true);
	}

	void Update ()
	{
		if (_isShake) {
			transform.position = followTarget.transform.TransformPoint (_cameraOffset) + Random.insideUnitSphere * QUAKE;
		} else if (_speedOffset.x < 0) {

			// Only a negative offset moves the camera here; at zero Update leaves the position as
			// it is.
			transform.position = followTarget.transform.TransformPoint (_cameraOffset + _speedOffset);
		}
	}

	void OnBeginRotateRunner (object obj)
	{
		ReleaseOffsetTween ();
		// The whole offset vector is zeroed and the position restored at once, with no easing
		// back.
		_speedOffset = Vector3.zero;
		transform.localPosition = _cameraOffset;
	}
}

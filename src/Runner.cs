/*
 * Drives an auto-running player. Each physics step pushes a Rigidbody forward along the current
 * run axis. Right-half touches jump, at most twice between ground contacts, and left-half touches
 * swap the body between two colors. Collisions and triggers compare that color with IColor
 * surfaces and doors, and a mismatch leads to DeadHandle, which either restarts through
 * StartHandle or asks for a relive. Level objects reach the runner only through Message events
 * registered in InitControl; these start speed boosts, board riding, scripted jumps, turns, fans
 * and movies. Timed states live in coroutines and DOTween tweens that are cancelled on death and
 * on turns.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Runner : MonoBehaviour
{
    /// <summary>
    /// Animator state names are hashed once so Play and CrossFade can take ints instead of hashing
    /// a string on every call.
    /// </summary>
    public static readonly int ANI_RUN = Animator.StringToHash("Run");
    static readonly int ANI_JUMP_START = Animator.StringToHash("JumpStart");
    static readonly int ANI_JUMP_TUMBLE = Animator.StringToHash("Jump Tumble");
    static readonly int ANI_HOLDING_1 = Animator.StringToHash("Jump holding 1");
    static readonly int ANI_HOLDING_2 = Animator.StringToHash("Jump holding 2");
    static readonly int ANI_RUSH = Animator.StringToHash("Rush");
    static readonly int ANI_JUMP_OVER = Animator.StringToHash("JumpOver");
    static readonly int ANI_ROLL = Animator.StringToHash("Roll");
    static readonly int ANI_HUABAN_RUN = Animator.StringToHash("HuabanRun");
    static readonly int ANI_HUABAN_JUMP_START = Animator.StringToHash("Huaban JumpStart");
    static readonly int ANI_HUABAN_JUMP_TUMBLE = Animator.StringToHash("Huaban JumpTumble");
    static readonly int ANI_HUABAN_JUMP_OVER = Animator.StringToHash("HuabanJumpOver");
    /// <summary>
    /// Hashes of Animator parameters rather than states; they are written through SetBool and
    /// SetInteger.
    /// </summary>
    static readonly int VALUE_IS_RUSH = Animator.StringToHash("isRush");
    static readonly int VALUE_JUMP_COUNT = Animator.StringToHash("jumpCount");

    /// <summary>
    /// Kept as a string because AnimatorStateInfo.IsName takes a name; it must stay equal to the
    /// name hashed into ANI_JUMP_TUMBLE.
    /// </summary>
    const string STR_JUMP_TUMBLE = "Jump Tumble";

    [Tooltip("重力加速度")]
    public float gravity;
    [Tooltip("普通速度")]
    public float normalSpeed;
    [Tooltip("落地切色增加的速度")]
    public float switchColorAddSpeed;
    [Tooltip("闪电增加速度")]
    public float lightningSpeedUp;
    [Tooltip("跳跃初始速度")]
    public float jumpSpeed;
    [Tooltip("跳跃持续加速度")]
    public float jumpHoldSpeed;
    [Tooltip("落地烟雾位置偏移")]
    public Vector3 landSmokeOffset;
    public Camera playerCamera;

    /// <summary>
    /// Durations in scaled seconds: a lightning boost lasts 1 s, and board riding lasts 4 s after
    /// the latest pickup.
    /// </summary>
    public const float LIGHTNING_SPEED_UP_SECOND = 1f;
    public const float HUABAN_SPEED_UP_SECOND = 4f;
    /// <summary>
    /// On death the code waits DEAD_FIRST_SECOND, then slows time to DEAD_TIME_SCALE and waits
    /// DEAD_SECOND_SECOND scaled seconds, which is 0.2 / 0.2 = 1 real second. DEAD_FIRST_SECOND is
    /// also the length of the death countdown, the post-landing buffer and the switch-after-landing
    /// window.
    /// </summary>
    const float DEAD_TIME_SCALE = 0.2f;
    const float DEAD_FIRST_SECOND = 0.1f;
    const float DEAD_SECOND_SECOND = 0.2f;
    /// <summary>
    /// The fall on landing is measured as _maxY minus the current y. A fall of at least
    /// BIG_JUMP_HEIGHT plays the roll. Falls between SMALL_JUMP_HEIGHT and BIG_JUMP_HEIGHT scale
    /// the landing effect from weakest to strongest.
    /// </summary>
    const int MAX_JUMP_COUNT = 2;
    const float SMALL_JUMP_HEIGHT = 2.1f;
    const float BIG_JUMP_HEIGHT = 4.5f;

    RunnerModel _runnerModel = RunnerModel.inst;
    AssetModel _assetModel = AssetModel.inst;

    Color _colorA;
    Color _colorB;
    Vector3 _startPos;
    /// <summary>
    /// _closePlayerLayerMask has every bit set except the Player layer's, so the ground raycasts
    /// never hit the runner itself.
    /// </summary>
    int _playerLayerIndex;
    int _closePlayerLayerMask;
    /// <summary>
    /// Forward push used only while forward speed is below _maxFowardSpeed. SetIsInAir makes it
    /// three times normalSpeed in the air and normalSpeed on the ground.
    /// </summary>
    float _fowardAcceration;
    float _maxFowardSpeed;
    /// <summary>
    /// Jumps since the last collision enter. Update only queues a jump while this is below
    /// MAX_JUMP_COUNT.
    /// </summary>
    int _jumpCount;
    /// <summary>
    /// Set by Update when a right-side touch begins and consumed by the next FixedUpdate, so the
    /// jump force is applied in the physics step.
    /// </summary>
    bool _isJumpTouch;
    bool _isJumpPressing;
    /// <summary>
    /// True after a contact that the downward ray did not confirm as ground, such as a side hit;
    /// the next jump then plays the tumble.
    /// </summary>
    bool _tumbleBeforeLand;
    /// <summary>
    /// True for DEAD_FIRST_SECOND after a colored landing; during that window a color switch
    /// cancels a pending death countdown.
    /// </summary>
    bool _afterJumpBuffer;
    /// <summary>
    /// Highest y reached since the last landing; Update raises it while airborne, and landings
    /// compare against it to size the fall.
    /// </summary>
    float _maxY;
    /// <summary>
    /// Length of the switch-color boost, increased by the template's landSpeedUp.
    /// </summary>
    float SWITCH_SPEED_UP_SECOND = 0.3f; //落地切色获得加速的时间 
    /// <summary>
    /// Touches with x above this value count as jump input; for example, on a screen 1080 pixels
    /// wide a touch at x 600 jumps.
    /// </summary>
    int _halfScreenWidth;

    Color _nowColor;
    /// <summary>
    /// Set while physics is stopped by death, movies, scripted jumps or the end; Update ignores
    /// input and FixedUpdate does no forward control.
    /// </summary>
    bool _isPhysicsDisable;
    SkinnedMeshRenderer _bodyRender;
    GameObject _huabanObj;
    Rigidbody _rigidBody;
    SphereCollider _collider;
    ParticleSystem _smokeParticle;
    ParticleSystem.MainModule _smokeMainModule;
    Animator _animator;
    TrailRenderer _trailRender;
    /// <summary>
    /// One-shot flag: the next OnCollisionStay re-checks the touched surface's color and then
    /// clears it.
    /// </summary>
    bool _checkStayColor;
    /// <summary>
    /// Time of the last manual color switch, or -1 after a restart. A landing within 0.2 s of this
    /// grants the switch boost.
    /// </summary>
    float _lastChangeColorTime;
    MovieData _lastMovieData;
    /// <summary>
    /// Euler angles that DOTween animates; each tween's OnUpdate turns them into a rotation.
    /// </summary>
    Vector3 _rotateHelper;
    Vector3 _rotateBodyHelper;
    /// <summary>
    /// Time of a colored landing that came without a recent switch; a switch within
    /// DEAD_FIRST_SECOND after it still grants the boost.
    /// </summary>
    float _lastLandNoSwichTime;
    bool _isInAir;
    Transform _transPlayer;
    bool _isGameEnd;
    /// <summary>
    /// Fan acceleration added every physics step while inside a fan; a zero vector means no fan.
    /// </summary>
    Vector3 _fanVec;
    PlayerTemplet _playerTemplet;
    /// <summary>
    /// Set by guide text events; the next jump or switch then restores normal time scale and hides
    /// the guide.
    /// </summary>
    bool _guideCheckJump;
    bool _guideCheckColor;

    #region 模拟跳跃数据

    /// <summary>
    /// Scripted jump state: the body is moved directly along a ballistic path for _jumpData.second
    /// seconds instead of by the Rigidbody.
    /// </summary>
    JumpData _jumpData;
    float _simulateJumpPassSecond;
    Vector3 _simulateJumpSpeed;
    bool _isSimulateJump;
    Vector3 _simulateJumpGravity;

    #endregion 模拟跳跃数据

    #region Sound

    List<AudioClip> _lstStep;
    int _stepIndex;

    List<AudioClip> _lstAcSwitchColor;
    int _acSwitchColorIndex;

    List<AudioClip> _lstAcLanding;

    AudioSource _skatingSource; //滑板音源
    AudioSource _asOnAir;

    #endregion Sound

    #region fx

    GameObject _fxAutoColorSkill;
    GameObject _fxDead;
    ParticleSystem _deadFxPs;
    DynamicColorRender _deadFxRender;
    /// <summary>
    /// The ground ray starts 1.2 above the body and is cast 2 units down, so ground counts only
    /// within 0.8 below the body's position.
    /// </summary>
    readonly Vector3 RAY_OFFSET = new Vector3(0, 1.2f, 0);
    readonly Vector3 LANDFX_OFFSET = new Vector3(2f, 0, 0);

    #endregion

    /// <summary>
    /// Init must finish before StartHandle, which uses the Rigidbody, Animator, renderers and smoke
    /// that Init looks up.
    /// </summary>
    private void Start()
    {
        Init();
        StartHandle();
    }

    /// <summary>
    /// Removes the Message handlers added in InitControl, so a destroyed runner receives no more
    /// events.
    /// </summary>
    private void OnDestroy()
    {
        ReleaseControl();
    }

    void Init()
    {
        // Loads colors, sounds and spawn points and applies the character template. It then
        // instantiates the character model under this object, moves its animation onto this
        // object's Animator, finds the renderers, and finally registers event handlers.
        _colorA = GameDefine.colorA;
        _colorB = GameDefine.colorB;
        InitSound();
        _afterJumpBuffer = false;
        //位置
        Transform transStart = GameObject.FindWithTag(TagDefine.START_POS).transform;
        _startPos = transStart.position;
        SceneObjManager.startPos = transStart;
        SceneObjManager.runnerPos = this.transform;
        //逻辑值
        InitSkillProperty();
        // Example: if Player is layer 8, the mask is ~(1 << 8), which means all layers except 8.
        _playerLayerIndex = LayerMask.NameToLayer("Player");
        _closePlayerLayerMask = ~(1 << _playerLayerIndex);
        Physics.gravity = new Vector3(0, gravity, 0);
        _halfScreenWidth = Screen.width / 2;
        //加载
        GameObject playerBaseGo = _assetModel.GetPlayerGO(CharModel.inst.playerId);
        GameObject playerGo = Instantiate(playerBaseGo, this.transform);
        Animator animatior = playerGo.GetComponent<Animator>();
        _animator = this.gameObject.GetComponent<Animator>();
        _animator.runtimeAnimatorController = animatior.runtimeAnimatorController;
        _animator.avatar = animatior.avatar;
        animatior.enabled = false;
        PlayerCom com = playerGo.GetComponent<PlayerCom>();
        _transPlayer = playerGo.transform;
        _bodyRender = com.bodyRender;
        _huabanObj = com.huaban;
        _rigidBody = GetComponent<Rigidbody>();
        _collider = GetComponent<SphereCollider>();
        // Needs a child named "Rsmoke" holding a child named by the template's szSmoke. This
        // relies on InitSkillProperty having set _playerTemplet.
        GameObject playerSmokeGo = this.transform.Find("Rsmoke").Find(_playerTemplet.szSmoke).gameObject;
        playerSmokeGo.SetActive(true);
        _smokeParticle = playerSmokeGo.GetComponent<ParticleSystem>();
        _smokeMainModule = _smokeParticle.main;
        _trailRender = com.trailRender;
        // The body starts with colorB; StartHandle sets the color again on every run.
        SetColor(_colorB);
        InitControl();
    }

    void InitSkillProperty()
    {
        //换皮系数
        _playerTemplet = PlayerTempletData.GetTemplet(CharModel.inst.playerId);
        if (_playerTemplet == null)
        {
            return;
        }
        jumpSpeed += _playerTemplet.jumpAdd;
        SWITCH_SPEED_UP_SECOND += _playerTemplet.landSpeedUp;
        //地图效果燃力烟系数
        StageTemplet stageTemplet = SettleModel.Inst.stageTemplet;
        if (stageTemplet == null)
        {
            return;
        }
        // When the character's world matches the stage world, normalSpeed gets 10 %, for example
        // 10 becomes 11. All later speeds derive from the raised value.
        if (_playerTemplet.speedUpWorld == stageTemplet.worldType)
        {
            normalSpeed *= 1.1f;
        }
    }

    void InitSound()
    {
        _lstStep = new List<AudioClip>()
        {
            _assetModel.acStep0,
            _assetModel.acStep1,
            _assetModel.acStep2,
            _assetModel.acStep3,
        };
        _lstAcSwitchColor = new List<AudioClip>()
        {
            _assetModel.acSwitchColor0,
            _assetModel.acSwitchColor1,
        };
        _lstAcLanding = new List<AudioClip>()
        {
            _assetModel.acLanding0,
            _assetModel.acLanding1,
        };
    }

    void StartHandle()
    {
        Time.timeScale = 1;
        if (_smokeTween != null) _smokeTween.Kill();
        Message.Send(MsgType.RESTART_RUN);
        // Shows the Player layer again, since DeadHandle removed it from the camera's culling
        // mask.
        playerCamera.cullingMask |= 1 << _playerLayerIndex; //打开隐藏层
        SetIsInAir(true);
        SettleModel settleModel = SettleModel.Inst;
        StageAchieveManager.inst.OnStartRun();
        bool initWithColorA = false;
        // When relive data is present, the run resumes at its position and color, and the stage
        // targets are restored from it.
        if (settleModel.reliveStruct != null)
        {
            ReliveStruct struce = settleModel.reliveStruct;
            gameObject.transform.position = struce.transRelivePos.position;
            initWithColorA = struce.initWithColorA;
            StageAchieveManager.inst.RecoverTarget(struce);
        }
        else
        {
            gameObject.transform.position = _startPos;
        }
        _guideCheckJump = false;
        _guideCheckColor = false;
        _lastChangeColorTime = -1;
        _fowardAcceration = normalSpeed * 3;
        _maxFowardSpeed = normalSpeed;
        // Taken from the start point even on a relive, so the first landing's fall is measured
        // from that height.
        _maxY = _startPos.y;
        _runnerModel.autoColorCount = _playerTemplet != null ? _playerTemplet.autoColorCount : 0;
        // Stale contacts from the previous run would stop OnCollisionExit from noticing that the
        // runner left the ground.
        _lstEnterCollider.Clear();
        _fanVec = Vector3.zero;
        _runnerModel.Reset();
        // Facing and velocity are reset before StartRunner re-enables gravity and the collider, so
        // the new run begins moving along +X at normalSpeed.
        ResetDirectionToX();
        StartRunner();
        SetIsRush(false);
        if (initWithColorA)
        {
            SetColor(_colorA);
        }
        else
        {
            SetColor(_colorB);
        }
        SetHasHuaban(false);
        if (_fxDead != null) _fxDead.SetActive(false);
        // uint.MaxValue acts as a marker that resets the count to 0; otherwise each start adds
        // one.
        if (settleModel.reliveCount == uint.MaxValue)
        {
            settleModel.reliveCount = 0;
        }
        else
        {
            settleModel.reliveCount++;
        }
    }

    void DeadHandle()
    {
        if (_isGameEnd) return;
        //自动切色技能
        if (_runnerModel.autoColorCount > 0)
        {
            _runnerModel.autoColorCount--;
            AutoColorSkillHandle();
            return;
        }
        // Removes the Player layer from the camera so the body disappears while the death effect
        // plays.
        playerCamera.cullingMask &= ~(1 << _playerLayerIndex); //关闭隐藏层
        _animator.applyRootMotion = false;
        StopRunner();
        ReleaseRunnerRotate();
        ReleaseRotateBody();
        ReleaseAutoColorFx();
        ReleaseAfterSpeedUpCoroutine();
        // StopAllCoroutines also kills any pending CountToDead, but the field has to be cleared by
        // hand or CheckIsDead would never start a new countdown.
        StopAllCoroutines();
        _countToDeadCrt = null;
        if (_skatingSource != null) _skatingSource.Stop();
        StopOnAirSound();
        Message.Send(MsgType.RUNNER_DEAD);
        SendDieEvent();
        ShowDeadFx();
        SoundTool.inst.PlaySoundEffect(_assetModel.acDeath);
        SettleModel settleModel = SettleModel.Inst;
        // Restarts straight away when there is no relive data, no stage, or the stage is in the
        // guide world. Otherwise the relive prompt is shown after the delay.
        if (settleModel.reliveStruct == null || settleModel.stageTemplet == null || settleModel.stageTemplet.worldType == WorldType.GUIDE)
        {
            StartCoroutine(OnDead(StartHandle));
            if (settleModel.stageTemplet != null) GameAnalytics.inst.SendGameReliveEvent(settleModel.stageTemplet.worldType, settleModel.stageTemplet.stageId, ReliveType.UN_USE_PROPS);
        }
        else
        {
            StartCoroutine(OnDead(ShowReliveAsk));
        }
    }

    void SendDieEvent()
    {
        SettleModel settleModel = SettleModel.Inst;
        if (settleModel.stageTemplet == null)
        {
            return;
        }
        float progress;
        Vector3 runnerPos = SceneObjManager.runnerPos.position;
        progress = (runnerPos.x - SceneObjManager.startPos.position.x) / (SceneObjManager.endPos.position.x - SceneObjManager.startPos.position.x);
        GameAnalytics.inst.SendDieEvent(settleModel.stageTemplet.worldType, settleModel.stageTemplet.stageId, progress);
    }

    void ShowReliveAsk()
    {
        Time.timeScale = 1;
        Message.Send(MsgType.SHOW_RELIVE_ASK);
    }

    void AutoColorSkillHandle()
    {
        ChangeColorHandle(true);
        PlayAutoColorFx();
    }

    /// <summary>
    /// Spawns the auto-color effect under the runner; ReleaseAutoColorFx destroys it on the next
    /// death.
    /// </summary>
    void PlayAutoColorFx()
    {
        _fxAutoColorSkill = Instantiate(AssetModel.inst.autoColorFx, this.transform);
    }

    void ReleaseAutoColorFx()
    {
        if (_fxAutoColorSkill != null)
        {
            GameObject.Destroy(_fxAutoColorSkill);
            _fxAutoColorSkill = null;
        }
    }

    void SetIsInAir(bool isInAir)
    {
        _isInAir = isInAir;
        if (isInAir)
        {
            _fowardAcceration = normalSpeed * 3;
        }
        else
        {
            _fowardAcceration = normalSpeed;
        }
    }

    void StartRunner()
    {
        _isPhysicsDisable = false;
        _rigidBody.useGravity = true;
        _collider.enabled = true;
        _smokeParticle.Clear();
        SetSmoke(true);
        _trailRender.Clear();
        _trailRender.time = 1;
    }

    void StopRunner(bool isKeepTrail = false)
    {
        _isPhysicsDisable = true;
        _rigidBody.velocity = Vector3.zero;
        _rigidBody.useGravity = false;
        _collider.enabled = false;
        SetSmoke(false);
        if (!isKeepTrail)
        {
            _trailRender.time = 0;
        }
    }

    void ShowDeadFx()
    {
        if (_fxDead == null)
        {
            _fxDead = Instantiate(AssetModel.inst.deadFxAsset);
            _deadFxPs = _fxDead.GetComponent<ParticleSystem>();
            _deadFxRender = _fxDead.GetComponent<DynamicColorRender>();
        }
        else
        {
            _fxDead.SetActive(true);
            _deadFxPs.Play();
        }
        _fxDead.transform.position = gameObject.transform.position;
        _deadFxRender.SetColor(_nowColor);
    }

    IEnumerator OnDead(System.Action completeHandle)
    {
        yield return new WaitForSeconds(DEAD_FIRST_SECOND);
        Time.timeScale = DEAD_TIME_SCALE;
        yield return new WaitForSeconds(DEAD_SECOND_SECOND);
        completeHandle();
    }

    /// <summary>
    /// 碰到柱子下来的动画
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        // Every contact is recorded for OnCollisionExit. Surfaces without IColor take the plain
        // landing path, while colored surfaces are also checked for a color mismatch, enable the
        // stay check, may grant the switch boost and open the post-landing buffer.
        _lstEnterCollider.Add(collision.collider);
        IColor iColor = collision.gameObject.GetComponent<IColor>();
        if (iColor == null)
        {
            NormalCollisionHandle();
            return;
        }
        // The mismatch check runs before the ground test, so even a side hit on a wrong-colored
        // object starts the death countdown.
        CheckIsDead(iColor);
        SetJumpCount(0);
        if (Physics.Raycast(transform.position + RAY_OFFSET, Vector3.down, 2, _closePlayerLayerMask))
        {
            _tumbleBeforeLand = false;
            _checkStayColor = true;
            SetIsInAir(false);
            // Example: with _maxY 10 and landing at y 5, the fall is 5, which is at least 4.5, so
            // the roll plays unless the board is active.
            float yOffset = _maxY - transform.position.y;
            if (_runnerModel.hasHuaban)
            {
                _animator.Play(ANI_HUABAN_JUMP_OVER);
            }
            else if (yOffset >= BIG_JUMP_HEIGHT)
            {
                _animator.Play(ANI_ROLL);
            }
            else
            {
                _animator.Play(ANI_JUMP_OVER);
            }
            // A manual switch less than 0.2 s before landing grants the boost. Otherwise the
            // landing time is stored so that a switch shortly after can still earn it.
            if (Time.time - _lastChangeColorTime < 0.2f)
            {
                DoSwitchColorSpeedUp();
            }
            else
            {
                _lastLandNoSwichTime = Time.time;
            }
            ShowLandFx(transform.position, yOffset);
            PlayRandomLandingSfx();
            SetSmoke(true);
            _maxY = transform.position.y;
            // The buffer lets a switch during the next DEAD_FIRST_SECOND cancel the death
            // countdown that a wrong-colored landing just started.
            _afterJumpBuffer = true;
            if (_afterJumpCrt != null) StopCoroutine(_afterJumpCrt);
            _afterJumpCrt = StartCoroutine(AfterJumpBuffer());
        }
        else
        {
            // The ray found no ground, so the contact was from the side or above; the next jump
            // will tumble, and only a smoke puff is shown.
            _tumbleBeforeLand = true;
            ShowSmokeFx(transform.position);
        }
    }

    void NormalCollisionHandle()
    {
        SetJumpCount(0);
        if (Physics.Raycast(transform.position + RAY_OFFSET, Vector3.down, 2, _closePlayerLayerMask))
        {
            _tumbleBeforeLand = false;
            SetIsInAir(false);
            float yOffset = _maxY - transform.position.y;
            if (_runnerModel.hasHuaban)
            {
                _animator.Play(ANI_HUABAN_JUMP_OVER);
            }
            else if (yOffset >= BIG_JUMP_HEIGHT)
            {
                _animator.Play(ANI_ROLL);
            }
            else
            {
                _animator.Play(ANI_JUMP_OVER);
            }
            ShowLandFx(transform.position, yOffset);
            PlayRandomLandingSfx();
            SetSmoke(true);
            _maxY = transform.position.y;
        }
        else
        {
            _tumbleBeforeLand = true;
            ShowSmokeFx(transform.position);
        }
    }

    IEnumerator AfterJumpBuffer()
    {
        yield return new WaitForSeconds(DEAD_FIRST_SECOND);
        _afterJumpBuffer = false;
        _afterJumpCrt = null;
    }

    void PlayRandomLandingSfx()
    {
        int index = UnityEngine.Random.Range(0, _lstAcLanding.Count);
        SoundTool.inst.PlaySoundEffect(_lstAcLanding[index]);
    }

    /// <summary>
    /// 播放落地特效
    /// </summary>
    /// <param name="position"></param>
    /// <param name="yDistance"></param>
    void ShowLandFx(Vector3 position, float yDistance)
    {
        // Maps the fall onto 0–1 for Mathf.Lerp, which clamps t. A fall of 3.3 gives (3.3 - 2.1) /
        // 2.4 = 0.5: a burst of 5.5, with start speeds 25 to 32.5. A fall of 2.1 or less gives 3
        // particles at 20 to 25.
        float yRate = (yDistance - SMALL_JUMP_HEIGHT) / (BIG_JUMP_HEIGHT - SMALL_JUMP_HEIGHT);
        GameObject fx = Instantiate(AssetModel.inst.luodiFxAsset);
        ParticleSystem ps = fx.GetComponent<ParticleSystem>();
        fx.transform.position = position + LANDFX_OFFSET;
        // The color is written to the shared material, so it applies to every renderer using that
        // material, not only this effect.
        Material material = GetMaterial(fx.GetComponent<Renderer>());
        material.color = _nowColor;
        _landBurst.count = Mathf.Lerp(3, 8, yRate);
        ParticleSystem.EmissionModule emission = ps.emission;
        emission.SetBurst(0, _landBurst);
        ParticleSystem.MainModule main = ps.main;
        _landStartSpeed.constantMin = Mathf.Lerp(20, 30, yRate);
        _landStartSpeed.constantMax = Mathf.Lerp(25, 40, yRate);
        main.startSpeed = _landStartSpeed;
        ShowSmokeFx(position);
        SetSmoke(true);
    }

    void ShowSmokeFx(Vector3 position)
    {
        GameObject smokefx = Instantiate(AssetModel.inst.luodiSmokeFxAsset);
        smokefx.transform.position = position + landSmokeOffset;
    }

    bool CheckIsDead(IColor iColor)
    {
        if (!_nowColor.Equals(iColor.GetColor()))
        {
            if (_countToDeadCrt == null)
            {
                _countToDeadCrt = StartCoroutine(CountToDead());
            }
            return true;
        }
        return false;
    }

    IEnumerator CountToDead()
    {
        yield return new WaitForSeconds(DEAD_FIRST_SECOND);
        _countToDeadCrt = null;
        DeadHandle();
    }

    void OnCollisionStay(Collision collision)
    {
        if (!_checkStayColor)
        {
            return;
        }
        _checkStayColor = false;
        IColor iColor = collision.gameObject.GetComponent<IColor>();
        if (iColor == null)
        {
            return;
        }
        CheckIsDead(iColor);
    }

    /// <summary>
    /// Colliders currently touched; only when this list is empty does leaving a collider count as
    /// walking off into the air.
    /// </summary>
    private List<Collider> _lstEnterCollider = new List<Collider>();

    void OnCollisionExit(Collision collision)
    {
        _lstEnterCollider.Remove(collision.collider);
        if (_jumpCount > 0)
        {
            return;
        }
        if (_lstEnterCollider.Count > 0)
        {
            return; //还有碰撞物体则不考虑烟雾效果
        }
        SetSmoke(false);
        if (!_animator.GetCurrentAnimatorStateInfo(0).IsName(STR_JUMP_TUMBLE))
        {
            _animator.CrossFade(ANI_HOLDING_1, 0.2f);
        }
        SetIsInAir(true);
    }

    /// <summary>
    /// 跳过门碰上门
    /// </summary>
    /// <param name="collider"></param>
    void OnTriggerEnter(Collider collider)
    {
        // Doors are triggers. Passing one with the wrong color calls DeadHandle at once, with no
        // countdown and no buffer.
        IColor iColor = collider.gameObject.GetComponent<IColor>();
        if (iColor == null)
        {
            return;
        }
        if (!_nowColor.Equals(iColor.GetColor()))
        {
            DeadHandle();
        }
    }

    void SetJumpCount(int value)
    {
        _jumpCount = value;
        _animator.SetInteger(VALUE_JUMP_COUNT, value);
    }

    /// <summary>
    /// 输入检测
    /// </summary>
    void Update()
    {
        // Reads the touches each frame. Any touch on the right half counts as holding jump, and a
        // right touch that begins queues a jump if fewer than two were used. Each left touch that
        // begins switches color, so two left taps in one frame switch twice.
        if (_isPhysicsDisable)
        {
            return;//技能模拟跳跃不处理输入
        }
        bool lastJumpPressing = _isJumpPressing;
        _isJumpPressing = false;
        Touch[] touches = Input.touches;
        foreach (Touch touch in touches)
        {
            if (touch.position.x > _halfScreenWidth) //右侧屏幕点击跳
            {
                _isJumpPressing = true;
                if (touch.phase == TouchPhase.Began)
                {
                    if (_jumpCount < MAX_JUMP_COUNT)
                    {
                        _isJumpTouch = true;
                    }
                }
            }
            else
            {
                if (touch.phase == TouchPhase.Began)
                {
                    ChangeColorHandle();
                }
            }
        }
        // Smoke and the air sound react only when the pressing state flips, not on every frame of
        // a hold.
        if (_isJumpPressing != lastJumpPressing)
        {
            if (_isJumpPressing)
            {
                if (_jumpCount < MAX_JUMP_COUNT)
                {
                    SetSmoke(_isJumpPressing);
                    PlayOnAirSound();
                }
            }
            else
            {
                SetSmoke(false);
                StopOnAirSound();
            }
        }
        // While airborne the highest y is tracked so the landing can measure the fall.
        if (_jumpCount > 0)
        {
            if (transform.position.y > _maxY)
            {
                _maxY = transform.position.y;
            }
        }
    }

    void PlayOnAirSound()
    {
        if (_asOnAir == null)
        {
            _asOnAir = gameObject.AddComponent<AudioSource>();
            _asOnAir.clip = _assetModel.acOnAir;
            _asOnAir.outputAudioMixerGroup = SoundTool.inst.sfxMixer;
        }
        if (SoundTool.inst.IsMute())
        {
            return;
        }
        _asOnAir.Play();
    }

    void StopOnAirSound()
    {
        if (_asOnAir != null && _asOnAir.isPlaying)
        {
            _asOnAir.Stop();
        }
    }

    void SetSmoke(bool hasSmoke)
    {
        if (hasSmoke)
        {
            _smokeParticle.Play();
        }
        else
        {
            _smokeParticle.Stop();
        }
    }

    void ChangeColorHandle(bool isAutoChange = false)
    {
        // Example: landing on the wrong color at t = 0 schedules death for t = 0.1, and a switch
        // at t = 0.05 cancels it while the buffer is open.
        if (_countToDeadCrt != null && _afterJumpBuffer)
        {
            StopCoroutine(_countToDeadCrt);
            _countToDeadCrt = null;
        }
        _checkStayColor = true;
        if (!isAutoChange)
        {
            _lastChangeColorTime = Time.time;
        }
        SwitchColor();
        if (_guideCheckColor)
        {
            Time.timeScale = 1;
            Message.Send(MsgType.HIDE_GUIDE_TEXT);
            _guideCheckColor = false;
        }
        RotateBody();
        ShowChangeColorFx();
        SoundTool.inst.PlaySoundEffect(_lstAcSwitchColor[_acSwitchColorIndex]);
        _acSwitchColorIndex++;
        if (_acSwitchColorIndex > 1)
        {
            _acSwitchColorIndex = 0;
        }
        // Clearing the stored landing time keeps one landing from granting the boost twice.
        if (Time.time - _lastLandNoSwichTime < DEAD_FIRST_SECOND)
        {
            _lastLandNoSwichTime = 0;
            DoSwitchColorSpeedUp();
        }
    }

    void RotateBody()
    {
        ReleaseRotateBody();
        _rotateBodyHelper = _transPlayer.localEulerAngles;
        Vector3 endRot = new Vector3(_rotateBodyHelper.x, _rotateBodyHelper.y - 360, _rotateBodyHelper.z);
        _tweenBodyRotate = DOTween.To(() =>
        {
            return _rotateBodyHelper;
        }, (Vector3 rot) =>
        {
            _rotateBodyHelper = rot;
        }, endRot, 0.5f).OnUpdate(() =>
        {
            _transPlayer.localRotation = Quaternion.Euler(_rotateBodyHelper);
        });
    }

    void ReleaseRotateBody()
    {
        if (_tweenBodyRotate != null)
        {
            _tweenBodyRotate.Kill();
            _tweenBodyRotate = null;
            SetDirection(_runnerModel.runDirection, false, 0, false);
        }
    }

    void ShowChangeColorFx()
    {
        Instantiate(AssetModel.inst.changeFxAsset, this.transform);
    }

    void FixedUpdate()
    {
        // During a scripted jump the transform is moved directly. The constant start velocity is
        // added, plus a gravity term that grows with elapsed time, and the body is snapped to the
        // target when time runs out.
        if (_isSimulateJump)
        {
            // Elapsed time is advanced before use; at 0.02 s steps the gravity term is g * 0.02,
            // then g * 0.04, and so on, which adds up to about 0.5 * g * t².
            _simulateJumpGravity.y = Physics.gravity.y * (_simulateJumpPassSecond += Time.fixedDeltaTime);
            this.transform.Translate(_simulateJumpSpeed * Time.fixedDeltaTime, Space.World);
            this.transform.Translate(_simulateJumpGravity * Time.fixedDeltaTime, Space.World);
            if (_simulateJumpPassSecond >= _jumpData.second)
            {
                SimulateJumpEnd();
            }
            return;
        }
        if (_isPhysicsDisable)
        {
            return;
        }
        // The impulse is queued for the physics step, but the velocity write takes effect at once.
        // Clearing y first therefore makes every jump, including an air jump while falling, leave
        // with an upward speed of jumpSpeed.
        if (_isJumpTouch)
        {
            _rigidBody.AddForce(new Vector3(0, jumpSpeed, 0), ForceMode.VelocityChange);
            Vector3 velocity = _rigidBody.velocity;
            velocity.y = 0;
            _rigidBody.velocity = velocity;//速度清理
            SetJumpCount(_jumpCount + 1);
            PlayJump(_jumpCount);
            _isJumpTouch = false;
            if (_guideCheckJump)
            {
                Time.timeScale = 1;
                Message.Send(MsgType.HIDE_GUIDE_TEXT);
                _guideCheckJump = false;
            }
        }
        if (_isJumpPressing)
        {
            Vector3 velocity = _rigidBody.velocity;
            if (velocity.y > 0)
            {
                _rigidBody.AddForce(new Vector3(0, jumpHoldSpeed, 0), ForceMode.Acceleration);
            }
        }
        // The fan's force is added as an acceleration each step while inside the fan, on top of
        // the forward control.
        if (_fanVec.x != 0 || _fanVec.y != 0 || _fanVec.z != 0)
        {
            _rigidBody.AddForce(_fanVec, ForceMode.Acceleration);
        }
        // Below the cap the runner is accelerated along its run axis. Above the cap, with no boost
        // flag or board active, velocity is pulled toward the cap.
        switch (_runnerModel.runDirection)
        {
            case RunDirection.X:
                if (_rigidBody.velocity.x < _maxFowardSpeed)
                {
                    _rigidBody.AddForce(new Vector3(_fowardAcceration, 0, 0), ForceMode.Acceleration);
                }
                else if (_rigidBody.velocity.x > _maxFowardSpeed && !_runnerModel.HasSpeedUp())
                {
                    // Lerp with t = fixedDeltaTime pulls every component, vertical included,
                    // toward the target. At 0.02 s per step an x speed of 20 against a cap of 10
                    // becomes 19.8.
                    _rigidBody.velocity = Vector3.Lerp(_rigidBody.velocity, new Vector3(_maxFowardSpeed, 0, 0), Time.fixedDeltaTime);
                }
                break;
            case RunDirection.Z:
                if (_rigidBody.velocity.z < _maxFowardSpeed)
                {
                    _rigidBody.AddForce(new Vector3(0, 0, _fowardAcceration), ForceMode.Acceleration);
                }
                else if (_rigidBody.velocity.z > _maxFowardSpeed && !_runnerModel.HasSpeedUp())
                {
                    _rigidBody.velocity = Vector3.Lerp(_rigidBody.velocity, new Vector3(0, 0, _maxFowardSpeed), Time.fixedDeltaTime);
                }
                break;
            case RunDirection.Z_REVERSE:
                if (_rigidBody.velocity.z > -_maxFowardSpeed)
                {
                    _rigidBody.AddForce(new Vector3(0, 0, -_fowardAcceration), ForceMode.Acceleration);
                }
                else if (_rigidBody.velocity.z < -_maxFowardSpeed && !_runnerModel.HasSpeedUp())
                {
                    _rigidBody.velocity = Vector3.Lerp(_rigidBody.velocity, new Vector3(0, 0, -_maxFowardSpeed), Time.fixedDeltaTime);
                }
                break;
            default:
                Debug.LogError("unhandle direction:" + _runnerModel.runDirection);
                break;
        }
    }

    void PlayJump(int jumpCount)
    {
        if (_runnerModel.hasHuaban)
        {
            if (_tumbleBeforeLand || jumpCount == 2)
            {
                _animator.CrossFade(ANI_HUABAN_JUMP_TUMBLE, 0.2f, -1, 0);
                SoundTool.inst.PlaySoundEffect(_assetModel.acJumpTumble);
            }
            else if (jumpCount == 1)
            {
                _animator.Play(ANI_HUABAN_JUMP_START);
                SoundTool.inst.PlaySoundEffect(_assetModel.acJumpStart);
            }
            return;
        }
        if (_tumbleBeforeLand || jumpCount == 2)
        {
            PlayTumbleJump();
        }
        else if (jumpCount == 1)
        {
            if (_isInAir)
            {
                PlayTumbleJump();
            }
            else
            {
                PlayJumpStart();
            }
        }
    }

    void PlayJumpStart()
    {
        _animator.Play(ANI_JUMP_START);
        SoundTool.inst.PlaySoundEffect(_assetModel.acJumpStart);
    }

    void PlayTumbleJump()
    {
        AnimatorStateInfo info = _animator.GetCurrentAnimatorStateInfo(0);
        if (!info.IsName(STR_JUMP_TUMBLE) || info.normalizedTime >= 1)
        {
            _animator.CrossFade(ANI_JUMP_TUMBLE, 0.2f, -1, 0);
        }
        SoundTool.inst.PlaySoundEffect(_assetModel.acJumpTumble);
    }

    void SetColor(Color color)
    {
        if (_smokeTween != null)
        {
            _smokeTween.Kill();
            _smokeTween = null;
        }
        _nowColor = color;
        GetMaterial(_bodyRender).color = color;
        _smokeMainModule.startColor = color;
    }

    Material GetMaterial(Renderer render)
    {
        return render.sharedMaterial;
    }

    void SwitchColor()
    {
        if (_nowColor == _colorB)
        {
            SetColor(_colorA);
        }
        else
        {
            SetColor(_colorB);
        }
        Message.Send(MsgType.RUNNER_CHANGE_COLOR);
    }

    #region Control 控制器

    void InitControl()
    {
        Message.AddListener(MsgType.HIT_LIGHTNING, OnHitLightning);
        Message.AddListener(MsgType.HIT_HUABAN, OnHitHuaban);
        Message.AddListener(MsgType.HIT_END, OnHitEnd);
        Message.AddListener(MsgType.HIT_MOVIE, OnHitMovie);
        Message.AddListener(MsgType.RUN_TO_DIRECTION, OnRunToDirection);
        Message.AddListener(MsgType.DO_JUMP, OnDoJump);
        Message.AddListener(MsgType.ENTER_FAN, OnEnterFan);
        Message.AddListener(MsgType.EXIT_FAN, OnExitFan);
        Message.AddListener(MsgType.PASS_CHANGE_COLOR_DOOR, OnPassChangeColorDoor);
        Message.AddListener(MsgType.RELIVE_ASK_COMPLETE, OnReliveAskComplete);
        Message.AddListener(MsgType.SHOW_GUIDE_TEXT, OnShowGuideText);
    }

    void ReleaseControl()
    {
        Message.RemoveListener(MsgType.HIT_LIGHTNING, OnHitLightning);
        Message.RemoveListener(MsgType.HIT_HUABAN, OnHitHuaban);
        Message.RemoveListener(MsgType.HIT_END, OnHitEnd);
        Message.RemoveListener(MsgType.HIT_MOVIE, OnHitMovie);
        Message.RemoveListener(MsgType.RUN_TO_DIRECTION, OnRunToDirection);
        Message.RemoveListener(MsgType.DO_JUMP, OnDoJump);
        Message.RemoveListener(MsgType.ENTER_FAN, OnEnterFan);
        Message.RemoveListener(MsgType.EXIT_FAN, OnExitFan);
        Message.RemoveListener(MsgType.PASS_CHANGE_COLOR_DOOR, OnPassChangeColorDoor);
        Message.RemoveListener(MsgType.RELIVE_ASK_COMPLETE, OnReliveAskComplete);
        Message.RemoveListener(MsgType.SHOW_GUIDE_TEXT, OnShowGuideText);
    }

    void OnHitMovie(object obj)
    {
        ReleaseAfterSpeedUpCoroutine();
        StopRunner(true);
        _lastMovieData = obj as MovieData;
        this.transform.position = _lastMovieData.pos;
        SetHasHuaban(_lastMovieData.showHuaban);
        _animator.applyRootMotion = true;
        _animator.Play(_lastMovieData.movieName);
    }

    public void OnRunStep()
    {
        SoundTool.inst.PlaySoundEffect(_lstStep[_stepIndex]);
        _stepIndex++;
        if (_stepIndex > 3)
        {
            _stepIndex = 0;
        }
    }

    public void OnMovieEnd()
    {
        _animator.applyRootMotion = false;
        if (_lastMovieData.showHuaban)
        {
            SetHasHuaban(false);
        }
        else
        {
            PlayRun();
        }
        StartRunner();
    }

    void PlayRun()
    {
        _animator.Play(ANI_RUN);
    }

    void OnHitLightning(object obj)
    {
        DoLightningSpeedUp(LIGHTNING_SPEED_UP_SECOND);
        _smokeMainModule.startColor = Color.white;
        _smokeTween = DOTween.To(() =>
        {
            return _smokeMainModule.startColor.color;
        }, (Color x) =>
        {
            _smokeMainModule.startColor = x;
        }, _nowColor, LIGHTNING_SPEED_UP_SECOND);
    }

    float CalSpeed()
    {
        float speed;
        if (_runnerModel.hasHuaban || _runnerModel.isLightningSpeedUp)
        {
            speed = lightningSpeedUp;
        }
        else
        {
            speed = normalSpeed;
        }
        if (_runnerModel.isSwitchColorSpeedUp)
        {
            speed += switchColorAddSpeed;
        }
        return speed;
    }

    Vector3 GetSpeedUpVec()
    {
        float speed = CalSpeed();
        Vector3 velocity = _rigidBody.velocity;
        switch (_runnerModel.runDirection)
        {
            case RunDirection.X:
                return new Vector3(speed, velocity.y, velocity.z);
            case RunDirection.Z:
                return new Vector3(velocity.x, velocity.y, speed);
            case RunDirection.Z_REVERSE:
                return new Vector3(velocity.x, velocity.y, -speed);
            default:
                Debug.LogError("unhandle speed impluse direction:" + _runnerModel.runDirection);
                return Vector3.zero;
        }
    }

    Vector3 GetSpeedOverVec()
    {
        float speed = CalSpeed();
        Vector3 velocity = _rigidBody.velocity;
        switch (_runnerModel.runDirection)
        {
            case RunDirection.X:
                if (velocity.x < speed)
                {
                    return velocity;
                }
                else
                {
                    return new Vector3(speed, velocity.y, velocity.z);
                }
            case RunDirection.Z:
                if (velocity.z < speed)
                {
                    return velocity;
                }
                else
                {
                    return new Vector3(velocity.x, velocity.y, speed);
                }
            case RunDirection.Z_REVERSE:
                if (velocity.z > -speed)
                {
                    return velocity;
                }
                else
                {
                    return new Vector3(velocity.x, velocity.y, -speed);
                }
            default:
                Debug.LogError("unhandle speed impluse direction:" + _runnerModel.runDirection);
                return Vector3.zero;
        }
    }

    void HandleSpeedUp(float second)
    {
        Vector3 velocity = GetSpeedUpVec();
        _rigidBody.velocity = velocity;
        SetIsRush(true);
        if (_jumpCount == 0 && !_runnerModel.hasHuaban)
        {
            _animator.Play(ANI_RUSH);
        }
    }

    void HandleAfterSpeedUp(float second)
    {
        Vector3 velocity = GetSpeedOverVec();
        _rigidBody.velocity = velocity;
        SetIsRush(false);
    }

    private void DoSwitchColorSpeedUp()
    {
        if (_fanVec.x > 0) return;
        _runnerModel.isSwitchColorSpeedUp = true;
        HandleSpeedUp(SWITCH_SPEED_UP_SECOND);
        if (_crtAfterSwitchColorSpeedUp != null) StopCoroutine(_crtAfterSwitchColorSpeedUp);
        _crtAfterSwitchColorSpeedUp = StartCoroutine(AfterSwitchColorSpeedUp(SWITCH_SPEED_UP_SECOND));
        SoundTool.inst.PlaySoundEffect(_assetModel.acLandSpeedUp);
    }

    /// <summary>
    /// Handles of the pending boost-end timers; ReleaseAfterSpeedUpCoroutine stops them when a
    /// death, turn, scripted jump or movie interrupts a boost.
    /// </summary>
    private Coroutine _crtAfterLightningSpeedUp;
    private Coroutine _crtAfterSwitchColorSpeedUp;
    private Coroutine _crtAfterHitHuaban;

    IEnumerator AfterSwitchColorSpeedUp(float second)
    {
        yield return new WaitForSeconds(second);
        _runnerModel.isSwitchColorSpeedUp = false;
        HandleAfterSpeedUp(second);
        _crtAfterSwitchColorSpeedUp = null;
    }

    void DoLightningSpeedUp(float second)
    {
        _runnerModel.isLightningSpeedUp = true;
        HandleSpeedUp(second);
        if (_crtAfterLightningSpeedUp != null) StopCoroutine(_crtAfterLightningSpeedUp);
        _crtAfterLightningSpeedUp = StartCoroutine(AfterLightningSpeedUp(second));
    }

    IEnumerator AfterLightningSpeedUp(float second)
    {
        yield return new WaitForSeconds(second);
        _runnerModel.isLightningSpeedUp = false;
        HandleAfterSpeedUp(second);
        _crtAfterLightningSpeedUp = null;
    }

    void SetIsRush(bool isRush)
    {
        _animator.SetBool(VALUE_IS_RUSH, isRush);
    }

    void SetHasHuaban(bool hasHuaban)
    {
        _runnerModel.hasHuaban = hasHuaban;
        if (hasHuaban)
        {
            _animator.CrossFade(ANI_HUABAN_RUN, 0);
        }
        else
        {
            if (_jumpCount == 0)
            {
                PlayRun();
            }
            else if (_jumpCount == 1)
            {
                _animator.Play(ANI_HOLDING_1);
            }
            else
            {
                _animator.Play(ANI_HOLDING_2);
            }
        }
        _huabanObj.SetActive(hasHuaban);
    }

    void OnHitHuaban(object obj)
    {
        if (_crtAfterHitHuaban != null)
        {
            StopCoroutine(_crtAfterHitHuaban);
            _crtAfterHitHuaban = StartCoroutine(AfterHitHuaban());
            return;
        }
        _maxFowardSpeed = normalSpeed + lightningSpeedUp;
        SetHasHuaban(true);
        PlaySkatingSound();
        _crtAfterHitHuaban = StartCoroutine(AfterHitHuaban());
    }

    IEnumerator AfterHitHuaban()
    {
        yield return new WaitForSeconds(HUABAN_SPEED_UP_SECOND);
        _maxFowardSpeed = normalSpeed;
        Vector3 velocity = GetSpeedOverVec();
        _rigidBody.velocity = velocity;
        SetHasHuaban(false);

        GameObject huabanLandFx = Instantiate(AssetModel.inst.huabanLandFx);
        huabanLandFx.transform.position = transform.position;
        GameObject fxAsset = Instantiate(AssetModel.inst.lightFxAsset);
        fxAsset.transform.position = transform.position;
        _crtAfterHitHuaban = null;
    }

    void PlaySkatingSound()
    {
        if (_skatingSource == null)
        {
            _skatingSource = gameObject.AddComponent<AudioSource>();
            _skatingSource.clip = _assetModel.acHuabanRun;
            _skatingSource.outputAudioMixerGroup = SoundTool.inst.sfxMixer;
        }
        _skatingSource.Play();
    }

    void ReleaseAfterSpeedUpCoroutine()
    {
        if (_crtAfterLightningSpeedUp != null)
        {
            StopCoroutine(_crtAfterLightningSpeedUp);
            _crtAfterLightningSpeedUp = null;
            _runnerModel.isLightningSpeedUp = false;
        }
        if (_crtAfterSwitchColorSpeedUp != null)
        {
            StopCoroutine(_crtAfterSwitchColorSpeedUp);
            _crtAfterSwitchColorSpeedUp = null;
            _runnerModel.isSwitchColorSpeedUp = false;
        }
        if (_crtAfterHitHuaban != null)
        {
            StopCoroutine(_crtAfterHitHuaban);
            _crtAfterHitHuaban = null;
            _maxFowardSpeed = normalSpeed;
            SetHasHuaban(false);
        }
    }

    private void OnHitEnd(object obj)
    {
        StopRunner();
        _animator.enabled = false;
        _isGameEnd = true;
    }

    void OnRunToDirection(object obj)
    {
        DirectionChangeData data = obj as DirectionChangeData;
        transform.position = new Vector3(data.pos.x, transform.position.y, data.pos.z);
        ReleaseAfterSpeedUpCoroutine();
        SetDirection(data.runDirection, data.useTween);
    }

    void ResetDirectionToX()
    {
        _runnerModel.runDirection = RunDirection.X;
        transform.rotation = Quaternion.Euler(Vector3.zero);
        _transPlayer.rotation = Quaternion.Euler(0, 0, 0);
        _rigidBody.velocity = new Vector3(normalSpeed, 0, 0);
    }

    void SetDirection(RunDirection runDirection, bool useTween, float tweenSecond = 1f,bool hasInitSpeed=true)
    {
        ReleaseRotateBody();
        _runnerModel.runDirection = runDirection;
        switch (runDirection)
        {
            case RunDirection.X:
                if (hasInitSpeed)
                {
                    _rigidBody.velocity = new Vector3(normalSpeed, 0, 0);
                }
                if (useTween)
                {
                    // Before the tween the model takes the root's current rotation; during the
                    // tween TweenRotation holds it at the target world rotation while the root
                    // turns.
                    _transPlayer.rotation = transform.rotation;
                    TweenRotation(new Vector3(0, 0, 0), tweenSecond);
                }
                else
                {
                    _transPlayer.rotation = Quaternion.Euler(0, 0, 0);
                }
                break;
            case RunDirection.Z:
                if (hasInitSpeed)
                {
                    _rigidBody.velocity = new Vector3(0, 0, normalSpeed);
                }
                if (useTween)
                {
                    _transPlayer.rotation = transform.rotation;
                    TweenRotation(new Vector3(0, -90, 0), tweenSecond);
                }
                else
                {
                    _transPlayer.rotation = Quaternion.Euler(0, -90, 0);
                }
                break;
            case RunDirection.Z_REVERSE:
                if (hasInitSpeed)
                {
                    _rigidBody.velocity = new Vector3(0, 0, -normalSpeed);
                }
                if (useTween)
                {
                    _transPlayer.rotation = transform.rotation;
                    TweenRotation(new Vector3(0, 90, 0), tweenSecond);
                }
                else
                {
                    _transPlayer.rotation = Quaternion.Euler(0, 90, 0);
                }
                break;
        }
    }

    void TweenRotation(Vector3 endAngle, float second)
    {
        _rotateHelper = transform.rotation.eulerAngles;
        _rotateHelper.y = GetValueIn360(_rotateHelper.y);
        endAngle.y = GetValueIn360(endAngle.y);
        if (endAngle.y < _rotateHelper.y)
        {
            endAngle.y += 360;
        }
        if (endAngle.y - _rotateHelper.y > 180f)
        {
            endAngle.y -= 360;
        }
        Message.Send(MsgType.BEGIN_ROTATE_RUNNER);
        ReleaseRunnerRotate();
        _tweenRunnerRotate = DOTween.To(() =>
        {
            return _rotateHelper;
        }, (Vector3 rot) =>
        {
            _rotateHelper = rot;
        }, endAngle, second).OnUpdate(() =>
        {
            transform.rotation = Quaternion.Euler(_rotateHelper);
            _transPlayer.transform.rotation = Quaternion.Euler(endAngle);
        });
    }

    void ReleaseRunnerRotate()
    {
        if (_tweenRunnerRotate != null)
        {
            _tweenRunnerRotate.Kill();
            _tweenRunnerRotate = null;
        }
    }

    float GetValueIn360(float yValue)
    {
        yValue %= 360;
        if (yValue < 0)
        {
            yValue += 360;
        }
        return yValue;
    }

    void OnDoJump(object obj)
    {
        _jumpData = obj as JumpData;
        StopRunner();
        ReleaseAfterSpeedUpCoroutine();
        _isSimulateJump = true;
        _simulateJumpGravity = Vector3.zero;
        _simulateJumpPassSecond = 0;
        // The vertical start speed is dy / T - 0.5 * g * T, so that adding the gravity term lands
        // on the target height after T. For example, with dy 0, T 1 and g -20, it starts at 10
        // upward.
        Vector3 fromPos = transform.position;
        //先不考虑跳跃类型的差异
        _simulateJumpSpeed = new Vector3((_jumpData.toPos.position.x - fromPos.x) / _jumpData.second, (_jumpData.toPos.position.y - fromPos.y) / _jumpData.second - 0.5f * Physics.gravity.y * _jumpData.second, (_jumpData.toPos.position.z - fromPos.z) / _jumpData.second);
        PlayJumpStart();
        SetDirection(_jumpData.runDirection, _jumpData.useTween, _jumpData.second,false);
    }

    void SimulateJumpEnd()
    {
        _isSimulateJump = false;
        transform.position = _jumpData.toPos.position;
        StartRunner();
        SetDirection(_runnerModel.runDirection, false);
    }

    void OnEnterFan(object obj)
    {
        _fanVec = (Vector3)obj;
    }

    void OnExitFan(object obj)
    {
        float exitSpeed = (float)obj;
        _fanVec = Vector3.zero;
        float speed = _rigidBody.velocity.magnitude;
        if (speed > exitSpeed)
        {
            float rate = exitSpeed / speed;
            _rigidBody.velocity = _rigidBody.velocity * rate;
        }
    }

    void OnPassChangeColorDoor(object obj)
    {
        ChangeColorHandle(true);
        ShowColorGateFx();
    }

    void ShowColorGateFx()
    {
        GameObject fx = Instantiate(AssetModel.inst.colorGateFx, transform);
        SceneDoorFX sceneDoorFx = fx.GetComponent<SceneDoorFX>();
        sceneDoorFx.SetColor(_nowColor);
    }

    void OnReliveAskComplete(object obj)
    {
        float deadEffectSecond = (float)obj;
        StartCoroutine(ReliveAskCompleteHandle(deadEffectSecond));
    }

    IEnumerator ReliveAskCompleteHandle(float deadEffectSecond)
    {
        yield return new WaitForSeconds(deadEffectSecond);
        StartHandle();
    }

    void OnShowGuideText(object obj)
    {
        GuideStruct struce = obj as GuideStruct;
        _guideCheckJump = struce.checkJump;
        _guideCheckColor = struce.checkSwitchColor;
    }
    #endregion 控制器
    //缓存zero
    ParticleSystem.Burst _landBurst = new ParticleSystem.Burst();
    /// <summary>
    /// Reused by ShowLandFx on every landing; its count, min and max are overwritten each time
    /// before being copied into the particle system.
    /// </summary>
    ParticleSystem.MinMaxCurve _landStartSpeed = new ParticleSystem.MinMaxCurve();
    /// <summary>
    /// Handles kept so a pending death can be cancelled and the post-landing buffer timer
    /// restarted.
    /// </summary>
    Coroutine _countToDeadCrt;
    Coroutine _afterJumpCrt;
    /// <summary>
    /// Live tweens that are killed before a new one starts, or when color, death or a turn replaces
    /// them.
    /// </summary>
    Tweener _smokeTween;
    Tweener _tweenBodyRotate;
    Tweener _tweenRunnerRotate;
}

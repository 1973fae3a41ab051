/*
 * Drives one non-player character on top of vCharacter. Awake caches components, freezes the root
 * Rigidbody and hides held items; Start then wires UniRx streams that watch health, currentState,
 * hate, trigger entries and a shared per-frame stream. SetWalkState turns walkType, fleeTarget,
 * queued school events and isHateMax into the next walking state. TakeDamage, DoAction,
 * DangerReceiver and the public end or get-up methods move currentState between values, and
 * RagdollInit and ResetRagdoll switch the PuppetMaster ragdoll on and off through the shared
 * ragdolled flag. Health reaching zero leads through Dead to RagdollInit, and KnockDownComplate
 * later strips components once the state is DEAD.
 */
using UnityEngine;
using System.Collections;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using UniRx;
using System.Linq;
using UniRx.Triggers;
using RootMotion.Dynamics;
using System;
using Invector;
using VikingCrewTools;
using System.Collections.Generic;
using DG.Tweening;

//AIの大まかな処理を担当します。
public class SimpleAI : vCharacter
{

    /// <summary>
    /// Values of currentState. Most per-frame subscriptions in Start filter out DEAD, so entering
    /// it stops speed updates, throw checks, action sampling and interval counting.
    /// </summary>
    public enum STATE
    {
        IDLE, WALK, FLEE, WAYPOINT, TARGET,ACTION,DAMAGE,DEAD,DOWN,TARGET_ACTION
    }

    /// <summary>
    /// Start overwrites this with WALK, so the inspector value only holds until the first frame.
    /// </summary>
    public STATE currentState = STATE.IDLE;
    /// <summary>
    /// Set from the attacker in TakeDamage, by DangerReceiver or by SetFleeTarget. While it is
    /// non-null, SetWalkState picks FLEE unless hate is at its limit, and the flee stream clears it
    /// once far enough away.
    /// </summary>
    public Transform fleeTarget = null;
    /// <summary>
    /// Flee ends once the distance to fleeTarget is strictly greater than this. With 5, a distance
    /// of 5.1 returns the state to WALK, while exactly 5 keeps fleeing.
    /// </summary>
    public float fleeEndDistance = 5f;
    public NavMeshAgent agent;

    //WayPointノードを持っていて、設置した座標の情報を保持するクラスへの参照
    public WayPpointData moveTargetData = null;

    /// <summary>
    /// Only written in ResetRagdoll, and only when useOldPosition is true.
    /// </summary>
    public Vector3 oldPosition;

    /// <summary>
    /// Found on this object in Awake when left empty; Delete destroys it.
    /// </summary>
    public BehaviorTree ai;
    CapsuleCollider _capsuleCollider;
    /// <summary>
    /// Of these, only baseLayerInfo, fullBodyInfo and throwInfo are written here, each sampled on
    /// demand rather than every frame.
    /// </summary>
    public AnimatorStateInfo baseLayerInfo, rightArmInfo, leftArmInfo, fullBodyInfo, upperBodyInfo, throwInfo;

    /// <summary>
    /// Set by TriggerThrowTarget. While true, each frame samples the throw layer and calls HitThrow
    /// until the ThrowEnd state clears it.
    /// </summary>
    public bool isThrowAttackHit = false;

    /// <summary>
    /// SetWalkState maps WALK to STATE.WALK, WAYPOINT to STATE.WAYPOINT, STOP to STATE.IDLE and
    /// TARGET to STATE.TARGET.
    /// </summary>
    public enum WalkType { WALK,STOP,WAYPOINT,TARGET};
    public WalkType walkType = WalkType.WALK;


    public bool useOldPosition = false;

    /// <summary>
    /// When false, RemoveIK returns without touching the solver. DoAction still assigns hand
    /// targets, because it checks the action's useFik instead.
    /// </summary>
    public bool useFinalIk = true;

    /// <summary>
    /// Tag a trigger collider must carry for the action-point stream in Start to consider it.
    /// </summary>
    public string actionTagName = "AIAction";

    /// <summary>
    /// Only checked for null here; a null sensor forces useAction off in Awake.
    /// </summary>
    public SphereCollider actionSensor;

    /// <summary>
    /// Read once in Start to decide whether the trigger subscription exists at all. Afterwards
    /// SetWalkState turns it on for WALK, TakeDamage turns it off, and both the trigger filter and
    /// HasAction require it.
    /// </summary>
    public bool useAction = false;


    /// <summary>
    /// Compared with ActionData.target; an action targeting ALL matches every value.
    /// </summary>
    public SimpleAIAction.ActionTarget sex = SimpleAIAction.ActionTarget.ALL;

    /// <summary>
    /// The point this character last used. Its isLock stays true from DoAction until ActionUnlock
    /// releases it.
    /// </summary>
    public SimpleAIAction lastActionPoint =null;

    /// <summary>
    /// Counted in frames. intervalCount rises by one per Update until it reaches this and
    /// ActionUnlock resets it to 0, so with 100 roughly 100 frames must pass between actions.
    /// </summary>
    public int actionInterval =100;
    /// <summary>
    /// Group ID of the last action played, -1 before any. The trigger stream refuses a new action
    /// of the same group unless lastActionOverride is true.
    /// </summary>
    public int lastActionPlayGroupe = -1;

    public int intervalCount = 0;

    /// <summary>
    /// Copied from the last action's notOverRide; true lets the next point replay the same group.
    /// </summary>
    public bool lastActionOverride = false;

    /// <summary>
    /// While true, each frame disables the NavMeshAgent and samples the FullBody layer.
    /// ActionUnlock clears it.
    /// </summary>
    public bool isAction = false;

    /// <summary>
    /// Cached in Awake; TakeDamage and ShowFukidashi look the head bone up again locally.
    /// </summary>
    protected Transform head;
    /// <summary>
    /// Root body, made kinematic without gravity in Awake, so movement comes from the agent and
    /// tweens rather than physics.
    /// </summary>
    protected Rigidbody rig;

    /// <summary>
    /// Kept inactive; TakeDamage enables it for one frame so DangerSend can read its aiList.
    /// </summary>
    public AreaAIList aal;

    /// <summary>
    /// Each entry is destroyed in Dead.
    /// </summary>
    public GameObject[] deadDeleteObjects = null;
    /// <summary>
    /// Instantiated in Dead, parented to the spine bone, and its first action entry is
    /// reconfigured.
    /// </summary>
    public GameObject deadPopPrefab = null;

    public GameObject soulEffectPrefab = null;
    /// <summary>
    /// Number of soulEffectPrefab copies Dead spawns; 0 spawns none.
    /// </summary>
    public int createSouleffect = 3;

    //AIが持つアクションリスト
    public ActionItemList itemList;
    
    //最後に受けたダメージのログ
    public Damage lastDamage = null;

    /// <summary>
    /// Both are looked up in children in Awake, replacing any inspector value, and may end up null.
    /// </summary>
    public PuppetMaster puppet;
    public BehaviourPuppet bpuppet;

    /// <summary>
    /// Each non-ragdoll hit adds Random.Range(5, 20) + 1. The int overload returns 5 to 19, so each
    /// hit adds 6 to 20.
    /// </summary>
    public int currentHate =0;
    /// <summary>
    /// Hate must be strictly greater than this. With 100 and hits of 6 to 20, at least six hits are
    /// needed, since five hits give at most 100.
    /// </summary>
    public int hateLimit = 100;

    /// <summary>
    /// Once true, SetWalkState always forces TARGET, the trigger stream ignores action points and
    /// no more hate is added. Only CallThePolice clears it.
    /// </summary>
    public bool isHateMax = false;


    public bool isRollPlayer = false;
    public Transform rollPlayerDefaultPostion = null;

    public SkinnedMeshRenderer skin;


    /// <summary>
    /// Each access looks the layer index up by name. Unity returns -1 when no layer has that name.
    /// </summary>
    int baseLayer { get { return animator.GetLayerIndex("Base Layer"); } }
    int fullbodyLayer { get { return animator.GetLayerIndex("FullBody"); } }
    int throwBodyLayer { get { return animator.GetLayerIndex("Throw"); } }


    /// <summary>
    /// Gets the launch impulse one frame after a ragdoll starts. Nothing is applied unless this,
    /// puppet and animator are all set.
    /// </summary>
    public Rigidbody hipsRig;



    /// <summary>
    /// Objects with these tags keep their joints, bodies, colliders and scripts in
    /// DestroyComponents. Because "Untagged" is listed, untagged child objects are also kept.
    /// </summary>
    [HeaderAttribute("消さないオブジェクトのタグを追加しましょう")]
    public List<string> ignoreTags = new List<string>() { "AIAction", "Ignore Ragdoll", "DragBody", "Untagged" };
    /// <summary>
    /// True strips joints, Rigidbodies, Colliders and scripts through the children; false removes
    /// only the root Collider and Rigidbody before the script pass.
    /// </summary>
    public bool removePhysicsAfterDie = true;

    /// <summary>
    /// Setting this in the inspector runs RagdollInit once; the watcher in Start sets it back to
    /// false.
    /// </summary>
    public bool debugRagdoll = false;


    /// <summary>
    /// ResetRagdoll copies this transform's world pose onto the root and then zeroes its local
    /// pose, so the character stands up where the ragdoll ended.
    /// </summary>
    public Transform syncTarget = null;


    [HideInInspector]
    public v_SpriteHealth healthSlider;
    /// <summary>
    /// When set, speech bubbles anchor here instead of the head bone.
    /// </summary>
    public Transform textParent = null;

    /// <summary>
    /// Chosen by SetMovePoint, which also marks the item not free. Cleared by ResetTargetItem or by
    /// the chair watcher.
    /// </summary>
    public SchoolObject targetPointItem;

    public bool isTeacher = false;

    /// <summary>
    /// Created in Awake. AddSchoolQueue clears it before enqueueing, so it holds at most one entry,
    /// and SetWalkState consumes that entry.
    /// </summary>
    public Queue<SchoolObjectManager.ObjectType> schoolEventQueueList = null;

    /// <summary>
    /// When non-empty, TakeDamage ignores every hit whose attackName differs from this value.
    /// </summary>
    public string attackNameLock = string.Empty;

    /// <summary>
    /// Survives Awake with a one-in-three chance. On a ragdoll hit it is detached and given
    /// physics.
    /// </summary>
    public GameObject katuraObject = null;

    public Rigidbody puppetHipRig;

    /// <summary>
    /// Written at the end of TakeDamage and not read in this class.
    /// </summary>
    Damage lastDamageLog;

    /// <summary>
    /// Resolves references before Start runs. A Rigidbody on this object and an assigned itemList
    /// are required, since both are used without a null check, and animator must resolve before the
    /// head bone lookup.
    /// </summary>
    void Awake()
    {
        //確認用にヒエラルキーから現在の体力を確認をできるようにしています
        currentHealth = maxHealth;

        if (aal == null)
        {
            // Searches children only when the inspector left the area list empty.
            aal = gameObject.GetComponentInChildren<AreaAIList>();
        }

        if (aal != null)
        {
            // Kept off so its list only matters during the single frame TakeDamage enables it.
            aal.gameObject.SetActive(false);
        }
        

        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
        _capsuleCollider = GetComponent<CapsuleCollider>();
        if (agent == null)
        {
            agent = GetComponent<NavMeshAgent>();
        }
        if (ai == null)
        {
            ai = GetComponent<BehaviorTree>();
        }
        //actionSensorが空なら、アクションは中止
        if(actionSensor == null)
        {
            useAction = false;
        }

        if (katuraObject!=null)
        {
            // Random.Range(0, 3) yields 0, 1 or 2, and only 0 keeps the object, so two out of
            // three characters lose it.
            if (UnityEngine.Random.Range(0, 3) != 0)
            {
                Destroy(katuraObject);
            }
        }

        head = animator.GetBoneTransform(HumanBodyBones.Head);


        rig = gameObject.GetComponent<Rigidbody>();

        rig.isKinematic = true;
        rig.useGravity = false;
        // Only Y rotation stays free, so turning toward targets with LookAt or eulerAngles is not
        // fought by physics.
        rig.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;

        puppet = gameObject.GetComponentInChildren<RootMotion.Dynamics.PuppetMaster>();
        bpuppet = gameObject.GetComponentInChildren<RootMotion.Dynamics.BehaviourPuppet>();

        healthSlider = this.GetComponentInChildren<v_SpriteHealth>();


        // Held items start hidden. DoAction shows the action's item and ActionEnd hides it again.
        itemList.HideItem();

        // Must exist before AddSchoolQueue or SetWalkState run, since both use it without a null
        // check.
        schoolEventQueueList = new Queue<SchoolObjectManager.ObjectType>();
    }
    // Use this for initialization
    void Start()
    {
        // Start always begins in WALK, whatever the inspector value.
        currentState = STATE.WALK;

        //TakeDamageからdamageを受け取る
        //AIの体力変化
        var life = this.ObserveEveryValueChanged(x => currentHealth).Publish();
        life.Connect();
        // Dead runs at most once, on the first emission at or below zero while the state is not
        // DEAD. Dead sets DEAD itself.
        life.Where(x => currentState != STATE.DEAD)
            .Where(x => x <= 0)
                .Take(1)
                .Subscribe(x => Dead())
                    .AddTo(this);





        //アクションポイントに入ったら処理を行う
        if (useAction)
        {
            // An action point is taken only when the interval has elapsed, hate is not at its
            // limit, the state is WALK or WAYPOINT, the tag matches, the point has an unlocked
            // SimpleAIAction, this character is not ragdolled and the point's root is not tagged
            // Player.
            this.OnTriggerEnterAsObservable()
                .Where(x => useAction == true )
                    .Where(x => animator != null && animator.enabled == true)
                    .Where(x => intervalCount >= actionInterval)
                        .Where(x=>!isHateMax)
                        .Where(x=>currentState==STATE.WALK|| currentState==STATE.WAYPOINT)
                        .Where(x => x.tag == actionTagName)
                            .Select(x => x.gameObject.GetComponent<SimpleAIAction>())
                            .Where(x=>x!=null)
                                .Where(x=>!x.isLock)
                                    .Where(x=>!ragdolled)
                                        .Where(x=>x.transform.root.tag!="Player")
                                .Subscribe(x =>
                                {
                                    //スクリプトが取ってきた待機ポイントから、何をするのかとdataに記録しておく
                                    x.CreateData();


                                    //アクションデータの取得を試みる
                                    ActionData act = x.currentAction;
                                    //nullチェックをしつつ弾いていく処理。ここに新しいアクションを実行する処理
                                    if (act != null)
                                    {
                                        //対象の性別
                                        if (act.target == SimpleAIAction.ActionTarget.ALL || act.target == sex)
                                        { 
                                            //再生率を計算する
                                            int rand = UnityEngine.Random.Range(0, 100);
                                            // First action of a life, where only the play rate
                                            // decides. rand is 0 to 99, so a playRate of 30 passes
                                            // for rand 0 to 29, 100 always passes and 0 never
                                            // does.
                                            if (lastActionPoint == null)
                                            {
                                                //再生できるかどうか?
                                                if (rand < act.playRate)
                                                {
                                                    DoAction(x);
                                                }
                                            }
                                            else
                                            {
                                                // Later actions also need a different group. If the
                                                // last group was 2 with notOverRide false, another
                                                // group-2 point is skipped even when the roll
                                                // passes.
                                                if (act.actionGroupeID != lastActionPlayGroupe || lastActionOverride)
                                                {
                                                    //再生できるかどうか?
                                                    if (rand < x.currentAction.playRate)
                                                    {
                                                        DoAction(x);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }).AddTo(this);
        }

        // Every speech-bubble subscription below exists only when both TalkData and the bubble
        // manager exist at Start.
        TalkData td = GetComponentInChildren<TalkData>();
        var tm = SingletonMonoBehaviour<TextManager>.Instance;

        // Default bubble anchor; textParent replaces it when set.
        Transform fukidashiTarget = animator.GetBoneTransform(HumanBodyBones.Head);

        if (textParent != null)
        {
            fukidashiTarget = textParent;
        }


        if(SingletonMonoBehaviour<FukidasiTextManager>.Instance!=null&& td!=null)
        {
            // The watcher polls once per frame, so an ATK_ID written in the same call that set
            // ACTION, as in DoAction or DangerReceiver, is already readable here.
            this.ObserveEveryValueChanged(x => this.currentState)
                .Where(x => currentState != STATE.DEAD)
                .Subscribe(x =>
                {
                    if (x == STATE.FLEE)
                    {
                        if(td.simpleFleeText.Length > 0)
                        {
                            SingletonMonoBehaviour<FukidasiTextManager>.Instance.SetFukidashi(fukidashiTarget, td.simpleFleeText.Shuffle().First()
                                , SpeechbubbleManager.SpeechbubbleType.ANGRY);
                        }

                    }else if (x == STATE.ACTION)
                    {
                        int aid = animator.GetInteger("ATK_ID");
                        // Only lines whose actionID equals the current ATK_ID qualify; if none
                        // match, no bubble is shown.
                        if (td.actionText.Count > 0)
                        {
                            var textList = td.actionText.Where(xx => xx.actionID == aid);
                            if (textList.Any())
                            {
                                SingletonMonoBehaviour<FukidasiTextManager>.Instance.SetFukidashi(fukidashiTarget, textList.ToArray().Shuffle().First().textID
                                    , SpeechbubbleManager.SpeechbubbleType.NORMAL);
                            }
                        }

                    }
                })
                    .AddTo(this);

            // On the emission that kills the character, the death subscription registered earlier
            // has already run Dead and set DEAD, so this fires once on that same value.
            life.Where(x => currentState == STATE.DEAD)
                .Take(1)
                    .Subscribe(x => {
                        if (td.deadText.Length > 0)
                        {
                            SingletonMonoBehaviour<FukidasiTextManager>.Instance.SetFukidashi(fukidashiTarget, td.deadText.Shuffle().First(), SpeechbubbleManager.SpeechbubbleType.NORMAL);
                        }
                    }).AddTo(this);


            // Take(1) means the anger line shows only on the first change to true, even if
            // CallThePolice later clears the flag.
            this.ObserveEveryValueChanged(x => this.isHateMax)
                .Where(x => currentState != STATE.DEAD)
                .Where(x => x == true)
                .Take(1)
                .Subscribe(x =>
                {
                    if (td.callPolice.Length > 0)
                    {
                        SingletonMonoBehaviour<FukidasiTextManager>.Instance.SetFukidashi(fukidashiTarget, td.callPolice.Shuffle().First(), SpeechbubbleManager.SpeechbubbleType.ANGRY);
                    }
                })
                    .AddTo(this);


            // The player's health itself is watched, not the manager, which only arrives once.
            this.ObserveEveryValueChanged(x => SingletonMonoBehaviour<ObjectManager>.Instance == null ? 1f : SingletonMonoBehaviour<ObjectManager>.Instance.player.currentHealth)
                .Where(x => currentState != STATE.DEAD)
                .Where(x=>x<=0)
                .Take(1)
                .Subscribe(x =>
                {
                    // Fires once when the watched player health first reaches zero while this
                    // character is alive.
                    if (td.simpleKillText.Length > 0)
                    {
                        SingletonMonoBehaviour<FukidasiTextManager>.Instance.SetFukidashi(fukidashiTarget, td.simpleKillText.Shuffle().First(), SpeechbubbleManager.SpeechbubbleType.ANGRY);
                    }
                })
                    .AddTo(this);
        }





        //アニメーター用パラメーター更新
        var updateStream = Observable.EveryUpdate().Publish();
        // One shared EveryUpdate stream feeds all the per-frame subscriptions below.
        updateStream.Connect();
        updateStream.Where(x => currentState != STATE.DEAD)
            .Where(x => animator != null && agent != null)
                .Subscribe(x => {
                    // Feeds the agent's speed setting, not its current velocity.
                    animator.SetFloat("Speed", agent.speed);
                })
                    .AddTo(this);

        //投げられたら
        updateStream.Where(x => currentState != STATE.DEAD)
            .Where(x => isThrowAttackHit == true)
                .Subscribe(x => {
                    // The throw layer is sampled first so HitThrow reads this frame's state info.
                    LayerControl();
                    HitThrow();
                }).AddTo(this);

        //アクション中なら
        updateStream.Where(x => currentState != STATE.DEAD)
            .Where(x => isAction == true)
                .Subscribe(x =>
                {
                    if (agent != null)
                    {
                        // Re-disabled every frame during an action so nothing can turn the agent
                        // back on mid-animation; ActionUnlock enables it again.
                        agent.enabled = false;
                    }
                    LayerControlAction();
                }).AddTo(this);


        //逃げる時のランダムウォーク遷移
        updateStream.Where(x => currentState == STATE.FLEE)
            .Where(x=>!ragdolled)
            .Where(x=>fleeTarget!=null)
            .Select(x=> Vector3.Distance(transform.position,fleeTarget.position))
            .Where(x=> x>fleeEndDistance)
                .Subscribe(x => 
                {
                    // Leaving range ends the flee directly. This path does not go through
                    // SetWalkState, so walkType and queued events are not consulted.
                    fleeTarget = null;
                    currentState = STATE.WALK;
                }).AddTo(this);

        //アクションインターバル
        updateStream.Where(x => currentState != STATE.DEAD)
            .Where(x => intervalCount < actionInterval)
                .Subscribe(x =>
                {
                    // Stops at actionInterval, so the counter never exceeds it.
                    intervalCount++;
                }).AddTo(this);


        //hate監視
        currentHate = 0;
        // Fires when hate goes past hateLimit while alive, not ragdolled and not already at max.
        this.ObserveEveryValueChanged(x => currentHate)
            .Where(x => !ragdolled)
            .Where(x => currentState != STATE.DEAD)
            .Where(x => isHateMax == false)
            .Where(x => currentHate > hateLimit)
                .Subscribe(x =>
                {
                    isHateMax = true;
                    currentState = STATE.TARGET;
                    // Both fields are set so a later SetWalkState keeps TARGET.
                    walkType = WalkType.TARGET;
                })
                    .AddTo(this);


        //ラグドール
        this.ObserveEveryValueChanged(x => debugRagdoll)
            .Where(x => currentState != STATE.DEAD)
            .TakeUntilDestroy(this)
            .Where(x => x == true)
                .Subscribe(x =>
                {
                    // The flag is cleared first, so the request is handled once per toggle;
                    // RagdollInit itself returns early when already ragdolled.
                    debugRagdoll = false;
                    RagdollInit();
                }).AddTo(this);

    }

    /// <summary>
    /// Reserves a random item of the given type by marking it not free. When the manager or the
    /// item is missing, walkType and targetPointItem stay as they were.
    /// </summary>
    public void SetMovePoint( SchoolObjectManager.ObjectType targetType)
    {
        if (SingletonMonoBehaviour<SchoolObjectManager>.Instance != null)
        {
            SchoolObject item = SingletonMonoBehaviour<SchoolObjectManager>.Instance.GetRandomItem(targetType);
            if(item!=null)
            {
                item.isFree = false;
                walkType = WalkType.TARGET;
                targetPointItem = item;
            }
        }
    }


    void SetWalkState()
    {
        // At most one queued event is consumed per call, and it may switch walkType to TARGET
        // before the checks below.
        if(schoolEventQueueList.Count>0)
        {
            var eventType = schoolEventQueueList.Dequeue();
            SetMovePoint(eventType);
        }

        if (fleeTarget != null)
        {

            // A flee target takes priority over every walkType.
            currentState = STATE.FLEE;
        }
        else
        {
            if (walkType == WalkType.WALK)
            {

                currentState = STATE.WALK;
                // Only the WALK branch re-enables action points; the other branches leave
                // useAction as it was.
                useAction = true;
            }
            else if (walkType == WalkType.WAYPOINT)
            {
                currentState = STATE.WAYPOINT;
            }
            else if (walkType == WalkType.STOP)
            {
                currentState = STATE.IDLE;
            }
            else if (walkType == WalkType.TARGET)
            {
                // An item action already playing in TARGET_ACTION is not cut back to TARGET.
                if (currentState != STATE.TARGET_ACTION)
                {
                    currentState = STATE.TARGET;
                }
                
            }
        }

        // Checked last, so maximum hate overrides both fleeing and every walkType.
        if(isHateMax)
        {
            walkType = WalkType.TARGET;
            currentState = STATE.TARGET;
        }



    }




    //ダメージ処理
    public override void TakeDamage(Damage damage)
    {
        //攻撃名をロックしているときは、ロック解除専用の攻撃名を除いてすべて無視する
        if (!string.IsNullOrEmpty(attackNameLock))
        {
            // When a lock is set, all other attack names are dropped before any state changes.
            if (damage.attackName != attackNameLock)
            {
                return;
            }
        }



        // Hits are ignored while down, dead, at zero health or already ragdolled, so a flung body
        // takes no further damage.
        if (currentState == STATE.DOWN || currentState == STATE.DEAD ||  currentHealth <= 0f || ragdolled)
            return;

        // A hit stops any move tween to an action point or target item.
        transform.DOKill();

        if (this.isAction)
        {
            // Any hit during an action turns into a ragdoll hit.
            damage.activeRagdoll = true;
        }

        //HP表示用の関数
        if (healthSlider != null)
        {
            healthSlider.Damage(damage.value);
        }

        // Releases the action point lock, clears ATK_ID and re-enables the agent before the
        // reaction plays.
        ActionUnlock();
        
        // With setEnd true the condition in HitThrow always passes, so any throw ends here and
        // SetWalkState runs before DAMAGE is set below.
        HitThrow(true);
        // Faces from the hit point toward the body at the hit's height, so the particle direction
        // stays horizontal.
        var q = Quaternion.LookRotation(new Vector3(transform.position.x, damage.hitPosition.y, transform.position.z) - damage.hitPosition);
        SendMessage("TriggerHitParticle", new HittEffectInfo(new Vector3(transform.position.x, damage.hitPosition.y, transform.position.z), q, damage.attackName), SendMessageOptions.DontRequireReceiver);

        // Both SendMessage calls tolerate a missing receiver, so characters without hit particle
        // or voice components still take damage.
        SendMessage("DamageVoicePlay", damage.attackName, SendMessageOptions.DontRequireReceiver);


        if (damage.sender!=null)
        {
            damage.sender.SendMessage("PlayHitSound", SendMessageOptions.DontRequireReceiver);
        }
        // Set before health drops, so the health watcher sees DAMAGE rather than a walking state
        // when the hit is lethal.
        currentState = STATE.DAMAGE;

        //If the character isn't dead already we can apply damage 
        currentHealth -= damage.value;


        if (animator != null && animator.enabled)
        {
            

            //アニメーション再生
            animator.SetInteger("Recoil_ID", damage.recoil_id);
            
            // The normal reaction trigger is re-fired only when the base layer is not already in a
            // HitReaction-tagged state, so repeated hits don't restart it.
            if (!damage.activeRagdoll)
            {
                baseLayerInfo = animator.GetCurrentAnimatorStateInfo(baseLayer);
                if (!baseLayerInfo.IsTag("HitReaction"))
                {
                    animator.ResetTrigger("HitReaction");
                    animator.SetTrigger("HitReaction");
                }
            }
            else
            {
                // Ragdoll hits use variant 0 of the ragdoll reaction trigger.
                animator.SetInteger("HitReactionRagdollID", 0);
                animator.SetTrigger("HitReactionRagdoll");
            }
        }


        //攻撃が当たった方向によって、逃げる方向を変える
        if (damage.attackObject != null)
        {
            // The attacker becomes the flee target, and DangerSend later passes it on to nearby
            // characters.
            fleeTarget = damage.attackObject.transform;
        }

        DamgeSetRagDoll(damage);

        // Cleared after every hit; it comes back on only when SetWalkState reaches the WALK
        // branch.
        useAction = false;


        // Only surviving non-ragdoll hits pick a walk state at once; ragdolled characters wait for
        // RagdollGettingUpComplate.
        if (this.currentHealth > 0f && !damage.activeRagdoll)
        {
            SetWalkState();
        }

        lastDamage = damage;


        // A LoveAttack on a MEN character shows bubble text 85 on this head, then text 86 two
        // seconds later on the attacker's head when the attacker has an Animator.
        if (damage.attackName == "LoveAttack" && this.sex == SimpleAIAction.ActionTarget.MEN)
        {
            var head = animator.GetBoneTransform(HumanBodyBones.Head);
            SingletonMonoBehaviour<FukidasiTextManager>.Instance.SetFukidashi(head, 85
             , SpeechbubbleManager.SpeechbubbleType.ANGRY);

            Observable.Timer(TimeSpan.FromSeconds(2)).Take(1)
                .Subscribe(x => {
                    var anim = damage.attackObject.GetComponent<Animator>();
                    if(anim != null)
                    {
                        var hd = anim.GetBoneTransform(HumanBodyBones.Head);
                        SingletonMonoBehaviour<FukidasiTextManager>.Instance.SetFukidashi(hd, 86
                        , SpeechbubbleManager.SpeechbubbleType.ANGRY);

                    }
                }).AddTo(gameObject);
        }


        //周囲のAIにダメージを共有する。
        if (aal != null)
        {
            if (aal.gameObject != null)
            {
                    // DangerSend runs one frame after activation, and the list is switched off
                    // again in the same callback.
                    aal.gameObject.SetActive(true);
                Observable.Return(0)
                    .DelayFrame(1)
                        .Take(1)
                            .Subscribe(x => {
                                if (aal != null && fleeTarget != null)
                                {
                                    DangerSend();
                                }
                                
                                if (aal != null)
                                {
                                    aal.gameObject.SetActive(false);
                                }
                            }).AddTo(this);
            }
        }

        //怒らせたらhateの値が加算される
        if(!damage.activeRagdoll)
        {
            if(!isHateMax)
            {
                // Adds 6 to 20, and the hate watcher reacts on a later frame.
                currentHate += (UnityEngine.Random.Range(5, 20) +1);

                if (isHateMax)
                {
                    fleeTarget = null;
                }
            }
        }

        lastDamageLog = damage;
       

    }


    /// <summary>
    /// Handles mission counting for Fear hits and, for ragdoll hits, starts the ragdoll and
    /// launches the body. TakeDamage and the chair watcher both call it.
    /// </summary>
    public void DamgeSetRagDoll(Damage damage)
    {
        if (SingletonMonoBehaviour<MissionJudge>.Instance != null)
        {
            if (SingletonMonoBehaviour<MissionJudge>.Instance.useManualCouint)
            {
                //巻き込み判定を出す
                if (damage.attackName == "Fear")
                {
                    SingletonMonoBehaviour<MissionJudge>.Instance.AddManualCount();
                    // The int overload excludes the upper bound, so this shows text 88 or 89.
                    ShowFukidashi(UnityEngine.Random.RandomRange(88, 90));
                }


                
            }
        }

        ActionUnlock();

        // Fired on every call, ragdoll or not, after the action is unlocked.
        animator.SetTrigger("ResetState");

        if (damage.activeRagdoll)
        {
            //ラグドール、攻撃方向に押し出し、吹き飛び
            RagdollInit();

            if(this.katuraObject!=null)
            {
                if(this.katuraObject.GetComponent<SphereCollider>()!=null)
                {
                    katuraObject.GetComponent<SphereCollider>().enabled = true;
                }

                // FreezTransform is removed before unparenting so the object can fall free of the
                // character.
                Destroy(katuraObject.GetComponent<FreezTransform>());
                katuraObject.transform.parent = null;

                if(this.katuraObject.GetComponent<Rigidbody>() != null)
                {
                    this.katuraObject.GetComponent<Rigidbody>().isKinematic = false;
                    this.katuraObject.GetComponent<Rigidbody>().useGravity = true;

                    // Upward impulse of 5 along the object's own up axis.
                    this.katuraObject.GetComponent<Rigidbody>().AddForce(katuraObject.transform.up * 5f, ForceMode.Impulse);
                }

            }

            // Waits one frame so the PuppetMaster activated in RagdollInit is running before the
            // impulse.
            Observable.TimerFrame(1)
                .Take(1)
                    .Subscribe(x =>
                    {
                        if (animator != null && puppet != null && hipsRig!=null)
                        {
                            Rigidbody hips = hipsRig;

                            // Velocity is zeroed so the launch depends only on the impulses below.
                            hips.velocity = Vector3.zero;
                            if (damage.attackObject != null)
                            {
                                // ragdollForce x pushes along the attacker's right, y along this
                                // character's up and z along the attacker's forward. For example
                                // (0, 3, 10) sends the body 10 away from the attacker and 3
                                // upward.
                                hips.AddForce(damage.attackObject.transform.right * damage.ragdollForce.x, ForceMode.Impulse);

                                hips.AddForce(transform.up * damage.ragdollForce.y, ForceMode.Impulse);
                                hips.AddForce(damage.attackObject.transform.forward * damage.ragdollForce.z, ForceMode.Impulse);
                            }
                            else
                            {
                                // Without an attacker the force is applied in world axes.
                                hips.AddForce(damage.ragdollForce, ForceMode.Impulse);
                            }
                        }
                    })
                        .AddTo(this);
        }

    }


    /// <summary>
    /// Starts a thrown reaction: resets the animator, selects the throw clip by Throw_ID and sets
    /// DAMAGE. The per-frame throw stream then waits for the end.
    /// </summary>
    public void TriggerThrowTarget(Damage dmg)
    {
        Debug.Log("投げられる");
        if (animator != null && animator.enabled)
        {
            if (animator == null)
                return;

            animator.SetTrigger("ResetState");
            animator.SetInteger("Throw_ID", dmg.throw_id);
            animator.SetTrigger("HitThrow");


            // Enables the per-frame LayerControl and HitThrow calls in Start.
            isThrowAttackHit = true;
            currentState = STATE.DAMAGE;
        }
    }

    //吹っ飛ばされたら、そのAIを転がす処理を行う・

    public void HitThrow(bool setEnd = false)
    {

        // Reads throwInfo as last sampled by LayerControl.
        bool endTag = throwInfo.IsTag("ThrowEnd");
        // && binds tighter than ||, so this reads (hit && end tag && time >= 0.75) || setEnd. A
        // ThrowEnd-tagged state at normalizedTime 0.8 finishes the throw, and setEnd alone always
        // does.
        if (isThrowAttackHit && endTag && throwInfo.normalizedTime >= 0.75f|| setEnd)
        {
                isThrowAttackHit = false;
                RemoveIK();//ikをfalseに
                //リセット
                SetWalkState();
        }
    }



    /// <summary>
    /// Ends a ragdoll that is still flagged while the animator or agent has already been switched
    /// back on, unless the character is dead.
    /// </summary>
    public void CheckRagdollState()
    {

        if (!isDead && ragdolled)
        {
            if (animator.enabled || agent.enabled)
            {
                ResetRagdoll();
            }
        }
    }

    /// <summary>
    /// Turns the ragdoll off: the puppet goes disabled and alive with get-up off, the root snaps to
    /// syncTarget, and the collider, agent and animator come back on.
    /// </summary>
    public override void ResetRagdoll()
    {
        if (this.puppet != null)
        {
            this.puppet.mode = PuppetMaster.Mode.Disabled;
            this.puppet.state = PuppetMaster.State.Alive;

            bpuppet.canGetUp = false;
            puppet.enabled = false;

            Debug.Log("起き上がり完了" + puppet.mode);

        }


        // Snapping the root before re-enabling the agent puts the agent at the ragdoll's position.
        SyncTransform();

        if (useOldPosition)
        {
            oldPosition = transform.position;
        }




        _capsuleCollider.enabled = true;
        agent.enabled = true;
        ragdolled = false;

        animator.enabled = true;

        // Clears any IK left from an action the ragdoll interrupted.
        RemoveIK();


    }


    //起き上がる処理
    public override void RagdollGettingUp()
    {
        agent.enabled = true;
        if (_capsuleCollider != null)
        {
            _capsuleCollider.isTrigger = false;
        }


        ragdolled = false;


    }

    /// <summary>
    /// Full recovery followed by a fresh walk-state choice.
    /// </summary>
    public void RagdollGettingUpComplate()
    {
        ResetRagdoll();
        SetWalkState();
    }


    public void DeleteNav()
    {
        // Destroys the NavMeshAgent component; the field then compares equal to null in Unity.
        Destroy(agent);
    }

    void LayerControl()
    {
        // Feeds HitThrow, which reads throwInfo.
        throwInfo = animator.GetCurrentAnimatorStateInfo(throwBodyLayer);
    }

    void LayerControlAction()
    {
        // Keeps fullBodyInfo current during actions.
        fullBodyInfo = animator.GetCurrentAnimatorStateInfo(fullbodyLayer);
    }

    //Actionモードに入ったとき
    public void DoAction(SimpleAIAction action)
    {
        // Setting ACTION here lets the state watcher show action text for the ATK_ID written a few
        // lines below, within the same frame.
        currentState = STATE.ACTION;

        lastActionPoint = action;
        //ロックをかけて、再生されているときは、他の再生を無視する
        lastActionPoint.isLock = true;
        //直前に再生しているアクションIDを覚えておく
        lastActionPlayGroupe = action.currentAction.actionGroupeID;
        // Stored for the next trigger, where true allows repeating the same group.
        lastActionOverride = action.currentAction.notOverRide;

        animator.SetInteger("ATK_ID", action.currentAction.actionID);

        // From the next frame the agent is held disabled while the action animation plays.
        isAction = true;


        ActionData.ShowItem item = lastActionPoint.currentAction.showItemID;


        itemList.ShowItem(item);


        if (lastActionPoint.currentAction.actionTransform != null)
        {

            if (lastActionPoint.currentAction.useTween)
            {
                // Tweens to the action transform, then snaps both position and rotation when the
                // tween completes. TakeDamage's DOKill cancels it.
                gameObject.transform.DOMove(lastActionPoint.currentAction.actionTransform.position, lastActionPoint.currentAction.moveTweenTime)
                    .OnComplete(() =>
                    {
                        gameObject.transform.position = lastActionPoint.currentAction.actionTransform.position;
                        gameObject.transform.eulerAngles = lastActionPoint.currentAction.actionTransform.eulerAngles;
                    });
            }
            else
            {
                gameObject.transform.position = lastActionPoint.currentAction.actionTransform.position;
            }
            
            // Rotation is applied immediately in both cases, so with a tween the character already
            // faces the final direction while moving.
            gameObject.transform.eulerAngles = lastActionPoint.currentAction.actionTransform.eulerAngles;


            //FIKあるならする
            if (lastActionPoint.currentAction.useFik)
            {
                var ik = GetComponent<RootMotion.FinalIK.FullBodyBipedIK>();

                if (ik != null)
                {
                    // Each hand target is applied only when set, at full position weight; RemoveIK
                    // later clears both.
                    if (lastActionPoint.currentAction.fikPos.leftHandPostion != null)
                    {
                        ik.solver.leftHandEffector.target = lastActionPoint.currentAction.fikPos.leftHandPostion;
                        ik.solver.leftHandEffector.positionWeight = 1f;
                    }

                    if (lastActionPoint.currentAction.fikPos.rightHandPostion != null)
                    {
                        ik.solver.rightHandEffector.target = lastActionPoint.currentAction.fikPos.rightHandPostion;
                        ik.solver.rightHandEffector.positionWeight = 1f;
                    }
                }
            }

            if (lastActionPoint.currentAction.createPrefab != null)
            {
                // Spawned once per action start, and not tracked afterwards. Without
                // createPrefabPos it keeps the prefab's own pose.
                var createdObject = GameObject.Instantiate(lastActionPoint.currentAction.createPrefab);

                if (lastActionPoint.currentAction.createPrefabPos != null)
                {
                    createdObject.transform.position = lastActionPoint.currentAction.createPrefabPos.position;
                    createdObject.transform.rotation = lastActionPoint.currentAction.createPrefabPos.rotation;
                }
            }

        }

        // LookAt on the point turns the character toward it after the pose above has been applied.
        if (lastActionPoint.currentAction.lookMe)
        {
            transform.LookAt(lastActionPoint.transform);
        }

    }


    /// <summary>
    /// Call order: unlock and reset the item, clear IK, choose the next state from the now-WALK
    /// walkType, then hide the item.
    /// </summary>
    public void ActionEnd()
    {
        //数値を戻す
        ActionUnlock();

        ResetTargetItem();

        RemoveIK();


        SetWalkState();


        itemList.HideItem();
    }


    /// <summary>
    /// Clears ATK_ID and isAction, releases the last point's lock, re-enables the agent and
    /// restarts the action interval from 0.
    /// </summary>
    public void ActionUnlock()
    {

        animator.SetInteger("ATK_ID", 0);


        isAction = false;

        if (lastActionPoint != null)
        {
            lastActionPoint.isLock = false;
        }
        agent.enabled = true;
        intervalCount = 0;
    }


    public void ResetTargetItem()
    {
        //見つけたターゲットリセット
        targetPointItem = null;
        // Returning to WALK lets the next SetWalkState pick normal wandering.
        walkType = WalkType.WALK;
        
    }


    /// <summary>
    /// Forces health to 0 and the state to DEAD, removes listed objects, spawns drop and soul
    /// effects, starts the ragdoll and updates kill counts.
    /// </summary>
    public void Dead()
    {
        currentHealth = 0f;
        currentState = STATE.DEAD;
        RemoveIK();

        //死んだときに消したいオブジェクト
        if (deadDeleteObjects != null && deadDeleteObjects.Length > 0)
        {
            for (int i = 0; i < deadDeleteObjects.Length; i++)
            {
                Destroy(deadDeleteObjects[i]);
            }
        }

        if(deadPopPrefab != null)
        {

            //死亡した時に出る。現在ライバルだけ。
            var deadPop = GameObject.Instantiate(deadPopPrefab);

            // Parented to the spine so the dropped object follows the falling body.
            deadPop.transform.parent = animator.GetBoneTransform(HumanBodyBones.Spine);
            deadPop.transform.localPosition = Vector3.zero;

            var act = deadPop.GetComponentInChildren<SimpleAIAction>();
            // The prefab needs a SimpleAIAction in its children with at least one data entry. That
            // entry is set to tween to the spine over 1 second.
            act.data[0].useTween = true;
            act.data[0].actionTransform = animator.GetBoneTransform(HumanBodyBones.Spine);
            act.data[0].moveTweenTime = 1f;
        }


        if (soulEffectPrefab != null)
        {
            for(int i = 0; i < createSouleffect;i++)
            {
                GameObject soul = GameObject.Instantiate(soulEffectPrefab);
                SoulEffect se = soul.GetComponent<SoulEffect>();
                // Requires an ObjectManager instance. Each soul gets a random pitch and yaw
                // between -90 and 90 degrees.
                se.target = SingletonMonoBehaviour<ObjectManager>.Instance.headTransform;
                soul.transform.position = this.transform.position;
                soul.transform.eulerAngles = new Vector3(UnityEngine.Random.Range(-90, 90), UnityEngine.Random.Range(-90, 90), 0);

            }
        }



        // Returns early when a ragdoll hit has already set ragdolled.
        RagdollInit();

        // Every kill counts in the save's total (the status screen's TOTALKILL).
        SingletonMonoBehaviour<TSaveDataManager>.Instance.data.totalKill++;

        if (SingletonMonoBehaviour<MissionJudge>.Instance != null)
        {
            if (SingletonMonoBehaviour<MissionJudge>.Instance.useManualCouint)
            {
                //巻き込み判定を出す
                SingletonMonoBehaviour<MissionJudge>.Instance.AddManualCount();
            }
        }

    }


    /// <summary>
    /// Sends the current fleeTarget to every listed character through DangerReceiver, so it should
    /// be set before calling.
    /// </summary>
    public void DangerSend()
    {
        for (int i = 0; i < aal.aiList.Count; i++)
        {
            aal.aiList[i].SendMessage("DangerReceiver", fleeTarget, SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// A character free to act plays a reaction with a random ATK_ID from 100 to 103 and faces the
    /// danger; otherwise it flees from it.
    /// </summary>
    public void DangerReceiver(Transform dangerTarget)
    {
        if (HasAction())
        {
            fleeTarget = dangerTarget;
            // The flee target is stored here too, so after ActionEnd the walk-state choice turns
            // into FLEE.
            currentState = STATE.ACTION;
            //アクションが始まっていないなら
            int act = UnityEngine.Random.Range(100, 104);
            animator.SetInteger("ATK_ID", act);
            isAction = true;

            transform.LookAt(dangerTarget);
        }
        else
        {
            SetFleeTarget(dangerTarget);
        }
    }

    /// <summary>
    /// Fleeing resets walkType to WALK and fires EventActionEnd before the walk state is chosen.
    /// </summary>
    public void SetFleeTarget(Transform dangerTarget)
    {
        fleeTarget = dangerTarget;
        walkType = WalkType.WALK;
        EndEventAction();
        SetWalkState();
    }




    /// <summary>
    /// Zeroes every effector weight, restores the spine and body pull values and clears the
    /// effector targets, which undoes the hand targets DoAction sets.
    /// </summary>
    public void RemoveIK()
    {
        if (!useFinalIk)
            return;

        var ik = GetComponent<RootMotion.FinalIK.FullBodyBipedIK>();

        if (ik != null)
        {
            ik.solver.leftHandEffector.positionWeight = 0f;
            ik.solver.rightHandEffector.positionWeight = 0f;
            ik.solver.leftHandEffector.rotationWeight = 0f;
            ik.solver.rightHandEffector.rotationWeight = 0f;


            ik.solver.leftFootEffector.positionWeight = 0f;
            ik.solver.rightFootEffector.positionWeight = 0f;
            ik.solver.leftFootEffector.rotationWeight = 0f;
            ik.solver.rightFootEffector.rotationWeight = 0f;

            ik.solver.bodyEffector.positionWeight = 0f;
            ik.solver.bodyEffector.rotationWeight = 0f;

            ik.solver.spineStiffness = 0.5f;
            ik.solver.pullBodyVertical = 0.5f;
            ik.solver.pullBodyHorizontal = 0f;



            ik.solver.bodyEffector.target = null;
            ik.solver.leftHandEffector.target = null;
            ik.solver.rightHandEffector.target = null;

            ik.solver.leftFootEffector.target = null;
            ik.solver.rightFootEffector.target = null;
        }


    }


    /// <summary>
    /// Removes the get-up path only for the dead. Delete runs first, then DestroyComponents strips
    /// the body.
    /// </summary>
    public void KnockDownComplate()
    {
        Debug.Log("倒れた");
        animator.ResetTrigger("HitReactionRagdoll");

        if (currentState == STATE.DEAD)
        {
            Delete();
            DestroyComponents();
        }

    }

    /// <summary>
    /// Unlike the trigger stream, this also allows TARGET and requires the agent to be enabled.
    /// </summary>
    public bool HasAction()
    {
        bool hasAc = false;

        //StateがWalkであり、Animatorが有効であり、ragdolledが無効で、navが有効な状態で、isActionがfalse、intervalCountがmax
        if (this.currentState == STATE.WALK || this.currentState == STATE.WAYPOINT || this.currentState == STATE.TARGET)
        {
            if (intervalCount >= actionInterval && !ragdolled && animator.enabled && agent.enabled && !isAction && this.useAction)
            {
                hasAc = true;

            }
        }
        return hasAc;
    }

    /// <summary>
    /// Requires lastDamage to be set, since its sender is read without a null check.
    /// </summary>
    public void CallThePolice()
    {
        if (SingletonMonoBehaviour<GameScene>.Instance != null)
        {
            SingletonMonoBehaviour<GameScene>.Instance.CallThePolice(lastDamage.sender);
        }
        //怒るの止める
        hateLimit = int.MaxValue;
        currentHate = int.MinValue;
        isHateMax = false;
        currentState = STATE.WALK;
    }


    /// <summary>
    /// False when no item is reserved; otherwise the manager decides whether it has moved.
    /// </summary>
    public bool IsMovedTargetItem()
    {
        bool isMove = false;

        if (targetPointItem != null)
        {
            isMove = SingletonMonoBehaviour<SchoolObjectManager>.Instance.IsMovedObject(targetPointItem);


        }


        return isMove;
    }


    /// <summary>
    /// Starts the reserved item's action. Without an item or action data it falls back to
    /// SetWalkState.
    /// </summary>
    public void DoTargetItemAction()
    {
        if(targetPointItem!=null && targetPointItem.actionData!=null)
        {
            animator.SetInteger("ATK_ID", targetPointItem.actionData.actionID);
            // Without a tween, isAction is set but the state stays as it was, since TARGET_ACTION
            // is only set in the tween callback.
            if (targetPointItem.actionData.useTween)
            {

                var ad = targetPointItem.actionData;

                //どこかに移動してから始める
                transform.DOMove(ad.actionTransform.position, ad.moveTweenTime).SetLoops(0)
                    .OnComplete(() =>
                    {
                        // TARGET_ACTION is reached only after arriving, which stops SetWalkState
                        // from switching back to TARGET.
                        currentState = STATE.TARGET_ACTION;

                        transform.position = ad.actionTransform.position;
                        transform.eulerAngles = ad.actionTransform.eulerAngles;

                        //椅子なら監視を始める
                        if (targetPointItem.itemType == SchoolObjectManager.ObjectType.CHAIR)
                        {
                            // Chair watching starts only after arrival, because the watcher ends
                            // as soon as the state is not TARGET_ACTION.
                            SetChairMonitoring();
                        }
                        Debug.Log("ターゲットアクションおわりんご");
                    });
            }

            isAction = true;
        }
        else
        {
            SetWalkState();
        }
        

    }

    /// <summary>
    /// Plays an animation directly and marks it as an item action, skipping walk-state checks.
    /// </summary>
    public void DoAnimation(int actionID)
    {
        animator.SetInteger("ATK_ID", actionID);
        isAction = true;
        currentState = STATE.TARGET_ACTION;
    }

    //椅子の監視
    public void SetChairMonitoring()
    {
        //監視するアイテムがないなら処理を抜ける
        if (targetPointItem == null || targetPointItem.itemType != SchoolObjectManager.ObjectType.CHAIR)
            return;


        //親の監視
        targetPointItem.onParentChangeStream
            .TakeUntil(this.UpdateAsObservable().Where(xx=>currentState!=STATE.TARGET_ACTION))
                .TakeUntil(this.ObserveEveryValueChanged(xxx=>targetPointItem).Where(xxx=>xxx==null))
                    .Take(1)
                        .Subscribe(x=>
                        {
                if (x != null)
                {
                    // When the new parent's root is tagged Player, the character drops the target
                    // and takes a Damage built here.
                    if (x.transform.root.tag == "Player")
                    {
                        //遷移
                        walkType = WalkType.WALK;

                        currentState = STATE.DAMAGE;

                        targetPointItem = null;

                        Damage bomb = new Damage(0, false, true);

                        // The Damage goes straight to DamgeSetRagDoll, skipping TakeDamage's
                        // health, hate and flee handling.
                        DamgeSetRagDoll(bomb);
                    }
                }
                        }).AddTo(gameObject);

    }

    public void PickUpTargetItem()
    {
        if (targetPointItem != null)
        {

            // The item is snapped to zero local pose under the right-hand bone.
            var rightHand = animator.GetBoneTransform(HumanBodyBones.RightHand);


            targetPointItem.item.transform.parent = rightHand;
            targetPointItem.item.transform.localPosition = Vector3.zero;
            targetPointItem.item.transform.localEulerAngles = Vector3.zero;
            // The NoWeapon tag while held and the Weapon tag after dropping switch how the item is
            // treated by tag.
            targetPointItem.item.tag = "NoWeapon";
        }


    }

    public void DropTargetItem()
    {
        if (targetPointItem != null)
        {
            targetPointItem.item.transform.parent = null;
            // The item returns to the pose of tmpItem rather than where the hand released it.
            targetPointItem.item.transform.position = targetPointItem.tmpItem.transform.position;
            targetPointItem.item.transform.eulerAngles = targetPointItem.tmpItem.transform.eulerAngles;
            targetPointItem.item.tag = "Weapon";
            vCollectableMelee collectable = targetPointItem.GetComponent<vCollectableMelee>();
            if (collectable != null)
            {
                collectable.enabled = true;
            }
        }
    }


    /// <summary>
    /// Removes physics and scripts after death, keeping any object whose tag is in ignoreTags.
    /// </summary>
    void DestroyComponents()
    {
        if (removePhysicsAfterDie)
        {
            //ジョイント削除
            CharacterJoint[] joints = gameObject.GetComponentsInChildren<CharacterJoint>();
            if (joints != null)
            {
                foreach (var j in joints)
                {
                    if (!ignoreTags.Contains(j.gameObject.tag))
                    {
                        // Each joint is removed unless its object's tag is ignored.
                        DestroyObject(j);
                    }
                }
            }

            //リジッドボディとコライダー削除
            Rigidbody[] rigids = gameObject.GetComponentsInChildren<Rigidbody>();
            if (rigids != null)
            {
                foreach (var j in rigids)
                {
                    if (!ignoreTags.Contains(j.gameObject.tag))
                    {
                        DestroyObject(j);
                    }
                }
            }
            Collider[] collds = gameObject.GetComponentsInChildren<Collider>();
            if (collds != null)
            {
                foreach (var j in collds)
                {
                    if (!ignoreTags.Contains(j.gameObject.tag))
                    {
                        DestroyObject(j);
                    }
                }
            }
        }
        else
        {
            // Without full removal, only the root Collider and Rigidbody go.
            Collider col = (gameObject.GetComponent<Collider>());
            Rigidbody rig = (gameObject.GetComponent<Rigidbody>());
            Destroy(rig);
            Destroy(col);
        }

        //スクリプト削除
        MonoBehaviour[] mbs = gameObject.GetComponentsInChildren<MonoBehaviour>();
        if (mbs != null)
        {
            foreach (var j in mbs)
            {
                if (!ignoreTags.Contains(j.gameObject.tag))
                {
                    DestroyObject(j);
                }
            }
        }


    }

    /// <summary>
    /// Switches to the ragdoll: turns off the capsule, activates the puppet as dead, and turns off
    /// the get-up and the agent.
    /// </summary>
    public void RagdollInit()
    {
        //すでにラグドールなら処理を抜ける
        if (ragdolled)
        {
            return;
        }

        // Requires a CapsuleCollider on this object, since it is fetched and disabled without a
        // check.
        gameObject.GetComponent<CapsuleCollider>().enabled = false;

        if (puppet != null)
        {
            puppet.enabled = true;

            puppet.mode = PuppetMaster.Mode.Active;
            // The puppet starts as dead, so the body goes limp; one frame later a character with
            // health left is set back to alive.
            puppet.state = PuppetMaster.State.Dead;

            Observable.Return(0).DelayFrame(1).Take(1).Subscribe(x =>
            {
                //フレーム後の生死判断
                if (currentHealth > 0)
                {
                    puppet.state = PuppetMaster.State.Alive;
                }

            }).AddTo(gameObject);

        }

        if (bpuppet != null)
        {
            // Get-up is turned off here and turned off again in ResetRagdoll.
            bpuppet.canGetUp = false;
        }



        // Set last; the early return above relies on it to ignore repeated calls.
        ragdolled = true;
        agent.enabled = false;

    }

    public void Delete()
    {
        // Removes navigation, the behavior tree and the animator. After this, methods that use
        // animator or agent without checks cannot run.
        DeleteNav();
        Destroy(ai);
        Destroy(animator);
    }


    //現在の処理
    public void SyncTransform()
    {
        // Without a syncTarget the root stays where it is.
        if (syncTarget != null)
        {


            transform.position = syncTarget.position;
            transform.rotation = syncTarget.rotation;
            // Zeroing the local pose keeps the target aligned with the root after the snap.
            syncTarget.localPosition = Vector3.zero;
            syncTarget.localRotation = Quaternion.identity;

        }
    }


    public void Tumble(vMeleeWeapon vmw)
    {
        // Routes weapon contact through TakeDamage, so all of its ignore rules apply.
        TakeDamage(vmw.damage);
        //このタイミングでダメージ吐き出し
    }

    public void ShowFukidashi(int value)
    {
        var head = animator.GetBoneTransform(HumanBodyBones.Head);
        // Uses the head bone, not textParent, as the anchor.
        SingletonMonoBehaviour<FukidasiTextManager>.Instance.SetFukidashi(head, value, SpeechbubbleManager.SpeechbubbleType.ANGRY);
    }


    public void AddSchoolQueue(SchoolObjectManager.ObjectType eventType)
    {
        // Any pending event is replaced, not added to.
        schoolEventQueueList.Clear();
        schoolEventQueueList.Enqueue(eventType);
        // Applied at once only while walking; otherwise the next SetWalkState call picks it up.
        if (currentState == STATE.WALK)
        {
            SetWalkState();
        }
        
    }
    
    public void EndEventAction()
    {
        // Resetting before setting leaves exactly one pending EventActionEnd trigger.
        animator.ResetTrigger("EventActionEnd");
        animator.SetTrigger("EventActionEnd");
    }
}

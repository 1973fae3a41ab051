/*
 * Spawns an invading AI enemy from a server user record and equips it. CreateInit runs CreateUnit,
 * SetParams, SetWeapon and SetScene one frame apart, and Create runs the same four steps in a
 * single frame. CreateUnit must run first because it fills tmpUnit, vm and ai, which the later
 * steps read. SetParams and SetWeapon use level tables to set health, stamina and weapon damage.
 * SetScene points the AI at the player, publishes createComplate, and emits on deadStream once
 * health reaches zero.
 */
using UnityEngine;
using NCMB;
using System.Linq;
using Invector;
using UniRx;
using System;
using Google2u;

public class CreateEnemy : MonoBehaviour {

    public GameObject enemy;
    public v_AIController ai;

    // melee manager;
    public vMeleeManager vm;

    //NCMBデータ取得
    public NCMBData data;

    //生成した
    public GameObject tmpUnit;
    public GameObject tmpWeapon;
    public Material weaponMaterial;

    //生成位置
    public Transform initPostion;
    public GameObject showEffect;

    public NCMBUtil util;

    //生成完了通知
    public UniRx.Subject<v_AIController> createComplate = new UniRx.Subject<v_AIController>();

    //死んだときに流す
    public UniRx.Subject<bool> deadStream = new UniRx.Subject<bool>();


	// Use this for initialization
	void Start () {
        
    }

    //ここで引数を取ってるのは、待ち時間いれて生成したい時
    public void CreateInit(NCMBObject d)
    {
        // Kept in a field because SetParams, SetWeapon and the invasion text read it in later
        // frames.
        data = util.NCMBObjectToData(d);

        // Each Do runs one step and DelayFrame(1) moves the next step to a later frame, so the
        // spawned unit exists for a frame before it is configured. The chain is bound to this
        // GameObject and stops if that object is destroyed.
        Observable.Return(0)
         .Do(x =>
         {
             CreateUnit();
         }).DelayFrame(1)
         .Do(x =>
         {
             SetParams();
         }).DelayFrame(1)
         .Do(x =>
         {
             SetWeapon();
         }).DelayFrame(1)
         .Subscribe(x =>
         {
             SetScene(tmpUnit);

             // The invasion banner is shown only when both the ObjectManager and the player's HUD
             // exist.
             if(SingletonMonoBehaviour<ObjectManager>.Instance!=null && SingletonMonoBehaviour<ObjectManager>.Instance.player.hud !=null)
             {
                 string s = SingletonMonoBehaviour<TextManager>.Instance.GetInvadedText(this.data.schoolName, this.data.name);
                 SingletonMonoBehaviour<ObjectManager>.Instance.player.hud.FadeText(s, 4.0f, 1.0f);
             }

             // Chase tracking between the player and the AI is set up only when both scene
             // singletons are present.
             if(SingletonMonoBehaviour<GameScene>.Instance != null &&  SingletonMonoBehaviour<ObjectManager>.Instance!=null)
             {
                 SingletonMonoBehaviour<GameScene>.Instance.ChaseSetting(SingletonMonoBehaviour<ObjectManager>.Instance.player.transform, ai.gameObject);
             }


         }).AddTo(this.gameObject);
    }

    /// <summary>
    /// Same sequence as CreateInit with no frame gaps; it reads the existing data field instead of
    /// converting a record.
    /// </summary>
    public void Create()
    {
        CreateUnit();
        SetParams();
        SetWeapon();
        SetScene(tmpUnit);
    }

    public void CreateUnit()
    {
        this.tmpUnit = GameObject.Instantiate(enemy, initPostion.position, initPostion.rotation);
        this.vm = tmpUnit.GetComponentInChildren<vMeleeManager>();
        this.ai = tmpUnit.GetComponentInChildren<v_AIController>();
        // Marks the AI as an invader.
        ai.isInvader = true;

        // The appear effect spawns at the same pose and no reference to it is kept.
        GameObject effect = GameObject.Instantiate(showEffect, initPostion.position, initPostion.rotation);

    }

    public void SetParams()
    {
        //life 設定
        LifeRow lifeRow = Google2u.Life.Instance.Rows.Where(x => x._Level == data.lifeLv).FirstOrDefault();

        if (lifeRow != null)
        {
            ai.maxHealth = lifeRow._Value;
        }
        else {
            //とりあえず100
            ai.maxHealth = 100;
        }

        //stamina 設定
        StaminaRow staminaRow = Google2u.Stamina.Instance.Rows.Where(x => x._Level == data.staminaLv).FirstOrDefault();

        if (staminaRow != null)
        {
            ai.maxStamina = staminaRow._Value;
        }
        else {
            //とりあえず100
            ai.maxStamina = 100;
        }

        ai.currentState = v_AIMotor.AIStates.Chase;

        //messageの取得
        var con = ai.gameObject.GetComponentInChildren<TalkData>();
        // The record's trap message becomes the TalkData text.
        con.canSeeInvader = data.message;


    }

    public void SetWeapon()
    {
        // weaponID is used directly as an index into weaponList.
        GameObject weapon = GameObject.Instantiate(SingletonMonoBehaviour<WeaponListManager>.Instance.weaponList[data.weaponID]);

        vCollectableMeleeAutoNameSetting col = weapon.GetComponent<vCollectableMeleeAutoNameSetting>();
        col.isKeyItem = true;
        Debug.Log("侵入者の武器="+col.weaponID);

        //マテリアルをおとりに
        SetMaterial(weapon, weaponMaterial, true);

        vMeleeWeapon ms = weapon.GetComponentInChildren<vMeleeWeapon>();

        //攻撃力の調整
        int lv = data.attackLv;

        AttackLevelRow attackRow = Google2u.AttackLevel.Instance.Rows.Find(x=>x._AtkLevel == lv);

        // A new Damage is built from the weapon's current one, edited, and assigned back at the
        // end.
        Damage d = new Damage(ms.damage);

        if (attackRow != null)
        {
            // Damage is base plus base times (level times row value); for example, base 10 at
            // level 2 with a row value of 1 gives 10 + 10×2 = 30. The int cast drops any fraction,
            // and when no row matches, the base damage is kept.
            float damage = (d.value) + (d.value * (lv * attackRow._Value));
            d.value = (int)damage;
            Debug.Log("侵入者のダメージ変更後:"+d.value);
        }

        ms.damage = d;

        vCollectableMelee m = weapon.GetComponentInChildren(typeof(vCollectableMelee)) as vCollectableMelee;
  
        // vm is the melee manager found in CreateUnit, so the weapon goes into the spawned unit's
        // right hand.
        vm.SetRightMeleeWeapon(m.gameObject.transform);

        vm.SetRightWeaponHandler(m);

        ai.invaderWeapon = m;

    }

    public void SetScene(GameObject target)
    {
        //おいかけ設定
        ai.SetManualTarget(SingletonMonoBehaviour<ObjectManager>.Instance.player.GetTransform);

        //生成できましたよイベント
        createComplate.OnNext(ai);

        //死んだときに通知出す設定
        this.ObserveEveryValueChanged(x=>ai.currentHealth)
            .Where(x=>x <= 0)
            .First().Subscribe(x=>
            {
                
                deadStream.OnNext(true);
                
            }).AddTo(this.gameObject);

    }

    public void SetMaterial(GameObject gameObject , Material setMaterial , bool needSetChildrens = true)
    {
        // A null object ends this branch of the recursion.
        if (gameObject == null) return;

        if(gameObject.GetComponent<Renderer>())
        {
            gameObject.GetComponent<Renderer>().material = setMaterial;
        }
       
        if (!needSetChildrens) return;

        // Walks the hierarchy depth-first, repeating the renderer check on each child.
        foreach (Transform t in gameObject.transform)
        {
            SetMaterial(t.gameObject, setMaterial, needSetChildrens);

           
        }
          
    } 

}

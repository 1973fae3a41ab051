/*
 * Sends the keeper diving on the first entry of the object named targetName while the keeper can
 * move and is alive. triggerType picks the direction: LEFT and RIGHT jump moveValue along x and
 * FRONT along z. Each is a single DOTween jump relative to the current position, started after
 * delayTime, together with the matching animator trigger.
 */
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using DG.Tweening;

public class KeeperTrigger : MonoBehaviour {

    public Animator keeperAnim;
    public Transform keeper;

    public KeeperAI ai;

    public enum Type
    {
        LEFT,
        RIGHT,
        FRONT
    }

    public Type triggerType;

    public string targetName = "SBall";

    void Start()
    {
        this.OnTriggerEnterAsObservable()
            .Where(x => ai.hasMove)
            .Where(x => !ai.isDead)
            .Where(x => x.name == targetName)
            .Take(1)
            .Subscribe(x =>
            {
                int num = Random.Range(0, 3);
                if (triggerType == Type.LEFT)
                {
                    keeperAnim.SetTrigger("LeftDive");
                    // SetRelative makes the vector an offset; e.g. moveValue 2 moves the keeper 2
                    // units toward -x from wherever it stands.
                    keeper.DOJump(new Vector3(-ai.moveValue, 0, 0), ai.jumpPower, 1, ai.duration).SetRelative().SetDelay(ai.delayTime);
                }
                else if (triggerType == Type.RIGHT)
                {
                    keeperAnim.SetTrigger("RightDive");
                    keeper.DOJump(new Vector3(ai.moveValue, 0, 0), ai.jumpPower, 1, ai.duration).SetRelative().SetDelay(ai.delayTime);
                }
                else
                {
                    keeperAnim.SetTrigger("FwdDive");
                    keeper.DOJump(new Vector3(0, 0, ai.moveValue), ai.jumpPower, 1, ai.duration).SetRelative().SetDelay(ai.delayTime);
                }
                ai.hasMove = true;
                return;
            }).AddTo(gameObject);
    }
}

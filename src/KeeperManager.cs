/*
 * The first entry of the object named ai.trigger.targetName sets hasMove false, which stops later
 * catches and dives.
 */
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class KeeperManager : MonoBehaviour {
    public KeeperAI ai;
    void Start()
    {
        this.OnTriggerEnterAsObservable()
            .Where(x => x.gameObject.name == ai.trigger.targetName)
            .Take(1)
            .Subscribe(x =>
            {
                ai.hasMove = false;
            }).AddTo(gameObject);
    }
}

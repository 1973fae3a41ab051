/*
 * Succeeds only while the shared AI's currentState is DAMAGE, otherwise fails.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

public class TakeDamage : Conditional
{
    public SharedSimpleAI ai;

    public override TaskStatus OnUpdate()
    {
        if (ai.Value.currentState == SimpleAI.STATE.DAMAGE)
        {
            return TaskStatus.Success;
        }
        return TaskStatus.Failure;
    }
}

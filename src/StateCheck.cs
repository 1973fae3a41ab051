/*
 * Succeeds only when the shared AI's currentState equals the configured state, otherwise fails,
 * and changes nothing.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

public class StateCheck : Conditional
{
    public SharedSimpleAI ai;
    public SimpleAI.STATE checkState;

    public override TaskStatus OnUpdate()
    {
        if (ai.Value.currentState == checkState)
        {
            return TaskStatus.Success;
        }
        return TaskStatus.Failure;
    }
}

/*
 * Writes a fixed state into the shared AI's currentState and succeeds, or fails when the shared
 * variable itself is null.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

public class StateChange : Conditional
{

    public SharedSimpleAI ai;
    public SimpleAI.STATE changeState;

    public override TaskStatus OnUpdate()
    {
        if (ai != null) {
            ai.Value.currentState = changeState;
            return TaskStatus.Success;
        }
        return TaskStatus.Failure;
    }
}

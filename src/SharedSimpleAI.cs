using BehaviorDesigner.Runtime;

/// <summary>
/// Behavior Designer variable holding the tree's SimpleAI, for the StateCheck/StateChange/TakeDamage
/// tasks (global, so files importing only BehaviorDesigner.Runtime.Tasks reach it).
/// </summary>
[System.Serializable]
public class SharedSimpleAI : SharedVariable<SimpleAI>
{
}

/*
 * Drives a NavMesh agent toward a single target object and succeeds once the agent is within a set
 * distance of it, then copies the target's local rotation. OnStart resets the arrival timestamp
 * and sets the first destination. OnUpdate keeps running while the path is invalid and fails if
 * the target is gone. After arrival and the pause, it re-issues the target's current position as
 * the destination, then checks the straight-line distance.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks.Movement;

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    [TaskDescription("Patrol around the specified waypoints using the Unity NavMesh.")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}PatrolIcon.png")]
    [TaskCategory("Movement")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/Movement/documentation.php?id=7")]
    public class TargetMovelSimpleAI : NavMeshMovement
    {
        [Tooltip("対象オブジェクトターゲット")]
        public SharedGameObject wayPoint;
        [Tooltip("ゴールとみなす距離")]
        public SharedFloat goalDistance;

        [Tooltip("Amount of time to pause when one of the waypoints is reached")]
        public SharedFloat waypointPauseDuration = 0;

        private float waypointReachedTime;

        public override void OnStart()
        {
            base.OnStart();

            // -1 means "not yet arrived"; OnUpdate stores Time.time here on first arrival and puts
            // it back to -1 after re-targeting.
            waypointReachedTime = -1;

            if (wayPoint.Value != null) SetDestination(wayPoint.Value.transform.position);
        }

        public override TaskStatus OnUpdate()
        {
            // An invalid path keeps the task running instead of failing, so it waits until the
            // agent has a usable path.
            if (navMeshAgent.pathStatus == NavMeshPathStatus.PathInvalid)
            {
                return TaskStatus.Running;
            }
            if (wayPoint.Value == null)
            {
                return TaskStatus.Failure;
            }
            if (HasArrived())
            {
                if (waypointReachedTime == -1)
                {
                    waypointReachedTime = Time.time;
                }
                // Wait the required duration before going to the next waypoint.

                if (waypointReachedTime + waypointPauseDuration.Value <= Time.time)
                {
                    // With arrival at 10.0 s and a 2 s pause, this runs from 12.0 s on, refreshing
                    // the destination to wherever the target now is.
                    SetDestination(wayPoint.Value.transform.position);

                    waypointReachedTime = -1;
                }
            }

            // This is a straight-line distance, not path length: with goalDistance 1, a target 0.8
            // units away ends the task even if HasArrived is false.
            if (UnityEngine.Vector3.Magnitude(transform.position - wayPoint.Value.transform.position) < goalDistance.Value)
            {
                gameObject.transform.localEulerAngles = wayPoint.Value.transform.localEulerAngles;
                return TaskStatus.Success;
            }

            return TaskStatus.Running;
        }


        public override void OnReset()
        {
            base.OnReset();

            wayPoint.Value = null;
            waypointPauseDuration = 0;
        }

    }
}

/*
 * Shared base for the IK clips. It binds each clip to a solver manager actor and keeps length,
 * blend in and blend out in hidden serialized fields, defaulting to 1 and 0.25 each.
 */
using UnityEngine;
using RootMotion.FinalIK;

namespace Slate.ActionClips.FinalIK
{
    [Category("Final IK")]
    [Description("Final IK clips should best be used above an Animation/Animator/Mecanim Track")]
    abstract public class AnimateIKBase<T> : ActorActionClip<T> where T : RootMotion.SolverManager
    {

        [SerializeField, HideInInspector]
        float _length = 1f;

        [SerializeField, HideInInspector]
        float _blendIn = .25f;

        [SerializeField, HideInInspector]
        float _blendOut = .25f;

        override public float length {
            get { return _length; }
            set { _length = value; }
        }

        override public float blendIn {
            get { return _blendIn; }
            set { _blendIn = value; }
        }

        override public float blendOut {
            get { return _blendOut; }
            set { _blendOut = value; }
        }
    }
}

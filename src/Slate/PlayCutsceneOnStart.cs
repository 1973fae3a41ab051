using UnityEngine;
using UnityEngine.Events;

namespace Slate
{
    /// <summary>
    /// Simply play a cutscene on start
    /// </summary>
    [AddComponentMenu("SLATE/Play Cutscene On Start")]
    public class PlayCutsceneOnStart : MonoBehaviour
    {
        /// <summary>
        /// Cutscene to be played on start
        /// </summary>
        public Cutscene cutscene;

        /// <summary>
        /// An event on cutscene finish
        /// </summary>
        public UnityEvent onFinish;

        /// <summary>
        /// Without a cutscene nothing plays and onFinish is never raised; the error log is tied to
        /// this object.
        /// </summary>
        void Start( ) {
            if ( cutscene == null ) {
                Debug.LogError("Cutscene is not provided", gameObject);
                return;
            }
            cutscene.Play( ()=> { onFinish.Invoke(); } );
        }

        /// <summary>
        /// Instantiate a new gameobject and return it
        /// </summary>
        public static GameObject Create( ) {
            // Returns the GameObject, not the component; its cutscene field is still null, so
            // assign one before Start runs.
            return new GameObject("Cutscene Starter").AddComponent<PlayCutsceneOnStart>().gameObject;
        }
    }
}

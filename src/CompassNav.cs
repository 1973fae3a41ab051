/*
 * Each frame, while isCheck is true and both transforms are set, turns startTransform to face
 * destination.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class CompassNav : MonoBehaviour
{
    public Transform destination;
    public Transform startTransform;

    public bool isCheck = true;

    void Start()
    {
        this.UpdateAsObservable()
            .Where(x => destination != null && startTransform != null)
            .Where(x => isCheck == ( true ))
            .Subscribe(x =>
            {
                startTransform.LookAt(destination);
            })
            .AddTo(this.gameObject);
    }

    /// <summary>
    /// Maps val linearly onto 0..1 over min..max, e.g. 5 in 0..10 gives 0.5; with min equal to max
    /// the float division gives infinity or NaN.
    /// </summary>
    public float GetNomal(float val, float min, float max)
    {
        return ( val - min ) / ( max - min );
    }

}

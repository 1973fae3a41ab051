/*
 * Turns the camera into a death view. It waits for v3rdPersonCamera to get a target, then watches
 * that target's controller health. The first time health reaches zero or below, it signals
 * deadStream and halves timeScale, limits the camera to targetLayer with a solid bgColor
 * background, and resets timeScale to 1 after 0.5 seconds.
 */
using UnityEngine;
using UniRx;
using System;
using Invector.CharacterController;

public class DeadCamera : MonoBehaviour
{
  public Color bgColor;
  public LayerMask targetLayer;


  v3rdPersonCamera v3cam;

  Camera cam;

vThirdPersonController vc;

  public Subject<bool> deadStream = new Subject<bool>();

  void Start()
  {
    cam = gameObject.GetComponent<Camera>();
    v3cam = gameObject.GetComponent<v3rdPersonCamera>();

    
      this.ObserveEveryValueChanged(x => v3cam.target)
          .Where(x => x != null)
          .First()
          .Subscribe(x =>
          {
            SetDeadEvent();
          })
          .AddTo(this.gameObject);
    

  }

 public void SetDeadEvent()
  {
    vc = v3cam.target.GetComponentInChildren<vThirdPersonController>();
    // Publish and Connect share one per-frame health check among the three subscriptions, and each
    // takes only the first value at or below zero.
    var publish = this.ObserveEveryValueChanged(x => vc.currentHealth)
          .Where(x => x <= 0)
          .Publish();
    publish.Connect();

   publish.First()
            .Subscribe(x => {
            deadStream.OnNext(true);
})
            .AddTo(this.gameObject);

    publish.First()
          .Delay(TimeSpan.FromSeconds(0.5))
           .Subscribe(x => {
             Time.timeScale = 1;
})
.AddTo(this.gameObject);


    publish.First()
    
         .Subscribe(x => {
           Time.timeScale = 0.5f;


           cam.cullingMask = targetLayer;
           cam.backgroundColor = bgColor;
           cam.clearFlags = CameraClearFlags.SolidColor;
})
.AddTo(this.gameObject);
  }
}

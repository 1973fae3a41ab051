/*
 * Drives a full-screen image's alpha from the state field. IN raises alpha from 0 to 1 and returns
 * to IDLE, OUT lowers it from 1 to 0 and returns to IDLE, and IN_OUT raises it to 1 and then
 * switches to OUT. Every finished pass emits true on onComplate, so one IN_OUT run emits twice.
 * The state watcher and the three per-frame subscriptions all share one captured Color, which is
 * written back to the image after each step.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using System;

public class FadeView : MonoBehaviour {

	public enum FadeState{
		IDLE,
		IN,
		OUT,
		IN_OUT,
	}
	public Image fadeImg;
	public FadeState state;
    public float fadeValue = 0.1f;

	public Subject<bool> onComplate;

	private void Awake(){
        onComplate = new Subject<bool>();

		// Color is a struct, so this is a copy; changes reach the image only through the
		// fadeImg.color assignments below.
		Color color = fadeImg.color;
        
		this.ObserveEveryValueChanged(x => state).Subscribe(x => {
			if(x == FadeState.OUT){
				color.a = 1;
			}else if(x == FadeState.IN){
				color.a = 0;
			}
		}).AddTo(gameObject);

		var publisher = this.UpdateAsObservable().Publish();
        publisher.Connect();

        // Each frame's step is delayed 0.2 s; a step that arrives after the state has moved on is
        // dropped.
        publisher.Where(x => state == FadeState.IN_OUT).Delay(TimeSpan.FromSeconds(0.2f)).Where(x => state == FadeState.IN_OUT).Subscribe(x => {

            color.a += fadeValue;
            if (color.a >= 1)
            {
                color.a = 1;
                state = FadeState.OUT;
				onComplate.OnNext(true);
            }
            fadeImg.color = color;
        }).AddTo(gameObject);

		publisher.Where(x => state == FadeState.IN).Delay(TimeSpan.FromSeconds(0.2f)).Where(x => state == FadeState.IN).Subscribe(x => {

            color.a += fadeValue;
            if (color.a >= 1)
            {
                color.a = 1;
                state = FadeState.IDLE;
				onComplate.OnNext(true);
            }
            fadeImg.color = color;
        }).AddTo(gameObject);

		publisher.Where(x => state == FadeState.OUT).Delay(TimeSpan.FromSeconds(0.2f)).Where(x => state == FadeState.OUT).Subscribe(x => {

            color.a -= fadeValue;
            if (color.a <= 0)
            {
                color.a = 0;
                state = FadeState.IDLE;
				onComplate.OnNext(true);
            }
            fadeImg.color = color;
        }).AddTo(gameObject);
	}


}

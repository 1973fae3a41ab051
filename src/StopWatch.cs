/*
 * While not paused, counts timer up from startTime and shows it on a label as
 * hours:minutes:seconds:hundredths; it starts paused.
 */
using UnityEngine;

public class StopWatch: MonoBehaviour
{
    public float startTime;
    public float timer;
    public UILabel text;
    public bool paused = true;

	// Use this for initialization
	void Start ()
	{
	  reset ();
	}
	
	public void reset(){
		this.timer = this.startTime;
	}
	
	// Update is called once per frame
	void Update ()
	{
	  if (paused) {
	    return;
	  }

	  this.timer += Time.deltaTime;
	  if (this.timer <= 0f) {
	    this.timer = 0f;
	    paused = true;
	  }
	  // Hundredths are capped at 99 to stay two digits; e.g. 12.995 gives 99.5, shown as 99.
	  var mili = (this.timer % 1) * 100;
	  if (mili >= 99) {
	    mili = 99;
	  }
	  this.text.text = string.Format ("{0:00}:{1:00}:{2:00}:{3:00}", Mathf.Floor (this.timer / 3600), Mathf.Floor (this.timer / 60 % 60), Mathf.Floor (this.timer % 60), mili);
	}
}

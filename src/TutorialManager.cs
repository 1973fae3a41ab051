/*
 * Steps through a list of tutorial pages. Each page hides some GameObjects, shows others, then
 * waits for one click on its next button before advancing. ShowTutorial restarts at page 0, Next
 * moves forward, and once the last page has been passed onComplate emits true.
 */
using UnityEngine;
using System.Collections.Generic;
using UniRx;
using System.Linq;

public class TutorialData: MonoBehaviour{
    public int tutorialID;
    public GameObject[] hideItems;
    public GameObject[] showItems;
    public NguiButtonRx nextTrigger;
}

public class TutorialManager : MonoBehaviour {
    public List<TutorialData>datalist;
    public int currentPostion;

    public Subject<bool> onComplate = new Subject<bool>();

	// Use this for initialization
	void Start () {
	
	}

    public void AddData(TutorialData d){
        datalist.Add(d);
    }

    public void ShowTutorial(){
        currentPostion = 0;
        Show();
    }

    public void Next(){
        currentPostion++;
        if(datalist.Count>currentPostion){
            Show();
        }else{
            onComplate.OnNext(true);
        }
    }

    void Show(){
        var t = datalist[currentPostion];
        //非表示
        t.hideItems.ToList().ForEach(x=>{x.SetActive(false);});
        //表示
        t.showItems.ToList().ForEach(x=>{x.SetActive(true);});

        if(t.nextTrigger != null){
            // First limits each page's button to a single advance, and AddTo ends the subscription
            // with this GameObject.
            t.nextTrigger.OnButtonClickObservable
                         .Where(x => x.state == NguiButtonRx.ButtonState.Click)
                         .First()
                         .Subscribe(x => Next())
                         .AddTo(gameObject);
        }
    }
}

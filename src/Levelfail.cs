/*
 * Animates a level-fail panel each time it is enabled and hides the pause button, with the
 * background shown after half a second. After a one-second delay, it casts a ray from targetCamera
 * on each mouse press and routes Home and Levelreplay hits to the LevelFail_BikeMaster handler.
 */
using UnityEngine;

public class Levelfail : MonoBehaviour {



	public GameObject Titleobj;

	public GameObject Home;
	public GameObject Replay;
	public GameObject Moregames;
	public GameObject Bg;


    public Camera targetCamera;

    public LevelFail_BikeMaster levelFail_BMRef;

    public GameObject pauseBtn;

	RaycastHit hit = new RaycastHit();

    public bool retryReady=false;

	void  OnEnable(){

		Bg.SetActive(false);

		// A zero-time move snaps Replay into place before the delayed scale tweens start.
		iTween.MoveTo(Replay,iTween.Hash("y",-0.01,"time",0,"delay",0,"easetype","easeoutbounce"));

		iTween.MoveTo(Titleobj,iTween.Hash("y",2.2,"time",0.25,"delay",0.1,"easetype","easeoutbounce"));

		
		iTween.ScaleTo(Replay, iTween.Hash("x",1,"y",1,"time" ,0.5,"delay",0.4,"easetype","easeoutelastic"));
		iTween.ScaleTo(Home, iTween.Hash("x",1,"y",1,"time" ,0.35,"delay",0.45,"easetype","easeoutelastic"));
		iTween.ScaleTo(Moregames, iTween.Hash("x",1,"y",1,"time" ,0.35,"delay",0.45,"easetype","easeoutelastic"));

		iTween.MoveTo(Moregames,iTween.Hash("y",-1.3,"time",0.5,"delay",0.5,"easetype","Linear"));
		iTween.MoveTo(Home,iTween.Hash("y",1.25,"time",0.5,"delay",0.5,"easetype","Linear"));


		Invoke("adddelay",1);
		Invoke("Enablebg",0.5f);

        
		// The AudioSource is added on the first enable only.
		if(!GetComponent<AudioSource>())
			gameObject.AddComponent<AudioSource>();
		GetComponent<AudioSource>().Play();

        pauseBtn.SetActive(false);




        // Reset on every enable, so presses during the intro tweens are ignored for one second.
        retryReady = false;
        Invoke("MakeretryReadyTrue", 1);
	}

    void MakeretryReadyTrue()
    {
        retryReady = true;
    }

	void adddelay(){
	}
	void Enablebg(){
		Bg.SetActive(true);
	}

	void Update () {


        if (!retryReady)
            return;

		if(Input.GetMouseButtonDown (0)){
			
			Ray ray =  targetCamera.ScreenPointToRay(Input.mousePosition);
			
			// Only 3D colliders are hit, and the collider's object name picks the action;
			// Moregames only plays the press animation.
			if(Physics.Raycast(ray,out hit)){

				if(hit.collider.name == "Home"){

                    Debug.Log("GO home");

                    // ScaleFrom starts at 1.2 times the current scale and shrinks back, giving
                    // press feedback.
                    iTween.ScaleFrom(hit.transform.gameObject, iTween.Hash("scale", (hit.transform.localScale) * 1.2f, "time", 0.3f));

                    levelFail_BMRef.GoHome();
				}

				if(hit.collider.name == "Levelreplay"){

                    iTween.ScaleFrom(hit.transform.gameObject, iTween.Hash("scale", (hit.transform.localScale) * 1.2f, "time", 0.3f));

                    levelFail_BMRef.Replay();
				}

                if (hit.collider.name == "Moregames")
                {

                    iTween.ScaleFrom(hit.transform.gameObject, iTween.Hash("scale", (hit.transform.localScale) * 1.2f, "time", 0.3f));
                }
			}
		}
	}
}

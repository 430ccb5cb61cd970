/*
 * Runs a level-complete screen built from GUITexture buttons. Start resizes the buttons only while
 * the static Scalecount is 0, then computes the time bonus, total score and banked cash. Update
 * passes each mouse press to clickcontrol, which hit-tests named scene objects. Next and Replay
 * hand control back to the editor camera and remove this component, while Home and Createnew load
 * the Menu scene. Publishing is gated by the terms toggle and a one-time flag before the level
 * parser's server save is called.
 */
using UnityEngine;
using System;


public class Levelcomplete : MonoBehaviour {


	bool nowclick;
	Font Textfont;
	float timebonus;
	float cashtoassign;

	/// <summary>
	/// Static so the level-code label found in Start stays reachable; Share passes its text to the
	/// level parser.
	/// </summary>
	static GUIText publishtext;

	GameObject Confirmationpopup;
	 GameObject succespopup;
	GameObject Confirmpopup;
	 static GameObject publishpopup=null;

	float w;float h;
	Texture2D Quit;
	Texture2D Publish;
	Texture2D NewlevelscoreGui;
	Texture2D Editlevel;
	/// <summary>
	/// Static guard: Start resizes buttons only when this is 0 and then raises it. Home, Createnew
	/// and Replay set it back to 0 so a later Start resizes again.
	/// </summary>
	static int Scalecount;
   static int Publishcount;
   static float Finalminutes;
   static float Finalseconds;
	float Minutes;
	float Seconds;
	GameObject publishBtn;
	GameObject pclosingBtn;
	GameObject destination;
	bool savedtoServer;

	bool publishit;
	bool hidebutton;

	/// <summary>
	/// Publishing needs this true; the Selectbutton toggle clears and restores it.
	/// </summary>
	bool TermsAccepted = true;

	void Start(){
		Time.timeScale=1;
		publishit=false;
		hidebutton=false;
		TermsAccepted=true;
		Publishcount=0;

		// GameObject.Find returns only active objects, so these popups must be active when Start
		// runs or the later uses of them throw.
		publishpopup = GameObject.Find("publishsuccses");


		Textfont = Resources.Load("calibrib")as Font;

		Confirmationpopup = GameObject.Find("conformationPage");
		succespopup = GameObject.Find("spublish");
		Confirmpopup = GameObject.Find("Confirmpopup");

		// Every child must carry a GUITexture; a child without one throws here and in the later
		// loops.
		foreach (Transform childs in this.transform){
			childs.GetComponent<GUITexture>().enabled=true;
		}






		// buttoncalculations is given each inset's size with 1280 and 720. The new inset is then
		// Screen.width divided by the ydashval and zval read back from GUIItils, anchored at 0,0.
		if (Scalecount == 0) {
						Scalecount++;
				foreach (Transform b in this.transform) {
						GUIItils.buttoncalculations (b.GetComponent<GUITexture> ().pixelInset.width, b.GetComponent<GUITexture> ().pixelInset.height, 1280, 720);
						b.GetComponent<GUITexture> ().pixelInset = new Rect (0f, 0f, Screen.width / GUIItils.ydashval, Screen.width / GUIItils.zval);
				}


				foreach (Transform c in Confirmpopup.transform) {
						GUIItils.buttoncalculations (c.GetComponent<GUITexture> ().pixelInset.width, c.GetComponent<GUITexture> ().pixelInset.height, 1280, 720);
						c.GetComponent<GUITexture> ().pixelInset = new Rect (0f, 0f, Screen.width / GUIItils.ydashval, Screen.width / GUIItils.zval);
						c.GetComponent<GUITexture> ().enabled = false;
				}



				foreach (Transform d in Confirmationpopup.transform) {
						GUIItils.buttoncalculations (d.GetComponent<GUITexture> ().pixelInset.width, d.GetComponent<GUITexture> ().pixelInset.height, 1280, 720);
						d.GetComponent<GUITexture> ().pixelInset = new Rect (0f, 0f, Screen.width / GUIItils.ydashval, Screen.width / GUIItils.zval);
				}

				Minutes = Mathf.Abs (Leveltarget.roundedRestSeconds / 60);
				Seconds = Mathf.Abs (Leveltarget.roundedRestSeconds % 60);	
				Finalminutes = Minutes;
				Finalseconds = Seconds;
					
		}



		 
		publishtext = GameObject.Find("lvlcode").GetComponent<GUIText>();
		publishtext.fontSize = Screen.width / 45;


		Quit = Resources.Load("Publish/Quit")as Texture2D;  
		Publish = Resources.Load("Publish/Publish")as Texture2D;  
		NewlevelscoreGui = Resources.Load("Publish/NewlevelscoreGui")as Texture2D;  
		Editlevel= Resources.Load("Publish/Editlevel")as Texture2D;  


		GameObject.Find("Fb").GetComponent<GUITexture>().texture=Publish;  
		GameObject.Find("LevelscoreGui").GetComponent<GUITexture>().texture=NewlevelscoreGui;  
		GameObject.Find("Next").GetComponent<GUITexture>().texture=Editlevel;  


		w=Screen.width;
		h=Screen.height;
		Time.timeScale=1;
		nowclick=false;
		GameObject.Find("Scorelevel").GetComponent<GUIText>().fontSize = Screen.width / 35;
		GameObject.Find("Totallevelscore").GetComponent<GUIText>().fontSize = Screen.width / 35;
		GameObject.Find("Timebonus").GetComponent<GUIText>().fontSize = Screen.width / 35;
		GameObject.Find("Flipsscore").GetComponent<GUIText>().fontSize = Screen.width / 35;
		GameObject.Find("Cash").GetComponent<GUIText>().fontSize = Screen.width / 35;



		// Each field keeps the smaller of its stored value and the current one. With stored
		// minutes 0 and current 1, the 0 stays; with stored seconds 50 and current 30, the 30
		// replaces it.
		if(Finalminutes<Mathf.Abs(Leveltarget.roundedRestSeconds / 60)){
			Finalminutes=Finalminutes;
		}else{
			Finalminutes=Mathf.Abs(Leveltarget.roundedRestSeconds / 60);}
		
		if(Finalseconds<Mathf.Abs(Leveltarget.roundedRestSeconds % 60)){
			Finalseconds=Finalseconds;
			
		}else{
			Finalseconds=Mathf.Abs(Leveltarget.roundedRestSeconds % 60);}
		
		
		
		// Bonus is 3000 when the whole time is under that distance's limit (0:40, 1:50, 3:54),
		// otherwise 1000. Example for distance 1: 0 min 35 s gives 3000, 1 min 10 s gives 1000.
		// Other distances leave the previous text.
		switch(Menu.lvldistance){
		case 1:
			if(Math.Abs(Leveltarget.roundedRestSeconds)<40){
				GameObject.Find("Timebonus").GetComponent<GUIText>().text="3000";
				timebonus=3000;
			}else{
				GameObject.Find("Timebonus").GetComponent<GUIText>().text="1000";
				timebonus=1000;
			}
			break;
		case 2:
			if(Math.Abs(Leveltarget.roundedRestSeconds)<110){
				GameObject.Find("Timebonus").GetComponent<GUIText>().text="3000";
				timebonus=3000;
			}else{
				GameObject.Find("Timebonus").GetComponent<GUIText>().text="1000";
				timebonus=1000;
			}
			break;
		case 3:
			if(Math.Abs(Leveltarget.roundedRestSeconds)<234){
				GameObject.Find("Timebonus").GetComponent<GUIText>().text="3000";
				timebonus=3000;
			}else{
				GameObject.Find("Timebonus").GetComponent<GUIText>().text="1000";
				timebonus=1000;
			}
			break;
		}
		
		
		// Total = 1000 + score × 10 + time bonus; score 50 with bonus 3000 gives 1000 + 500 + 3000
		// = 4500. The bonus is parsed back from its label, so that label must hold a number by
		// this line.
		GameObject.Find("Totallevelscore").GetComponent<GUIText>().text = (1000 + (Motorcycle_Controller.score)*10 + int.Parse(GameObject.Find("Timebonus").GetComponent<GUIText>().text)).ToString();
		
		// Half the total is added to saved cash with integer division: a total of 4500 on a
		// balance of 100 saves 2350, and the Cash label shows the value read back from
		// PlayerPrefs.
		cashtoassign=PlayerPrefs.GetInt(gameEnum.Earnedcash)+int.Parse(GameObject.Find("Totallevelscore").GetComponent<GUIText>().text)/2;

		PlayerPrefs.SetInt(gameEnum.Earnedcash,int.Parse(cashtoassign.ToString()));
		GameObject.Find("Cash").GetComponent<GUIText>().text=PlayerPrefs.GetInt(gameEnum.Earnedcash).ToString();

		
		print("scr"+(Screen.height/5));
		
		
		triggercheck.savepos=Vector3.zero;
		Leveltarget.isreset=true;
		Invoke("adddelay",3);

	}
	void adddelay(){
	}
	
	void Update () {
		// Clicks are tested against the pointer position on the frame the mouse button goes down.
		if(Input.GetMouseButtonDown(0))
			clickcontrol(Input.mousePosition);
	
	}
	
	/// <summary>
	/// Each button is tested on its own screen rectangle, so rectangles that overlap fire several
	/// actions for one press. Each name must match an active scene object, or Find returns null and
	/// the lookup throws.
	/// </summary>
	void clickcontrol(Vector2 pos)
	{

		if(GameObject.Find("Terms").GetComponent<GUITexture>().GetScreenRect().Contains(pos)){
			Application.OpenURL("http://www.games-portal.example/terms.html");
		}
		
	if(GameObject.Find("Next").GetComponent<GUITexture>().GetScreenRect().Contains(pos)){
			iTween.MoveTo(publishpopup.gameObject,iTween.Hash("y",-0.5,"time",0.5f,"delay",0,"easetype","easeOutExpo"));
			iTween.MoveTo(publishtext.gameObject,iTween.Hash("y",-0.5,"time",0.5f,"delay",0,"easetype","easeOutExpo"));
			Leveleditretry();
			hidebutton=false;

			BodyTriggerCs.Islevelcompleted =false;
		
		}
		// Application.LoadLevel does not stop this call, so the flag resets below still run before
		// the scene changes.
		if(GameObject.Find("Home").GetComponent<GUITexture>().GetScreenRect().Contains(pos)){
		    Application.LoadLevel("Menu");
			hidebutton=false;
			
			
			BodyTriggerCs.Islevelcompleted =false;
			BodyTriggerCs.EditorlevelComplete=false;
			Scalecount=0;
		}

		if(GameObject.Find("Share").GetComponent<GUITexture>().GetScreenRect().Contains(pos)){
			
			
			LevelParser.shareMyLevelCode(publishtext.text);
			
		}


		// Like Home, but it signals the menu through Menu.Iscreatenew and leaves the BodyTriggerCs
		// flags as they are.
		if(GameObject.Find("Createnew").GetComponent<GUITexture>().GetScreenRect().Contains(pos)){
		    Application.LoadLevel("Menu");
			
			Menu.Iscreatenew=true;
			Menu.islevelcomplete=false;
			Scalecount=0;
		}
		
		
		// Same popup exit as Next, but it re-enters test mode through Leveleditreplay and clears
		// Scalecount.
		if(GameObject.Find("Replay").GetComponent<GUITexture>().GetScreenRect().Contains(pos)){
			iTween.MoveTo(publishpopup.gameObject,iTween.Hash("y",-0.5,"time",0.5f,"delay",0,"easetype","easeOutExpo"));
			iTween.MoveTo(publishtext.gameObject,iTween.Hash("y",-0.5,"time",0.5f,"delay",0,"easetype","easeOutExpo"));

			Leveleditreplay();
			hidebutton=false;
			BodyTriggerCs.Islevelcompleted =false;
			Scalecount=0;
		}

		// The toggle state is read from the current texture's name. With Select showing, a press
		// switches to Deselect, blocks publishing and dims Fb to 0.2 alpha; otherwise it restores
		// Select, resets Publishcount and raises Fb to 0.5.
		if(GameObject.Find("Selectbutton").GetComponent<GUITexture>().GetScreenRect().Contains(pos)){
			if(GameObject.Find("Selectbutton").GetComponent<GUITexture>().texture.name=="Select"){
				GameObject.Find("Selectbutton").GetComponent<GUITexture>().texture=(Texture2D)Resources.Load("Leveleditortexture/Deselect");
				TermsAccepted=false;
				
				iTween.FadeTo(GameObject.Find("Fb"),iTween.Hash("alpha",0.2,"time",0.25,"delay",0.3,"easetype","easeOutExpo"));
			}else{

				GameObject.Find("Selectbutton").GetComponent<GUITexture>().texture=(Texture2D)Resources.Load("Leveleditortexture/Select");

				Publishcount=0;
				TermsAccepted=true;
				
				iTween.FadeTo(GameObject.Find("Fb"),iTween.Hash("alpha",0.5,"time",0.25,"delay",0.3,"easetype","easeInExpo"));
			}
		}


		// savedtoServer stops a second upload on a later click.
		if(GameObject.Find("Fb").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && TermsAccepted && !savedtoServer){
			print("aaaa");
			
			publishit=true;
			hidebutton=true;
			Publishcount++;

			// GUITexture positions are in viewport units, so -1.5 moves Fb, Terms and Selectbutton
			// off to the left and Moregames and Next off the bottom, and Createnew goes to y 0.01.
			// Fb gets two MoveTo calls with different delays.
			iTween.MoveTo(GameObject.Find("Fb"),iTween.Hash("x",-1.5,"time",1,"delay",1.25,"easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Moregames"),iTween.Hash("y",-1.5,"time",1,"delay",1.25,"easetype","easeInExpo"));
			iTween.MoveTo(GameObject.Find("Next"),iTween.Hash("y",-1.5,"time",1,"delay",1.25,"easetype","easeInExpo"));
			iTween.MoveTo(GameObject.Find("Terms"),iTween.Hash("x",-1.5,"time",0.2,"delay",0.3,"easetype","easeInExpo"));
			iTween.MoveTo(GameObject.Find("Selectbutton"),iTween.Hash("x",-1.5,"time",0.2,"delay",0.3,"easetype","easeInExpo"));

			iTween.MoveTo(GameObject.Find("Fb"),iTween.Hash("x",-1.5,"time",0.2,"delay",0.3,"easetype","easeInExpo"));
			iTween.MoveTo(GameObject.Find("Createnew"),iTween.Hash("y",0.01f,"time",1,"delay",1.25,"easetype","easeOutExpo"));
		

			 savedtoServer=true;
			
			
			LevelParser.mee.saveToServer(false);

		
		}


	}
	
	void OnGUI(){
		
		GUIStyle storedtext = new GUIStyle();
				storedtext.padding=new RectOffset(0,0,0,0);
				storedtext.font = Textfont;
				storedtext.fontSize = Screen.width / 35;
				storedtext.normal.textColor = Color.white;
		
		GUIStyle termserrrormsg = new GUIStyle();

		termserrrormsg.fontSize = Screen.width / 35;
				termserrrormsg.normal.textColor =Color.blue;
				termserrrormsg.fontStyle = FontStyle.Bold;


	}
	/// <summary>
	/// Returns to editing. It re-enables the main camera with a new RTCameraController, parks the
	/// completion setup at x -1000, moves this object to x -1.5, removes this component and calls
	/// MainView.EditMode. Last, it shows the play-area controls and hides this screen's buttons.
	/// </summary>
	void Leveleditretry(){
		BodyTriggerCs.EditorlevelComplete=false;
		MainView.nowinTestMode=false;
		GameObject.Find("Camera").GetComponent<Camera>().enabled=true;
		GameObject.Find("Camera").AddComponent<RTCameraController>();
		GameObject.Find("Completecamera").GetComponent<Camera>().enabled=false;
		GameObject.Find("Levelcompletesetup").transform.position=new Vector3(-1000,0,0);
		GameObject.Find("Levelcompleteobj").transform.position=new Vector3(-1.5f,0,0);
		GameObject.Find("Completecamera").GetComponent<Loopmove>().enabled=false;
		// Destroy takes effect at the end of the frame, so the lines below and the rest of
		// clickcontrol still run.
		Destroy(GameObject.Find("Levelcompleteobj").GetComponent<Levelcomplete>());
	
		GameObject.Find("Camera").GetComponent<MainView>().EditMode();

		
		
		foreach (Transform childs in GameObject.Find("Playarecontrols").transform){
			childs.GetComponent<GUITexture>().enabled=true;
		}
		
		foreach (Transform childs in this.transform){
			childs.GetComponent<GUITexture>().enabled=false;
		}
	}
	
	/// <summary>
	/// Same camera and object hand-off as Leveleditretry, but it sets test mode instead of calling
	/// EditMode and leaves this screen's buttons enabled.
	/// </summary>
	void Leveleditreplay(){
		BodyTriggerCs.EditorlevelComplete=false;
		MainView.nowinTestMode=true;
		
		GameObject.Find("Camera").GetComponent<Camera>().enabled=true;
		GameObject.Find("Camera").AddComponent<RTCameraController>();
		GameObject.Find("Completecamera").GetComponent<Camera>().enabled=false;
		GameObject.Find("Levelcompletesetup").transform.position=new Vector3(-1000,0,0);
		GameObject.Find("Levelcompleteobj").transform.position=new Vector3(-1.5f,0,0);
		GameObject.Find("Completecamera").GetComponent<Loopmove>().enabled=false;
		Destroy(GameObject.Find("Levelcompleteobj").GetComponent<Levelcomplete>());
		
		foreach (Transform childs in GameObject.Find("Playarecontrols").transform){
			childs.GetComponent<GUITexture>().enabled=true;
		}
	}

}

/*
 * Guides a first-time editor session. When HelpMode is on, Start disables most editor buttons and
 * shows the first hint after 1 s. It limits the object list to "InventoryObj" entries and locks
 * the inventory scroll after 2 s. Each Nexthelp call shows the step matching the static Helpcount.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorialhelp : MonoBehaviour {
	public static bool HelpMode=true;
	public static int Helpcount;
	public GameObject Objlistpar;
	public GameObject Themeslistpar;
	public GameObject Inventorybtn;
	public GameObject Themebtn;
	public GameObject Scorebar;
	public GameObject Inventorylist;
	public GameObject Snapbtn;
	public GameObject Themesbtn;
	public GameObject Endpointbtn;
	public GameObject Startpointbtn;
	public GameObject Testlevelbtn;
	public InventoryList _Inventlist;
	public MainView _mainview;
	public static Tutorialhelp Obj;

	//Help and tutorial new
	public GameObject Help_images;
	public GameObject HelpHolder;
	public GameObject Arrow;
	public GameObject okBtn;
	public static int HelpNum;
	public static int Xpos;
	public static int Ypos;
	public string Allimages="***********imgs****";
	/// <summary>
	/// HelpMode resets the step counter so every editor load restarts the tutorial from the
	/// beginning.
	/// </summary>
	void Awake()
	{
		HelpHolder.SetActive (false);
		Obj = this;
		if(HelpMode)
			Helpcount = 0;
	}
	// Use this for initialization
	void Start () {

		// The three timed calls run by name, so their method names must stay as written.
		if (HelpMode) {
			Help_images.SetActive(false);
			Invoke ("Disablescrollbar", 2);
			Invoke ("Disableallbtns", 1);
			Invoke ("Checknow", 1);
		}

	}

	public void Nexthelp()
	{
		Debug.Log ("help count "+Helpcount);

		// Helpcount is read here, not changed; steps without a case do nothing.
		switch (Helpcount) {
		case 1:
			HelpHolder.SetActive(false);
			break;
		case 2:
			HelpHolder.SetActive(false);
			HelpNum = 2;
			Xpos = -401;
			Ypos = 119;
			// Xpos and Ypos are stored in statics because the delayed CallAfterDlay reads them
			// half a second later.
			Invoke ("CallAfterDlay", 0.5f);
			break;
		case 3: 
			HelpNum = 2;
			Xpos = -383;
			Ypos = 107;
			// Shown immediately with no arrow and the default position 0, 0; the stored Xpos and
			// Ypos are not used by this call.
			ShowHelp(HelpNum,0,0,4);
			break;
		case 4: 
			HelpNum = 3;
			Invoke ("CallAfterDlay", 0.5f);
			break;
		case 5: 
			HelpNum = 4;
			Invoke ("CallAfterDlay", 0.5f);
			break;
		case 6:
			HelpNum=5;
			Xpos = 0;
			Ypos = 0;
			Invoke ("CallAfterDlay", 0.5f);
			break;

		case 7:
			HelpNum=6;
			HelpHolder.SetActive(false);
			break;
		case 8:
			HelpNum=7;
			Invoke ("CallAfterDlay", 0.5f);
			okBtn.SetActive(true);
			break;

		}
	}

	void CallAfterDlay()
	{
		// Direction 5 places the help image at the stored point and leaves the arrow hidden.
		ShowHelp (HelpNum, Xpos, Ypos,5);
	}

	public void gotoEditor()
	{
		UIManager.startwithPage = 2;	
		loading.LoadTheLevel("MENU_BIKEMASTER");
	}
	public void ShowHelp(int HelpNum,float xpos=0,float ypos=0,int direction=4)
	{
		HelpHolder.SetActive (true);
		// HelpNum is 1-based, so help 1 uses tutImages[0].
		Help_images.GetComponent<Image>().sprite=Help_images.GetComponent<TutSprite>().tutImages[HelpNum-1];
		Help_images.SetActive(true);
		Arrow.transform.localPosition=new Vector3(xpos,ypos,0);
		Arrow.SetActive (false);
		if (direction == 5) {
			Help_images.transform.localPosition = new Vector3 (xpos, ypos, 0);
		}
		// Directions 0 to 3 point the arrow at 180, 90, 0 and 270 degrees; 4 and 5 keep it hidden.
		switch (direction) {
		case 0:
			Arrow.transform.localEulerAngles=new Vector3(0,0,180);
			Arrow.SetActive (true);
			break;
		case 1:
			Arrow.transform.localEulerAngles=new Vector3(0,0,90);
			Arrow.SetActive (true);
			break;
		case 2:
			Arrow.transform.localEulerAngles=new Vector3(0,0,0);
			Arrow.SetActive (true);
			break;
		case 3:
			Arrow.transform.localEulerAngles=new Vector3(0,0,270);
			Arrow.SetActive (true);
			break;
		case 4:
			Arrow.SetActive (false);
			break;
		}
	}

	public void Disableallbtns()
	{
		
		Inventorybtn.GetComponent<Button> ().enabled = false;
		Snapbtn.GetComponent<Button> ().enabled = false;

		Themebtn.GetComponent<Button> ().enabled = false;
		
		Endpointbtn.GetComponent<Button> ().enabled = false;
		Testlevelbtn.GetComponent<Button>().enabled = false;
		foreach (Transform child in Objlistpar.transform) {
			
			if(child.name=="InventoryObj")
				child.GetComponent<Button>().enabled = false;
			
		}
		ShowHelp (1, -579f, 72f,0);
	}

	void Checknow()
	{
		// Inventory entries become clickable and every other child of the list is disabled, which
		// reverses what Disableallbtns set for them.
		foreach (Transform child in Objlistpar.transform) {
			if (child.name == "InventoryObj") {
				child.GetComponent<Button> ().enabled = true;
			} else {
				child.GetComponent<Button> ().enabled = false;
			}
		}
	}
	void Disablescrollbar()
	{
		Inventorylist.GetComponent<ScrollRect> ().enabled = false;
	}

	public void Disableobjbutton()
	{
		foreach (Transform child in Objlistpar.transform) {
			
			if(child.name=="InventoryObj")
				child.GetComponent<Button>().enabled = false;
			
		}
		Inventorybtn.GetComponent<Button> ().enabled = false;
	}

	public void Enableendpoint()
	{
		Endpointbtn.GetComponent<Button> ().enabled = true;
	}
	public void HideRTController()
	{
		Enableendpoint ();
	}
	public void DisbleStartPoint()
	{
		Startpointbtn.GetComponent<Button> ().enabled = false;
	}
	// Update is called once per frame
	void Update ()
	{



		
	}



}

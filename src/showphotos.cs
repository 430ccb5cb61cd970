using UnityEngine;
using UnityEngine.UI;

public class showphotos : MonoBehaviour {
	
	Texture2D[] Textures= new Texture2D[10];
	public  Image[] Image = new Image[10];
	Sprite Spr1;
	Sprite Spr2;
	Sprite Spr3;


	// Use this for initialization
	void Start () {

      }
	public void ShowImage()
	{

		Textures[0]= new Texture2D(Screen.width,Screen.height);
		// Reads slot 1, where Capturedata1 puts the first shot.
		Textures[0].LoadImage(capture.Photosarray[1]);
		// Shows only the lower-left quarter of the loaded image.
		Spr1 = Sprite.Create(Textures[0], new Rect(0,0,Screen.width/2,Screen.height/2), Vector2.zero);
		
		Image [0].overrideSprite = Spr1;
		// The stored shots are cleared once they have been shown.
		capture.Mee.Resetcapture ();
	}
	

}

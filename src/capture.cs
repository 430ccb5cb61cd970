/*
 * Grabs up to two screenshots of a central screen slice into static PNG buffers read by slot.
 * Resetcapture empties them and allows two more.
 */
using UnityEngine;
using System.Collections;

public class capture : MonoBehaviour {
	
	static int Count=0;
	public static byte[][] Photosarray =new byte[10][];
    
	string Path1;
	public Texture2D[] tex  = new Texture2D[10];
	public  GUITexture[] Photo;
	public static capture Mee;
	// Use this for initialization
	void Start () {
		Mee = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}



    
    public IEnumerator Capturedata1(bool Snap = false)
    {
	
        // Count rises before use, so shots land in slots 1 and 2 and slot 0 stays empty.
        if (Count < 2)
        {
            Count++;
            print("Count" + Count);
            tex[Count] = new Texture2D(Mathf.CeilToInt(Screen.width / (1.75f)), Mathf.CeilToInt(Screen.height), TextureFormat.RGB24, false);
		
			// ReadPixels waits for the end of the frame so the rendered image is complete.
			yield return new WaitForEndOfFrame();
			
		
			// The slice starts a quarter of the way across and is width / 1.75 wide; 1920 px gives
			// x 480, about 1097 px, in a 1098 px texture.
			tex[Count].ReadPixels(new Rect((Screen.width/4), 0, (Screen.width/1.75f), Screen.height), 0, 0);
			tex[Count].Apply();
			Photosarray[Count] = tex[Count].EncodeToPNG();
			if (Snap) {
			}
		}
	}



	
	public void Resetcapture()
	{
		for (int i=0; i<Photosarray.Length; i++) {
			Photosarray[i]=null;
		}
		Count=0;
	}
}

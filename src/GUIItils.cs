/*
 * Scales a GUITexture's pixel inset with screen width against a 1280-pixel reference while keeping
 * the button's aspect ratio. FindAndFit reads the current inset, buttoncalculations chains helpers
 * that each write a static the next one reads, and the new inset comes from the last two results.
 */
using UnityEngine;

public class GUIItils : MonoBehaviour {

    public static float zval;
    static float xval;
    static float xdashval;
    public static float ydashval;
    public static float buttonwidth;
    public static float buttonheight;
    public static float pageres;
    public static float minscreen; 
    static void xfun(float buttonwidth, float buttonheight)
    {
        xval = (buttonwidth / buttonheight);
    }
    static void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = (buttonwidth * minscreen) / pageres;
    }
    static void ydashfun(float minscreen, float xdashval)
    {
        ydashval = (minscreen / xdashval);
    }

    static void zfun()
    {
        zval = (xval * ydashval);
    }
    /// <summary>
    /// Order matters, since each step reads the static set by the one before; the net results are
    /// ydashval = pageres / buttonwidth and zval = pageres / buttonheight.
    /// </summary>
    public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }
   public static GUITexture FindAndFit(string buttonName)
   {
        float pageres=1280;
        float minscreen = 480;
        // The named object must exist and carry a GUITexture, or this line throws.
        var guicont = GameObject.Find(buttonName).GetComponent<GUITexture>();
        float buttonwidth = guicont.pixelInset.width;
        float buttonheight = guicont.pixelInset.height;
        buttoncalculations(buttonwidth, buttonheight, pageres, minscreen);
        // Example: a 128 by 64 inset on a 1920-wide screen gives ydashval 10 and zval 20, so the
        // new inset is 192 by 96 at the origin.
        guicont.pixelInset = new Rect(0, 0, Screen.width / ydashval, (Screen.width / zval));
        return guicont;
   }

}

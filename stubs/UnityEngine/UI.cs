// Stand-in for the Unity engine: UnityEvent, uGUI (Text, Image, Button, ScrollRect) and legacy GUI types (GUITexture, GUIText, TextMesh, SpriteRenderer, GUIStyle).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction a) => calls.Add(a);
        public void Invoke() { foreach (var a in calls.ToArray()) a(); }
        // A copy whose listeners target the mapped objects (used by Instantiate).
        internal UnityEvent Copy(Func<object, object> map)
        {
            var e = (UnityEvent)MemberwiseClone();
            // Every listener is copied here, while Unity's Instantiate copies only listeners set
            // in the inspector, not ones added with AddListener.
            e.calls = calls.Select(a => a.Target == null || map(a.Target) == a.Target ? a
                : (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), map(a.Target), a.Method)).ToList();
            return e;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { public Color color = Color.white; }
    public class Text : Graphic { public string text = ""; public int fontSize = 14; }
    public class Image : Graphic { public Sprite sprite, overrideSprite; }
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
    public class ScrollRect : Behaviour { }
}

namespace UnityEngine
{
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
    }
    public class GUIText : Behaviour { public string text = ""; public int fontSize; }
    public class TextMesh : Component { public string text = ""; }
    public class Font : Object { }
    public class Sprite : Object
    {
        public Texture2D texture;
        /// <summary>
        /// The rect and pivot are ignored, and the sprite keeps only the texture and its name.
        /// Unity's Sprite.Create cuts the sprite from that rect with that pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture?.name };
    }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public class RectOffset { public int left, right, top, bottom; public RectOffset(int l, int r, int t, int b) { left = l; right = r; top = t; bottom = b; } }
    public class GUIStyleState { public Color textColor; }
    public class GUIStyle
    {
        public RectOffset padding;
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public GUIStyleState normal = new GUIStyleState();
    }
}

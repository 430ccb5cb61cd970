// Stand-in for the Unity engine: textures (real PNG encode/decode), materials, renderers, particles, Animation, audio, RenderSettings.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine;

public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }
public class Texture : Object { public int width, height; }
public class Texture2D : Texture
{
    Color32[] px;
    public TextureFormat format;
    public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipmap = true)
    {
        this.width = width; this.height = height; this.format = format;
        px = new Color32[width * height];
    }
    // The stand-in screen is blank: the read area becomes opaque black.
    public void ReadPixels(Rect r, int dx, int dy)
    {
        for (int y = dy; y < Math.Min(height, dy + (int)r.height); y++)
            for (int x = dx; x < Math.Min(width, dx + (int)r.width); x++) px[y * width + x] = new Color32(0, 0, 0, 255);
    }
    /// <summary>
    /// Does nothing here; in Unity it uploads the changed pixels to the GPU.
    /// </summary>
    public void Apply() { }

    static uint Crc(byte[] b, int o, int n)
    {
        uint c = 0xFFFFFFFF;
        for (int i = o; i < o + n; i++) { c ^= b[i]; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
        return ~c;
    }
    static void Chunk(Stream s, string type, byte[] data)
    {
        var b = new byte[data.Length + 4];
        System.Text.Encoding.ASCII.GetBytes(type, 0, 4, b, 0);
        data.CopyTo(b, 4);
        s.Write(Be((uint)data.Length)); s.Write(b); s.Write(Be(Crc(b, 0, b.Length)));
    }
    static byte[] Be(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
    static int Be(byte[] b, int o) => b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3];

    // 8-bit RGB (RGB24) or RGBA, filter 0, rows top first (Unity's rows start at the bottom).
    public byte[] EncodeToPNG()
    {
        int bpp = format == TextureFormat.RGB24 ? 3 : 4;
        var raw = new MemoryStream();
        for (int y = height - 1; y >= 0; y--)
        {
            raw.WriteByte(0);
            for (int x = 0; x < width; x++)
            {
                var c = px[y * width + x];
                raw.Write(bpp == 3 ? new[] { c.r, c.g, c.b } : new[] { c.r, c.g, c.b, c.a });
            }
        }
        var z = new MemoryStream();
        using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw.ToArray());
        var png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
        Chunk(png, "IHDR", Be((uint)width).Concat(Be((uint)height)).Concat(new byte[] { 8, (byte)(bpp == 3 ? 2 : 6), 0, 0, 0 }).ToArray());
        Chunk(png, "IDAT", z.ToArray());
        Chunk(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    // Reads what EncodeToPNG writes: non-interlaced 8-bit RGB/RGBA, row filter 0.
    public bool LoadImage(byte[] data)
    {
        if (data == null || data.Length < 8 || data[1] != 'P') return false;
        int w = 0, h = 0, bpp = 0;
        var idat = new MemoryStream();
        for (int o = 8; o + 8 <= data.Length;)
        {
            int n = Be(data, o);
            string t = System.Text.Encoding.ASCII.GetString(data, o + 4, 4);
            if (t == "IHDR")
            {
                w = Be(data, o + 8); h = Be(data, o + 12);
                if (data[o + 16] != 8 || data[o + 20] != 0) return false;
                bpp = data[o + 17] == 2 ? 3 : data[o + 17] == 6 ? 4 : 0;
            }
            else if (t == "IDAT") idat.Write(data, o + 8, n);
            o += n + 12;
        }
        if (bpp == 0) return false;
        var raw = new MemoryStream();
        idat.Position = 0;
        using (var zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.CopyTo(raw);
        byte[] r = raw.ToArray();
        int stride = w * bpp;
        if (r.Length < h * (stride + 1)) return false;
        width = w; height = h;
        px = new Color32[w * h];
        for (int y = 0; y < h; y++)
        {
            if (r[y * (stride + 1)] != 0) return false;
            for (int x = 0; x < w; x++)
            {
                int i = y * (stride + 1) + 1 + x * bpp;
                px[(h - 1 - y) * w + x] = new Color32(r[i], r[i + 1], r[i + 2], bpp == 4 ? r[i + 3] : (byte)255);
            }
        }
        return true;
    }
}

public class Material : Object { public Texture mainTexture; }
public static class RenderSettings
{
    public static Material skybox;
    public static bool fog;
    public static Color ambientSkyColor;
}
public class Renderer : Behaviour
{
    Material m;
    public Material material { get => m ??= new Material(); set => m = value; }
}
public class SkinnedMeshRenderer : Renderer { }
public class ParticleSystem : Component { }
/// <summary>
/// Emit does nothing here; in Unity it emits particles.
/// </summary>
public class ParticleEmitter : Component { public void Emit() { } }
public class Animation : Behaviour
{
    public string playing;
    /// <summary>
    /// Only records the name and always returns true, unlike Unity, which returns false when no
    /// such clip can be played.
    /// </summary>
    public bool Play(string name) { playing = name; return true; }
}

public class AudioClip : Object { }
public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool loop, mute;
    /// <summary>
    /// Stays true until Stop, since nothing ends playback when a clip runs out, unlike Unity.
    /// </summary>
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    /// <summary>
    /// The delay is ignored: isPlaying turns true at once.
    /// </summary>
    public void PlayDelayed(float delay) => isPlaying = true;
    public void PlayOneShot(AudioClip c, float volumeScale = 1) => isPlaying = true;
    public void Stop() => isPlaying = false;
}
public static class AudioListener { public static float volume = 1; }

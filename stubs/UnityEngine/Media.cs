// Stand-in for Unity's engine: audio, text, rendering, lights, particles and cameras hold their
// values; nothing is rendered or heard.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, mute, playOnAwake = true;
        public bool isPlaying;
        /// <summary>How many times a clip was played (Play or PlayOneShot): a sound is only noted. No clip plays nothing.</summary>
        public int playCount;

        public void Play() { if (clip != null) { isPlaying = true; playCount++; } }
        /// <summary>
        /// The delay is ignored and the clip starts at once, unlike Unity, which first waits that
        /// many samples.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void PlayOneShot(AudioClip c) { if (c != null) playCount++; }
        public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    /// <summary>
    /// A shader is made for any name here, unlike Unity, which returns null for a name it can't
    /// find.
    /// </summary>
    public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Shader shader;
        public Material() { }
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; }
        public Material(Shader shader) { this.shader = shader; }
        public void SetColor(string propertyName, Color value) { color = value; }
        public void SetTexture(string propertyName, Texture value) { mainTexture = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        /// <summary>
        /// Here material and sharedMaterial are one object, unlike Unity, where reading material
        /// gives the renderer its own copy.
        /// </summary>
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials = new Material[0];
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Color color = Color.white; }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
        public float characterSize = 1f;
    }

    public enum LightType { Spot, Directional, Point }
    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f, range = 10f;
        public LightType type = LightType.Point;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public Color backgroundColor;
        public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g != null ? g.GetComponent<Camera>() : null; } }
    }
}

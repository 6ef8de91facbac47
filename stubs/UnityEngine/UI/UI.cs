// Stand-in for Unity's engine (UnityEngine.UI): UI elements hold their values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Texture2D texture;
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine
{
    public class Sprite : Object { }
}

// Stand-in for the engine's UI (UnityEngine.UI): texts and buttons hold their values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

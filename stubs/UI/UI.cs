// Plain stand-in for Unity's UI (UnityEngine.UI) and the SceneManagement namespace the game
// imports: holders for a Text's text and an Image's sprite and colour.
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
        public Sprite sprite, overrideSprite;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Imported by GameControllerScript; nothing in it is used.</summary>
    public static class SceneManager
    {
    }
}

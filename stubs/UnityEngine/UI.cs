// Stand-in for Unity's UI package (UnityEngine.UI): the widgets' members the scripts call, kept as
// plain values the host can read and set.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Image : MonoBehaviour
    {
        public Color color;
    }

    public class RawImage : MonoBehaviour
    {
        public Texture2D texture;
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}

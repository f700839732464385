// Stand-in for the Unity engine's UI, a host that is not rebuilt here: the text and slider that
// the game's scripts use.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    /// <summary>
    /// The value is held within 0 and 1.
    /// </summary>
    public class Slider : Behaviour
    {
        float held;

        public float value
        {
            get => held;
            set => held = System.Math.Clamp(value, 0f, 1f);
        }
    }
}

// Stand-in for Unity's UnityEngine.UI controls: only the members the scripts call.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float current;
        // Kept within 0..1, as Unity's default slider keeps it.
        public float value { get { return current; } set { current = Mathf.Clamp(value, 0, 1); } }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

// A plain stand-in for the Unity engine's UI: the Text and Slider that src/Assets uses; nothing is drawn.
namespace UnityEngine.UI;

public class Text : Behaviour
{
    public string text;
}

public class Slider : Behaviour
{
    float current;
    /// <summary>
    /// maxValue starts at 0 here, unlike Unity, where it starts at 1.
    /// </summary>
    public float maxValue;

    public float value
    {
        get => current;
        set => current = System.Math.Clamp(value, 0, maxValue);
    }
}

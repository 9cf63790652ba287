/*
 * While its own side's turn is active, lets the mouse wheel move a slider. It then passes the
 * rounded slider value to the pouch as the rock count that later becomes the counterweight mass.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetMass : MonoBehaviour
{
    public int Mass;
    public bool Alberts;
    public Slider slider;
    public pouch _pouch;

    // Update is called once per frame
    void Update()
    {
        if (Switch.Albertsturn && Alberts)
        {
            // Each scroll step is scaled by 10 and rounded. Example: a delta of 1 adds 10.
            slider.value += Mathf.RoundToInt(Input.mouseScrollDelta.y * 10);
            _pouch.SetRocks(Mathf.RoundToInt(slider.value));
        }
        if (!Switch.Albertsturn && !Alberts)
        {
            slider.value += Mathf.RoundToInt(Input.mouseScrollDelta.y * 10);
            _pouch.SetRocks(Mathf.RoundToInt(slider.value));
        }
    }
}

/*
 * Copies both slider values into static fields each frame, so they can be read without a
 * reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsController : MonoBehaviour
{
    public static float sensi, thresh;
    public Slider sensitivitySlider;
    public Slider thresholdSlider;

    void Update()
    {
        sensi = sensitivitySlider.value;
        thresh = thresholdSlider.value;
    }
}

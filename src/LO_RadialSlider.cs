/*
 * Mirrors a Slider onto an Image's fill every frame by copying the slider value into fillAmount,
 * which Unity clamps to 0–1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LO_RadialSlider : MonoBehaviour
{
    [Header("OBJECTS")]
    public Image sliderImage;
    public Slider baseSlider;
    private float currentValue;

    // Update is called once per frame
    void Update()
    {
        currentValue = baseSlider.value;
        sliderImage.fillAmount = currentValue;
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bar of a Stat: Value / MaxValue is shown as the fill of the content image.
/// </summary>
public class BarScript : MonoBehaviour
{
    [SerializeField]
    private Image content;

    public float MaxValue { get; set; }

    public float Value
    {
        set
        {
            content.fillAmount = value / MaxValue;
        }
    }
}

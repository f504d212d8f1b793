using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's health as a filled bar and as "cur/max" text.
/// </summary>
public class StatusIndicator : MonoBehaviour
{
    [SerializeField]
    private Image healthBar;
    [SerializeField]
    private Text healthText;

    public void SetHealth(int _cur, int _max)
    {
        float _value = (float)_cur / _max;

        healthBar.fillAmount = _value;
        healthText.text = _cur + "/" + _max;
    }
}

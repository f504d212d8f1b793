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
        healthBar.fillAmount = (float)_cur / _max;
        healthText.text = _cur + "/" + _max;
    }
}

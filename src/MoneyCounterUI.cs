using UnityEngine;
using UnityEngine.UI;

public class MoneyCounterUI : MonoBehaviour
{
    Text moneyText;
    void Awake()
    {
        moneyText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame, so changes to the static Money show at once.
        moneyText.text = "COINS: " + MoneyManager.Money.ToString();
    }
}

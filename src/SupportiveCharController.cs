/*
 * Once engagueBool is set, this character walks left each frame until it is within
 * endsceneDistance of the player. It then switches to idle, plays the completion sound, saves the
 * money total once, and shows the game-complete panel. The player and the panel are located by tag
 * polling.
 */
using UnityEngine;

public class SupportiveCharController : MonoBehaviour
{
    [SerializeField] Transform traget;
    float nextTimeToSearch;
    public bool engagueBool;
    [SerializeField] float MoveSpeed;
    [SerializeField] float endsceneDistance=3f;
    [SerializeField] Animator SCharAnim;
    [SerializeField] GameObject GameCompleteUI;
    bool completionSaved;

    void Start()
    {
        // This replaces any Animator assigned in the inspector with the one on this object.
        SCharAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Both searches share nextTimeToSearch. While the player is missing, its search resets the
        // timer first, so the UI search waits until the player is found.
        if(traget == null)
        {
            FindPlayer();
        }
        if(GameCompleteUI == null)
        {
            FindGameCompUI();
        }
        if (traget == null)
            return;
        if (engagueBool)
        {
            SCharAnim.SetBool("Idle", false);
            // Only the length of this vector is used. The step below always moves along local
            // left, whichever side the player is on.
            Vector3 Distance = traget.position - transform.position;
            // At exactly endsceneDistance the character still walks. Idle starts only when the
            // distance is strictly below it.
            if (Distance.magnitude >= endsceneDistance)
            {
                SCharAnim.SetBool("IsWalking", true);
                transform.Translate(Vector3.left * Time.deltaTime * MoveSpeed);
            }
            if(Distance.magnitude < endsceneDistance)
            {
                SCharAnim.SetBool("IsWalking", false);
                SCharAnim.SetBool("Idle", true);

                // The flag stops the sound and the save from repeating each frame, while the
                // panel's SetActive call runs every frame.
                if (!completionSaved)
                {
                    AudioManager.instance.PlaySound("GameCompleteSound");
                    // This stores the sum of the two static currency values.
                    PlayerPrefs.SetInt("SavedMoney", MoneyManager.Money + MoneyManager.MainCurrency);
                    completionSaved = true;
                }
                GameCompleteUI.SetActive(true);
            }
        }
    }
    void FindPlayer()
    {
        if (nextTimeToSearch <= Time.time)
        {
            GameObject searchResult = GameObject.FindGameObjectWithTag("Player");
            if (searchResult != null)
            {
                traget = searchResult.transform;
            }

            // The timer is pushed back even when nothing was found, so searches run at most every
            // 0.5 s.
            nextTimeToSearch = Time.time + 0.5f;
        }
    }
    void FindGameCompUI()
    {
        if (nextTimeToSearch <= Time.time)
        {
            GameObject searchResult = GameObject.FindGameObjectWithTag("GamCompUI");
            if (searchResult != null)
            {
                // The tagged object is only a holder. Its first child is the panel that gets
                // shown.
                GameCompleteUI = searchResult.transform.GetChild(0).gameObject;
            }

            nextTimeToSearch = Time.time + 0.5f;
        }
    }
}

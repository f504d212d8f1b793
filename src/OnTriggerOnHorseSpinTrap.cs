/*
 * A Horse-tagged entry starts mv's animation by enabling its Animator.
 */
using UnityEngine;

public class OnTriggerOnHorseSpinTrap : MonoBehaviour
{

    [SerializeField] private GameObject mv;
    [SerializeField] private GameMaster gggm;
    


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Horse")
        {
            mv.GetComponent<Animator>().enabled = true;
        }
        
    }
    private void Update()
    {
        // Queued on every frame that PlayerIsDead is true, so Res rewinds and disables the
        // Animator about 0.5 s later and keeps repeating while the flag stays set.
        if(gggm.PlayerIsDead)
        Invoke("Res", 0.5f);
    }

    void Res()
    {
        mv.GetComponent<Animator>().Rebind();
        mv.GetComponent<Animator>().enabled=false;
    }

}

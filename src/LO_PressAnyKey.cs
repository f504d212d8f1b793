using UnityEngine;
using UnityEngine.UI;

public class LO_PressAnyKey : MonoBehaviour
{
    [Header("OBJECTS")]
    public GameObject scriptObject;
    public Animator animatorComponent;

    // Start is called before the first frame update
    void Start()
    {
        animatorComponent.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.anyKeyDown)
        {
            // The state name must match the Animator's state exactly.
            animatorComponent.Play("PAK Fade-out");
            
            // If scriptObject holds this component, destroying it ends further key checks.
            Destroy(scriptObject);
        }
    }
}

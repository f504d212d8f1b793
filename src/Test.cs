using UnityEngine;

public class Test : MonoBehaviour
{
    public GameObject testObject;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            // Integer Range excludes the max: x -20..19, y -15..14, z 0..29.
            Vector3 RandPos = new Vector3(Random.Range(-20, 20), Random.Range(-15, 15), Random.Range(0, 30));

            GameObject go = Instantiate(testObject, RandPos, Quaternion.identity);

            // Each spawned copy is destroyed after 5 seconds.
            Destroy(go, 5.0f);
        }
    }
}

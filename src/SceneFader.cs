/*
 * Fades a full-screen black Image by setting its alpha from curve: in on start, out before loading
 * a scene, or out without loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneFader : MonoBehaviour
{
    public Image img;
    public AnimationCurve curve;

    void Start()
    {
 
        StartCoroutine(FadeIn());
    }

    public void FadeTo(string scene)
    {
        StartCoroutine(FadeOut(scene));
    }

    public IEnumerator FadeIn()
    {
        float t = 1f;

        // t runs from 1 down to 0 over about one second of frames, and alpha is curve evaluated at
        // t.
        while (t > 0)
        {
            t -= Time.deltaTime;
            img.color = new Color(0f, 0f, 0f, curve.Evaluate(t));
            yield return 0;
        }
    }

    IEnumerator FadeOut(string scene)
    {
        float t = 0f;
        while (t < 1)
        {
            t += Time.deltaTime;
            img.color = new Color(0f, 0f, 0f, curve.Evaluate(t));
            yield return 0;
        }
        // The scene loads only after about one second of fading, so the switch happens behind the
        // faded image.
        SceneManager.LoadScene(scene);
    }

    public IEnumerator FadeOutRespawn()
    {
        float t = 0f;
        while (t < 1)
        {
            t += Time.deltaTime;
            img.color = new Color(0f, 0f, 0f, curve.Evaluate(t));
            yield return 0;

        }
      
    }
}

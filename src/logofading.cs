/*
 * Fades the logo image in from transparent to opaque, then moves on to the "Menu" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class logofading : MonoBehaviour
{
    public GameObject image;
    float alpha;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DoFade());
    }

    // Update is called once per frame
    void Update()
    {
        image.GetComponent<Image>().color = new Color(1,1,1, alpha);
        // Each coroutine started here loads "Menu" three seconds later.
        StartCoroutine(ToNext());
        
    }

    IEnumerator ToNext()
    {
        yield return new WaitForSeconds(3);
        Application.LoadLevel("Menu");
    }
    IEnumerator DoFade()
    {
        while (alpha < 1)
        {
            // Alpha goes up by half of each frame's time, so a full fade takes about two seconds.
            alpha += Time.deltaTime/2;
            yield return null;
        }
    }
}

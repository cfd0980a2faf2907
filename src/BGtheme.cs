/*
 * Keeps one background object tagged "bg" alive across scene loads, and destroys it once the
 * active build index falls outside 3 to 12.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BGtheme : MonoBehaviour
{
    private GameObject[] objs;
    void Awake()
    {
        // If another "bg" object already exists, this one is the duplicate and is destroyed.
        objs = GameObject.FindGameObjectsWithTag("bg");
        if (objs.Length > 1)
            Destroy(this.gameObject);

        DontDestroyOnLoad(this.gameObject);
        
    }

    // Update is called once per frame
    void Update()
    {
        // Build indices 3 to 12 are where the background is kept.
        if (SceneManager.GetActiveScene().buildIndex < 3 || SceneManager.GetActiveScene().buildIndex >12)
        {
            Destroy(this.gameObject);
        }
    }
}

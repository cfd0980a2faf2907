using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu music kept across menu scenes; only one copy tagged "music" survives.
/// </summary>
public class menusound : MonoBehaviour
{
    private GameObject[] objs;
    void Awake()
    {
        objs = GameObject.FindGameObjectsWithTag("music");
        if (objs.Length > 1) //prevent copying of same music
            Destroy(this.gameObject);

        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        // Removed in level scenes 3 to 12, where BGtheme plays.
        if (SceneManager.GetActiveScene().buildIndex >= 3 && SceneManager.GetActiveScene().buildIndex <=12)
        {
            Destroy(this.gameObject);
        }
    }
}

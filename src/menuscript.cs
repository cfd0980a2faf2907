/*
 * Main menu actions: load scenes by name, open an external web page, and quit on a second Escape
 * press.
 */
using UnityEngine;

public class menuscript : MonoBehaviour
{
    /// <summary>
    /// Counts Escape presses since the scene started; it is never reset, so the two presses need
    /// not be close together.
    /// </summary>
    int doubleclick;
    public void Setting()
    {
        Application.LoadLevel("Settings");
    }
    public void Play()
    {
        Application.LoadLevel("LevelSelection");
    }
    public void Credits()
    {
        Application.LoadLevel("Credits");
    }
    public void FB()
    {
        Application.OpenURL("https://www.facebook.com/ExampleGameStudio");
    }

    // Start is called before the first frame update
    void Start()
    {
        doubleclick = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            doubleclick += 1;
        }
        if(doubleclick == 2)
        {
            print("out");
            // Application.Quit has no effect in the editor, which is why "out" is printed first.
            Application.Quit();
        }
    }
}

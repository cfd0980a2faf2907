/*
 * Draws the level-select map from saved progress and loads the chosen level scene. Each frame it
 * reads "NextLevel" and unlocks every button and stripe below that value. Pressing Space clears
 * all PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelector : MonoBehaviour
{
    public Button[] LevelButtons; // level buttons
    public GameObject[] Sticks; // sticks/orange stripes
    /// <summary>
    /// The saved progress value; 0 when nothing has been saved.
    /// </summary>
    public int getint;
    public Sprite unlocked;

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space) == true) // to reset progress
        {
            PlayerPrefs.DeleteAll();
        }
        // Read every frame, so progress saved elsewhere or a reset shows up without reloading the
        // scene.
        getint = PlayerPrefs.GetInt("NextLevel"); // to store value of next level to unlock

        //method of unlocking buttons, and stripes color change
        if(getint >1)
        {
            // Each threshold n unlocks index n-1. For example, getint 4 passes the checks for 1, 2
            // and 3 and unlocks indices 0 to 2. These checks only ever set buttons to
            // interactable, so buttons unlocked in this scene stay usable after a reset until the
            // scene is reloaded.
            LevelButtons[0].GetComponent<Button>().interactable = true;
            Sticks[0].GetComponent<SpriteRenderer>().sprite = unlocked;
        }
        if (getint > 2)
        {
            LevelButtons[1].GetComponent<Button>().interactable = true;
            Sticks[1].GetComponent<SpriteRenderer>().sprite = unlocked;
        }
        if (getint > 3)
        {
            LevelButtons[2].GetComponent<Button>().interactable = true;
            Sticks[2].GetComponent<SpriteRenderer>().sprite = unlocked;
        }
        if (getint > 4)
        {
            LevelButtons[3].GetComponent<Button>().interactable = true;
            Sticks[3].GetComponent<SpriteRenderer>().sprite = unlocked;
        }
        if (getint > 5)
        {
            LevelButtons[4].GetComponent<Button>().interactable = true;
            Sticks[4].GetComponent<SpriteRenderer>().sprite = unlocked;
        }
        if (getint > 6)
        {
            LevelButtons[5].GetComponent<Button>().interactable = true;
            Sticks[5].GetComponent<SpriteRenderer>().sprite = unlocked;
        }
        if (getint > 7)
        {
            LevelButtons[6].GetComponent<Button>().interactable = true;
            Sticks[6].GetComponent<SpriteRenderer>().sprite = unlocked;
        }
        if (getint > 8)
        {
            LevelButtons[7].GetComponent<Button>().interactable = true;
            Sticks[7].GetComponent<SpriteRenderer>().sprite = unlocked;
        }
        if (getint > 9)
        {
            LevelButtons[8].GetComponent<Button>().interactable = true;
            // Both arrays need at least nine entries once getint reaches 10.
            Sticks[8].GetComponent<SpriteRenderer>().sprite = unlocked;
        }



    }

    //buttons
    public void OnClick1()
    {
        // Each handler loads its scene by name, so the names must match the scenes in the build.
        Application.LoadLevel("Scene1");
    }
    public void OnClick2()
    {
        Application.LoadLevel("Scene2");
    }
    public void OnClick3()
    {
        Application.LoadLevel("Scene3");
    }
    public void OnClick4()
    {
        Application.LoadLevel("Scene4");
    }
    public void OnClick5()
    {
        Application.LoadLevel("Scene5");
    }
    public void OnClick6()
    {
        Application.LoadLevel("Scene6");
    }
    public void OnClick7()
    {
        Application.LoadLevel("Scene7");
    }
    public void OnClick8()
    {
        Application.LoadLevel("Scene8");
    }
    public void OnClick9()
    {
        Application.LoadLevel("Scene9");
    }
    public void OnClick10()
    {
        Application.LoadLevel("Scene10");
    }

    public void OnExit()
    {
        // Goes back to the main menu scene.
        Application.LoadLevel("Menu");
    }
}

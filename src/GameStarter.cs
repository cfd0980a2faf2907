/*
 * Runs a level: it follows the player with the camera and reloads the scene when the player falls
 * or is destroyed. While the left mouse button is held it draws lines by feeding mouse positions
 * to a LineScript instance. It also switches between the pause panel (pausemenu[0]) and the
 * in-game control (pausemenu[1]) and sets Time.timeScale to match. Line drawing starts only at
 * timeScale 1, so a paused game cannot spawn lines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameStarter : MonoBehaviour
{
    public Camera mycam;
    public GameObject player;
    public GameObject lineprefab;
    /// <summary>
    /// The line that receives mouse positions; null when no drag is in progress.
    /// </summary>
    LineScript activeline;
    public GameObject destroyed;
    public GameObject[] pausemenu;

    public AudioSource source;
    public AudioClip clip;


    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();

        // Build indices 3, 4 and 5 keep whatever time scale they already have; every other scene
        // starts unpaused.
        if (SceneManager.GetActiveScene().buildIndex != 3)
        {
            if (SceneManager.GetActiveScene().buildIndex != 4)
            {
                if (SceneManager.GetActiveScene().buildIndex != 5)
                {
                    Time.timeScale = 1f;
                }
            }
        }

        pausemenu[0].gameObject.SetActive(false);

        // The same three indices also skip showing pausemenu[1] here.
        if (SceneManager.GetActiveScene().buildIndex != 3)
        {
            if (SceneManager.GetActiveScene().buildIndex != 4)
            {
                if (SceneManager.GetActiveScene().buildIndex != 5)
                {
                    pausemenu[1].gameObject.SetActive(true);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Once the player is gone, the crash sound and the reload start once and updates stop.
        if (player == null)
        {
            StartCoroutine(BikeDelete());
            enabled = false;
            return;
        }

        // A y of exactly -5.2 neither reloads the scene nor moves the camera.
        if (player.transform.position.y<-5.2)
        {
            Application.LoadLevel(Application.loadedLevel);
        }

        if(player.transform.position.y  > -5.2)
        {
            // The camera follows only on x, so its height and depth stay fixed.
            mycam.transform.position = new Vector3(player.transform.position.x, mycam.transform.position.y, mycam.transform.position.z);
        }
        
        if (Input.GetMouseButtonDown(0)&& Time.timeScale == 1f)
        {
            GameObject lineobj = Instantiate(lineprefab);
            activeline = lineobj.GetComponent<LineScript>();
        }
        if (Input.GetMouseButtonUp(0))
        {
            activeline = null;
        }
        if (activeline != null)
        {
            // The screen position is converted to world space so the line's points and collider
            // match the scene.
            Vector2 mousepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            activeline.UpdateLine(mousepos);
        }
    }

    public void OnRestart()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Plays the crash clip, then reloads the current level 1.2 seconds later.
    /// </summary>
    IEnumerator BikeDelete()
    {
        source.PlayOneShot(clip);
        yield return new WaitForSeconds(1.2f);
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnExit()
    {
        Application.LoadLevel("LevelSelection");
    }

    /// <summary>
    /// pausemenu must hold at least two entries here and in resume and Start.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0;
        pausemenu[0].gameObject.SetActive(true);
        pausemenu[1].gameObject.SetActive(false);
    }

    public void resume()
    {
        Time.timeScale = 1f;
        pausemenu[0].gameObject.SetActive(false);
        pausemenu[1].gameObject.SetActive(true);
    }

    public void menu()
    {
        Application.LoadLevel("LevelSelection");
    }

    
}

/*
 * Shows the tutorial tile and freezes time until it is dismissed, then hides the tile and brings
 * back the pause control.
 */
using UnityEngine;

public class tutorial : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject Tile;
    public GameObject pause;
    void Start()
    {
        Tile.gameObject.SetActive(true);
        pause.gameObject.SetActive(false);
        Time.timeScale = 0;
    }

    public void clickedoff()
    {
        Time.timeScale = 1;
        Tile.gameObject.SetActive(false);
        pause.gameObject.SetActive(true);
    }
}

/*
 * Drives the bike: it spins the wheels from the first click onward and handles flag and spike
 * triggers. It also watches for a stall or for overshooting the end marker. Level progress is read
 * from and written to the PlayerPrefs key "NextLevel". A flag moves the counter forward only when
 * it holds the value expected for the current scene, then loads the next build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelChanger : MonoBehaviour
{
    public GameObject left;
    public GameObject right;
    public bool wheels;
    public GameObject end;
    public GameObject destroyed;
    private string key = "NextLevel";
    public int wheelspeed = 50;
    /// <summary>
    /// Starts as 0 when "NextLevel" has never been saved, because PlayerPrefs.GetInt then returns
    /// 0.
    /// </summary>
    public int LevelCounter;
    public bool two, three, four, five, six, seven, eight, nine, ten;
    float bikevelocity;
    Rigidbody2D rb;
    public float distance;
    // Start is called before the first frame update
    void Start()
    {
        LevelCounter = 1;

        LevelCounter = PlayerPrefs.GetInt(key);
        rb = GetComponent<Rigidbody2D>();

    }

    // Update is called once per frame
    void Update()
    {
        // Horizontal distance from the object named "Platform". Stalls closer than 4 units are
        // ignored, so a bike that has not left the start is not treated as stuck.
        distance = Mathf.Abs(gameObject.transform.position.x - GameObject.Find("Platform").transform.position.x);
        bikevelocity = rb.velocity.magnitude; //to check the speed of motorbike

        // This starts a new delay coroutine on every frame while the condition holds; each one
        // checks the speed again after a second.
        if (bikevelocity < 0.2f&& distance > 4) //transitions
        {
            StartCoroutine(delay());
        }

        // Running more than 4 units past the end marker reloads the level.
        if (transform.position.x > end.transform.position.x + 4)
        {
            Application.LoadLevel(Application.loadedLevel);
        }

        if (Input.GetMouseButtonDown(0))
        {
            wheels = true;
        }
        if (wheels == true)//wheelrotation
        {
            // With wheelspeed 50 the wheels turn at -45 × 50 = -2250 degrees per second,
            // clockwise.
            left.transform.Rotate(new Vector3(0,0,-45)*Time.deltaTime* wheelspeed);
            right.transform.Rotate(new Vector3(0, 0, -45) * Time.deltaTime * wheelspeed);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "FLAG")//load next scene from build settings
        {
            // Each check moves the counter up by one only if it still holds the value for this
            // scene. For example, build index 5 with counter 3 saves 4, while replaying index 5
            // with counter 6 keeps 6, so earlier levels never lower progress.
            if (SceneManager.GetActiveScene().buildIndex == 3&&LevelCounter ==0)
                LevelCounter = 2;
            if (SceneManager.GetActiveScene().buildIndex == 4 && LevelCounter == 2)
                LevelCounter = 3;
            if (SceneManager.GetActiveScene().buildIndex == 5 && LevelCounter == 3)
                LevelCounter = 4;
            if (SceneManager.GetActiveScene().buildIndex == 6 && LevelCounter == 4)
                LevelCounter = 5;
            if (SceneManager.GetActiveScene().buildIndex == 7 && LevelCounter == 5)
                LevelCounter = 6;
            if (SceneManager.GetActiveScene().buildIndex == 8 && LevelCounter == 6)
                LevelCounter = 7;
            if (SceneManager.GetActiveScene().buildIndex == 9 && LevelCounter == 7)
                LevelCounter = 8;
            if (SceneManager.GetActiveScene().buildIndex == 10 && LevelCounter == 8)
                LevelCounter = 9;
            if (SceneManager.GetActiveScene().buildIndex == 11 && LevelCounter == 9)
                LevelCounter =10;
            PlayerPrefs.SetInt(key, LevelCounter);
            Debug.Log(LevelCounter);
            // Levels are expected to be consecutive in build order.
            Application.LoadLevel(SceneManager.GetActiveScene().buildIndex + 1);
        }
               

        if (other.tag =="SPIKE")//destroy motorbike upon contact with a spike
        {
            StartCoroutine(Second());
        }
    }


    IEnumerator Second() //lag before reloading
    {
        // The wreck prefab appears 3 units above the bike, keeping its rotation.
        Instantiate(destroyed, new Vector3(transform.position.x, transform.position.y+3, transform.position.z), transform.rotation);
        Destroy(this.gameObject);
        yield return new WaitForSeconds(2f);
        Application.LoadLevel(Application.loadedLevel);
    }

    IEnumerator delay() //lag before destroying
    {
        yield return new WaitForSeconds(1f);
        // Uses the speed measured on the latest frame, so the bike only counts as stalled if it is
        // still under 0.2 after the wait.
        if (bikevelocity < 0.2f)
            StartCoroutine(Second());
    }

}

using UnityEngine;

public class Rotaters : MonoBehaviour {

    public Transform sq; // Square is an object that reference from Transform in UnityEngine
    public Transform rect;

    /// <summary>
    /// Degrees per second: at 5 each shape turns 5 degrees every second, rect opposite to sq.
    /// </summary>
    public int speed = 5;
   


    // Update is called once per frame
    void Update () {

        // Sprites rotation

       sq.transform.Rotate(new Vector3(0, 0, 45), Time.deltaTime * speed);
       rect.transform.Rotate(new Vector3(0, 0, -45), Time.deltaTime * speed);
        
        
        }
    }

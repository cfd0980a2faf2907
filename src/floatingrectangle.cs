using UnityEngine;
using UnityEngine.SceneManagement;

public class floatingrectangle : MonoBehaviour
{
    public Transform[] PP;
    int CP;
    // Start is called before the first frame update
    void Start()
    {
        transform.position = PP[0].position;
        CP = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Exact position equality works because MoveTowards lands exactly on the target once
        // within one step.
        if (transform.position == PP[CP].position)
        {
            CP++;
        }

        // Wraps back to the first point so the path loops forever.
        if (CP >= PP.Length)
        {
            CP = 0;
        }

        transform.position = Vector2.MoveTowards(transform.position, PP[CP].position, SPD * Time.deltaTime);
    }


    public float SPD;
}

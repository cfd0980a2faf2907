/*
 * Plays the assigned clip once through the source when called.
 */
using UnityEngine;

public class buttonsound : MonoBehaviour
{
    public AudioSource source;
    public AudioClip sound;

    public void onclick()
    {
        source.PlayOneShot(sound);
    }
}

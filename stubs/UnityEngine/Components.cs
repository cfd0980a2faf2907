// A plain stand-in for the Unity engine: the components and assets that the game's scripts use.
// Nothing is drawn or heard: what a player would hear is written out, and the only physics is a
// rigidbody moved by its velocity.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute)
                Console.WriteLine("PlayOneShot " + clip.name);
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
    }

    // An orthographic camera on a fixed screen of 800 by 480 pixels, 48 pixels to a unit.
    public class Camera : Behaviour
    {
        public const float width = 800, height = 480, pixelsPerUnit = 48;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - width / 2) / pixelsPerUnit, (position.y - height / 2) / pixelsPerUnit, 0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}

// logofading.cs imports this namespace and uses none of it; a namespace needs a type to be seen.
namespace UnityEngine.Video
{
    internal class VideoPlayer
    {
    }
}

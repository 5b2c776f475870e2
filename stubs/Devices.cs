// Stand-ins for Unity's devices: a plain speaker (AudioSource prints the clip it plays and counts
// as playing for the clip's length), the mouse or finger (Input), a camera whose screen units are
// world units, and the collision message's argument.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        float end;
        public bool isPlaying => Time.time < end;
        public void Play() => PlayOneShot(clip);
        public void Stop() => end = 0;
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("(sound: " + clip.name + ")");
            end = Time.time + clip.length;
        }
    }

    public static class Input
    {
        internal static bool held;
        internal static int downFrame;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => held && downFrame == Engine.frameCount;
    }

    public class Camera : Component
    {
        public static Camera main => Object.FindObjectOfType(typeof(Camera)) as Camera;
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}

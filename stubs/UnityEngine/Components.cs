// Stand-in for Unity's built-in components (audio, cameras, canvas, physics bodies and colliders,
// terrain, particles) and assets (clips, fonts, sprites): they hold the state the scripts set and
// read; nothing is drawn, heard or simulated.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Seconds; a source that does not loop stops playing the clip after that.</summary>
        public float length;

        public AudioClip(string _strName, float _fLength) { name = _strName; length = _fLength; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        private bool mbPlaying;
        private float mfStartTime;

        public bool isPlaying
        {
            get { return mbPlaying && (loop || clip == null || Time.realtimeSinceStartup - mfStartTime < clip.length); }
        }

        public void Play()
        {
            mbPlaying = true;
            mfStartTime = Time.realtimeSinceStartup;
        }

        public void Stop() { mbPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class Camera : Behaviour
    {
        public int cullingMask = -1;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
                return o == null ? null : o.GetComponent<Camera>();
            }
        }
    }

    public class Canvas : Behaviour { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float wheelDampingRate = 0.25f;
    }

    public class Collision
    {
        public Collider collider { get; set; }
    }

    public class Terrain : Behaviour
    {
        public bool drawTreesAndFoliage = true;
        public float heightmapPixelError = 5;
        public float basemapDistance = 1000;
        public bool castShadows = true;
        public bool collectDetailPatches = true;
        public float detailObjectDistance = 80;
        public float treeDistance = 5000;
        public float treeBillboardDistance = 50;
        public float treeCrossFadeLength = 5;
    }

    public class ParticleSystem : Component
    {
        public bool loop = true;
        public bool isPlaying;

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class Font : Object { }

    public class Sprite : Object
    {
        public Sprite(string _strName) { name = _strName; }
    }
}

// Stand-in for the Unity engine's camera, animation, audio, particle, sprite and canvas components.
// Nothing is drawn, animated or heard: each records what the scripts ask of it.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private const float screenWidth = 1080, screenHeight = 1920;
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                GameObject found = Engine.objects.Find(o => o.activeInHierarchy && o.CompareTag("MainCamera"));
                return found?.GetComponent<Camera>();
            }
        }

        // Screen pixels, from the bottom left, to the world point on the camera's view.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 center = transform.position;
            float halfWidth = orthographicSize * screenWidth / screenHeight;
            return new Vector3(center.x + (position.x / screenWidth * 2 - 1) * halfWidth, center.y + (position.y / screenHeight * 2 - 1) * orthographicSize, center.z + position.z);
        }
    }

    public class Animation : Behaviour
    {
        private string clip;

        public void Play(string animation = "") => clip = animation;

        public void Stop(string animation = null)
        {
            if (animation == null || animation == clip)
            {
                clip = null;
            }
        }

        public bool IsPlaying(string animation) => clip == animation;
    }

    public class AudioSource : Behaviour
    {
        // host: the clip's name, reported when it plays.
        public string clipName;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Sounds.Add(clipName);
        }

        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isStopped { get; private set; } = true;

        public void Play() => isStopped = false;
        public void Stop() => isStopped = true;
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class Canvas : Behaviour
    {
    }

    public class RectTransform : Transform
    {
        // host: the rectangle the object covers on the screen, in pixels from the bottom left.
        public Vector2 screenMin, screenMax;
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) =>
            screenPoint.x >= rect.screenMin.x && screenPoint.x <= rect.screenMax.x && screenPoint.y >= rect.screenMin.y && screenPoint.y <= rect.screenMax.y;
    }
}

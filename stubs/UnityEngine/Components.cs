// Stand-in for the Unity engine (not Unity itself): assets (textures, sprites, sounds, materials) and the built-in
// components the scripts use, as plain state; Camera projects world points to the viewport.
using System;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
        /// <summary>
        /// SetColor stores nothing in this stub, so a color set here can't be read back; Unity's
        /// sets the named property.
        /// </summary>
        public void SetColor(string property, Color value) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }
    public class MeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play and Stop only flip isPlaying here; Unity's also start and stop the clip's sound.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        /// <summary>Host: the parameters the scripts have set.</summary>
        public readonly System.Collections.Generic.SortedDictionary<string, object> parameters = new System.Collections.Generic.SortedDictionary<string, object>();
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public float minSize, maxSize;
        public Vector3 localVelocity, rndVelocity;
    }
    public class ParticleAnimator : Component { }

    public class Light : Behaviour { }
    public class CanvasGroup : Component { public float alpha = 1; }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
            if (Math.Abs(p.z) < 1e-6f) return new Vector3(0.5f, 0.5f, 0);
            return new Vector3(0.5f + p.x / (p.z * h * aspect) / 2, 0.5f + p.y / (p.z * h) / 2, p.z);
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}

// A stand-in for the Unity engine: the components the game's scripts use, with placeholder art and sound.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>What trigger messages hand over; detecting collisions is the engine's and is not rebuilt.</summary>
    public class Collider : Component
    {
    }

    public class CharacterController : Collider
    {
        public bool isGrounded;

        /// <summary>The ground is the plane y = 0: a move that ends on or under it stops on it.</summary>
        public void Move(Vector3 motion) {
            Vector3 end = transform.position + motion;
            isGrounded = end.y <= 0;
            if (isGrounded) end.y = 0;
            transform.position = end;
        }
    }

    /// <summary>Its velocity is applied to its transform every frame.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public enum WrapMode { Default, Once, Loop, ClampForever }

    public class AnimationState
    {
        public WrapMode wrapMode;
        public int layer;
        public float speed = 1;
        internal bool playing;
        internal (int frame, bool play, int order) started;

        internal AnimationState Copy() => (AnimationState) MemberwiseClone();
    }

    /// <summary>
    /// Clips are blank placeholders added by name: what is kept is which of them play. Play starts a clip and stops
    /// the others of its layer; CrossFade does too, but leaves a clip that Play started in this frame fading out.
    /// The clip shown is the playing one of the highest layer started last, Play before CrossFade in one frame.
    /// </summary>
    public class Animation : Behaviour
    {
        static int order;
        Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();

        public string playing { get; private set; }

        public AnimationState this[string name] => clips.GetValueOrDefault(name);

        public void AddClip(string name) => clips[name] = new AnimationState();

        public bool IsPlaying(string name) => this[name]?.playing == true;

        public void Play(string name) => Begin(name, true);

        public void CrossFade(string name) => Begin(name, false);

        void Begin(string name, bool play) {
            AnimationState clip = this[name];
            if (clip == null) return;
            foreach (AnimationState other in clips.Values)
                if (other.layer == clip.layer && (play || !other.started.play || other.started.frame != Engine.w.frame)) other.playing = false;
            clip.playing = true;
            clip.started = (Engine.w.frame, play, ++order);
        }

        internal void Report() {
            string shown = clips.Where(c => c.Value.playing).OrderBy(c => (c.Value.layer, c.Value.started)).Select(c => c.Key).LastOrDefault();
            if (shown == playing) return;
            playing = shown;
            Engine.Log($"animation {shown} on {name}");
        }

        internal override Component Copy() {
            Animation copy = (Animation) base.Copy();
            copy.clips = clips.ToDictionary(c => c.Key, c => c.Value.Copy());
            return copy;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => Engine.Log($"sound {clip?.name} on {name}");
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class Camera : Behaviour
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = { new Material() };

        public Material material => materials[0];
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Color color = Color.white;

        public void SetTexture(string propertyName, Texture texture) => textures[propertyName] = texture;

        public override string ToString() =>
            $"color {color}" + string.Concat(textures.Select(t => $" {t.Key} {(t.Value ? t.Value.name : "none")}"));
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class GUISkin : Object
    {
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
    }
}

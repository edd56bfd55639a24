// Stand-in for the Unity engine's components (namespace UnityEngine): bodies, joints, colliders,
// renderers, sprites, audio and particles, with only the members that the game's scripts call.
// Nothing is simulated, drawn or played: forces change velocities, and the rest is state that the
// scripts set and read.
using System;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force)
        {
            AddForce(force, ForceMode2D.Force);
        }

        /// <summary>
        /// An impulse adds force / mass to the velocity; a force adds force / mass over one step.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            float scale = mode == ForceMode2D.Impulse ? 1 / mass : Time.deltaTime / mass;
            velocity = velocity + force * scale;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
        public float maxMotorTorque;
    }

    public struct JointAngleLimits2D
    {
        public float min;
        public float max;
    }

    public class HingeJoint2D : Behaviour
    {
        public JointMotor2D motor;
        public bool useMotor;
        public bool useLimits;
    }

    public class FixedJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    /// <summary>
    /// A contact, made by the host: the other object's collider.
    /// </summary>
    public class Collision2D
    {
        public Collider2D collider;

        public GameObject gameObject => collider.gameObject;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>
    /// A blank placeholder image with a name.
    /// </summary>
    public class Sprite : Object
    {
        public string name;

        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public float time;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void PlayDelayed(float delay)
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void SetScheduledEndTime(double time)
        {
        }
    }

    public static class AudioSettings
    {
        /// <summary>
        /// The audio clock in seconds.
        /// </summary>
        public static double dspTime => Environment.TickCount64 / 1000.0;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}

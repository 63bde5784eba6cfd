// Plain stand-in for the Unity engine (Unity can't be had here): objects, their components and assets.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        // Carried out at the end of the frame in which the delay runs out.
        public static void Destroy(Object obj, float t = 0) => Engine.pending.Add((obj, Engine.now + t));

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, and any other Object throws on the cast,
            // unlike Unity, which also copies components.
            GameObject copy = Engine.Clone((GameObject)original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Say("Instantiate " + original.name);
            return copy;
        }

        public override string ToString() => name;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }
    public class Material : Object { }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public Animation animation => GetComponent<Animation>();

        public static GameObject Find(string name) => Engine.objects.Find(g => g.name == name);

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake is sent as the component is added, unlike Unity, which calls it at once;
            // the frame loop first calls Start.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            // The options argument is ignored, so a missing receiver is only logged, where Unity
            // with RequireReceiver reports an error.
            foreach (var b in GetComponents<MonoBehaviour>()) received |= Engine.Call(b, methodName, value);
            Engine.Say($"SendMessage {methodName} {value} to {name}: {(received ? "received" : "no receiver")}");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public AudioSource audio => GetComponent<AudioSource>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>
        /// This is a shallow copy, so fields pointing into the original's hierarchy still point
        /// there, whereas Unity's Instantiate points them at the matching copies.
        /// </summary>
        internal Component Copy() => (Component)MemberwiseClone();
    }

    // World position and rotation are made from the local ones up the chain of parents.
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Keeps the world place and turn, as a parent is set.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        // The local turn as degrees about x, y and z, as Quaternion.Euler takes them.
        public Vector3 localEulerAngles
        {
            get
            {
                // The angles come out from -180 to 180, with x from -90 to 90, whereas Unity gives
                // each from 0 to 360, so -30 reads 330 there.
                Vector3 f = localRotation * Vector3.forward, r = localRotation * new Vector3(1, 0, 0), u = localRotation * Vector3.up;
                static float Degrees(double radians) => (float)(radians * 180 / System.Math.PI);
                return new Vector3(Degrees(System.Math.Asin(System.Math.Clamp(-f.y, -1, 1))), Degrees(System.Math.Atan2(f.x, f.z)), Degrees(System.Math.Atan2(r.y, u.y)));
            }
        }

        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, steps = routine });
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Engine.Say("PlayOneShot " + clip);
    }

    public class Animation : Behaviour
    {
        public void CrossFade(string animation) => Engine.Say("CrossFade " + animation);
    }

    public class Renderer : Component
    {
        public Material material;
        public bool enabled = true;
    }

    // A button on screen: HitTest answers for its rectangle, enabled or not.
    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
    }

    public class GUIText : Behaviour
    {
        public Color color = Color.white;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    // Every collider is a sphere of this radius around its object.
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class CharacterController : Collider
    {
        public Vector3 velocity { get; private set; }

        public void Move(Vector3 motion)
        {
            // The controller moves with no collision check, unlike Unity's, which stops at
            // colliders.
            transform.position += motion;
            velocity = motion / Time.deltaTime;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        internal Vector3? destination;

        public void SetDestination(Vector3 target)
        {
            destination = target;
            Engine.Say("SetDestination " + target);
        }
    }
}

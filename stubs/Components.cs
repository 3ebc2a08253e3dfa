// Stand-in for the Unity components the scripts use, which are not rebuilt here: Animator (parameters
// kept by name), Rigidbody, Collider, Collision, NavMeshAgent (straight toward its destination, no
// navigation mesh) and the UI's Text, Image, Slider and Button. Only the members that src/ and play/ call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
    }

    public class Rigidbody : Component { }
    public class Collider : Component { }

    /// <summary>What physics hands to OnCollisionEnter: the other object.</summary>
    public class Collision
    {
        public Collision(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float stoppingDistance;
        public float speed = 3.5f;
        Vector3? destination;
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
        /// <summary>Each frame: straight toward the destination until within stoppingDistance.</summary>
        internal void Move(float deltaTime)
        {
            if (destination == null) return;
            var way = destination.Value - transform.position;
            float step = System.Math.Min(speed * deltaTime, way.magnitude - stoppingDistance);
            if (step > 0) transform.position = transform.position + way.normalized * step;
        }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Text : Component
    {
        public string text;
    }

    [RequireComponent(typeof(RectTransform))]
    public class Image : Component
    {
        float fill = 1f;
        /// <summary>Clamped to 0..1, and 1 at first, as in Unity.</summary>
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Slider : Component
    {
        public float value;
    }

    [RequireComponent(typeof(RectTransform))]
    public class Button : Component
    {
        public bool interactable = true;
    }
}

// Stand-in for the Unity engine: plain 2D bodies and colliders (no gravity, no collision response) and a 3D body.
using System;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }
    public enum ForceMode { Force, VelocityChange }

    public class Rigidbody2D : Component
    {
        internal Vector2 velocity;
        Vector2? moveTo;
        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }
        /// <summary>Takes effect in the next physics step.</summary>
        public void MovePosition(Vector2 target) => moveTo = target;
        /// <summary>Mass 1: an impulse adds itself to the velocity, a force its share of a step.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime;
        internal void Step()
        {
            position = moveTo ?? position + velocity * Time.fixedDeltaTime;
            moveTo = null;
        }
    }

    public class Rigidbody : Component
    {
        internal Vector3 velocity;
        /// <summary>Mass 1: a force adds its share of a step, a velocity change adds itself.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += mode == ForceMode.VelocityChange ? force : force * Time.fixedDeltaTime;
        internal void Step() => transform.position = transform.position + velocity * Time.fixedDeltaTime;
    }

    /// <summary>One plain shape, centred on the object plus offset (the offset turns with it).</summary>
    public abstract class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D r = t.gameObject.GetComponent<Rigidbody2D>();
                    if (r != null) return r;
                }
                return null;
            }
        }
        internal Vector2 Centre => transform.position + transform.rotation.Apply(offset);
        /// <summary>Half size of the shape's bounding box.</summary>
        internal abstract Vector2 Extents { get; }
        internal bool Overlaps(Collider2D other)
        {
            Vector2 d = other.Centre - Centre;
            if (this is CircleCollider2D a && other is CircleCollider2D b) return d.magnitude < a.radius + b.radius;
            if (this is BoxCollider2D && other is BoxCollider2D)
                return Math.Abs(d.x) < Extents.x + other.Extents.x && Math.Abs(d.y) < Extents.y + other.Extents.y;
            CircleCollider2D circle = this as CircleCollider2D ?? (CircleCollider2D)other;
            Collider2D box = circle == this ? other : this;
            Vector2 near = circle.Centre - box.Centre;
            near = new Vector2(Math.Clamp(near.x, -box.Extents.x, box.Extents.x), Math.Clamp(near.y, -box.Extents.y, box.Extents.y));
            return (circle.Centre - box.Centre - near).magnitude < circle.radius;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Extents => size / 2;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 Extents => new Vector2(radius, radius);
    }

    public class Collision2D
    {
        public Collision2D(Collider2D other) { collider = other; }
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }
}

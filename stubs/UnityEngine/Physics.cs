// A plain stand-in for Unity's engine: 2D bodies, colliders and the distance joint, only what the
// game's scripts and the example call. No gravity, no contacts between solid colliders, and the
// joint holds its state but pulls nothing.
using System;

namespace UnityEngine
{
    public enum RigidbodyConstraints2D
    {
        None,
        FreezeRotation,
        FreezeAll,
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public RigidbodyConstraints2D constraints;
        public Vector2 position => transform.position;

        /// <summary>Mass 1: the force acts for one physics step.</summary>
        public void AddForce(Vector2 force)
        {
            velocity = new Vector2(velocity.x + force.x * Engine.Step, velocity.y + force.y * Engine.Step);
        }
        internal void Move()
        {
            if (constraints == RigidbodyConstraints2D.FreezeAll)
            {
                velocity = new Vector2(0, 0);
                return;
            }
            float slow = 1 / (1 + drag * Engine.Step);
            velocity = new Vector2(velocity.x * slow, velocity.y * slow);
            Vector3 p = transform.position;
            transform.position = new Vector3(p.x + velocity.x * Engine.Step, p.y + velocity.y * Engine.Step, p.z);
        }
    }

    /// <summary>An axis-aligned box around the object's position; a circle is its bounding square.</summary>
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal abstract Vector2 Half { get; }
        Rigidbody2D Body => gameObject.GetComponentInParent(typeof(Rigidbody2D)) as Rigidbody2D;

        /// <summary>At least one a trigger, at least one with a body, and not parts of the same body.</summary>
        internal bool Meets(Collider2D other)
        {
            Rigidbody2D mine = Body, theirs = other.Body;
            Vector3 d = transform.position - other.transform.position;
            return (isTrigger || other.isTrigger) && (mine != null || theirs != null) && mine != theirs
                && Math.Abs(d.x) < Half.x + other.Half.x && Math.Abs(d.y) < Half.y + other.Half.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Half => new Vector2(size.x / 2, size.y / 2);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 Half => new Vector2(radius, radius);
    }

    public class DistanceJoint2D : Behaviour
    {
        public float distance;
        public Rigidbody2D attachedRigidbody => gameObject.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;
    }
}

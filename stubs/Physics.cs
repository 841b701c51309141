// Stand-in for UnityEngine's physics: box colliders that do not turn, overlap tests and the contact messages
// that Host.Step sends. No forces, no gravity, no vehicle physics.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        /// <summary>
        /// The Rigidbody on this object or the nearest parent that has one.
        /// </summary>
        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (t.GetComponent<Rigidbody>() is Rigidbody body)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            return Math.Abs(d.x) < (size.x + other.size.x) / 2 && Math.Abs(d.y) < (size.y + other.size.y) / 2 && Math.Abs(d.z) < (size.z + other.size.z) / 2;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// The live colliders whose box reaches into the sphere.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius) => Host.Colliders().Where(c =>
        {
            Vector3 d = c.transform.position - position;
            float x = Math.Max(Math.Abs(d.x) - c.size.x / 2, 0), y = Math.Max(Math.Abs(d.y) - c.size.y / 2, 0), z = Math.Max(Math.Abs(d.z) - c.size.z / 2, 0);
            return x * x + y * y + z * z <= radius * radius;
        }).ToArray();
    }

    public class Collision
    {
        /// <summary>
        /// The other collider.
        /// </summary>
        public Collider collider { get; internal set; }

        /// <summary>
        /// The other collider's Rigidbody object where it has one, else the collider's own object.
        /// </summary>
        public GameObject gameObject => (collider.attachedRigidbody as Component ?? collider).gameObject;

        public Transform transform => gameObject.transform;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Rigidbody : Component
    {
        public Vector3 position { get => transform.position; set => transform.position = value; }

        public void MovePosition(Vector3 position) => this.position = position;
    }

    public class WheelCollider : Component
    {
        public float steerAngle;
    }
}

// Stand-in for the Unity engine's 2D physics, plainly: axis-aligned boxes that report when they
// start, keep and stop overlapping, and bodies that fall under gravity.
using System;

namespace UnityEngine
{
    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(100f, 100f);
    }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }

    public class Rigidbody2D : Component
    {
        public float gravityScale { get; set; }
        public RigidbodyConstraints2D constraints { get; set; }
        internal float fallSpeed;
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public BoxCollider2D collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public ContactPoint2D[] contacts { get; internal set; }
    }
}

// Stand-in for the Unity engine's 2D physics (UnityEngine): bodies move under gravity and their
// velocity, and box colliders that begin to overlap get their trigger or collision messages. No
// collision response.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public float mass = 1;
        Vector2 v;
        internal bool sleeping;

        public Vector2 velocity { get => v; set { v = value; sleeping = false; } }
        public Vector2 position { get => transform.position; set => transform.position = value; }

        public void AddForce(Vector2 force) => velocity += force / mass * Time.fixedDeltaTime;

        /// <summary>
        /// Stops the body until its velocity is set again.
        /// </summary>
        public void Sleep()
        {
            v = Vector2.zero;
            sleeping = true;
        }

        public bool IsSleeping() => sleeping;
        public void WakeUp() => sleeping = false;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D { }
}

// Stand-in for the Unity engine's 2D physics: bodies with velocity, forces and gravity, and box
// colliders that report when they begin to overlap. No collision response.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        private Vector2 force;
        private float torque;

        // Forces and torques change the velocity at the next physics step, by force * step / mass.
        public void AddForce(Vector2 force) => this.force = new Vector2(this.force.x + force.x, this.force.y + force.y);
        public void AddTorque(float torque) => this.torque += torque;

        // Applies the step's forces and gravity, turns the body about z and returns where it moves to.
        internal Vector3 Integrate()
        {
            float step = Time.deltaTime;
            velocity = new Vector2(velocity.x + force.x * step / mass, velocity.y + (force.y / mass - 9.81f * gravityScale) * step);
            angularVelocity += torque * step / mass;
            force = Vector2.zero;
            torque = 0;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angularVelocity * step)) * transform.rotation;
            return transform.position + velocity * step;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        // host: the box's width and height, centred on the object.
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Vector3 center, Vector2 otherSize)
        {
            Vector3 position = transform.position;
            return System.Math.Abs(position.x - center.x) * 2 < size.x + otherSize.x && System.Math.Abs(position.y - center.y) * 2 < size.y + otherSize.y;
        }
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other) => collider = other;

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
    }
}

// Stands in for Unity's 2D physics in plain form: bodies move by their velocity, every collider is
// taken as a box, solid colliders that meet stop the moving bodies, and triggers report enter, stay
// and exit.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public bool freezeRotation;
        public float angularVelocity;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal abstract Vector2 halfSize { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 halfSize => new Vector2(size.x * System.Math.Abs(transform.lossyScale.x), size.y * System.Math.Abs(transform.lossyScale.y)) / 2;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        /// <summary>
        /// The circle is taken as a box whose half-width and half-height are the radius times each
        /// axis scale. Corners can therefore meet where Unity's true circles would not.
        /// </summary>
        internal override Vector2 halfSize => new Vector2(radius * System.Math.Abs(transform.lossyScale.x), radius * System.Math.Abs(transform.lossyScale.y));
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    internal static class Physics2DWorld
    {
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly List<(GameObject, string, object)> messages = new List<(GameObject, string, object)>();

        internal static void Reset() => touching.Clear();

        /// <summary>
        /// One step: the non-kinematic bodies move, solid pairs that meet are collisions (the moving
        /// bodies go back and stop), then the trigger pairs are looked at. A pair is looked at only
        /// where one of its colliders belongs to a moving body.
        /// </summary>
        internal static void Step(float deltaTime)
        {
            List<GameObject> active = SceneHost.Live().Where(o => o.activeInHierarchy).ToList();
            List<Collider2D> colliders = active.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var before = new Dictionary<Rigidbody2D, Vector3>();
            foreach (Rigidbody2D body in active.SelectMany(o => o.components.OfType<Rigidbody2D>()).Where(b => !b.isKinematic))
            {
                before[body] = body.transform.position;
                // Bodies move by velocity alone, with no gravity and no rotation, unlike Unity's
                // dynamic bodies.
                body.transform.position += body.velocity * deltaTime;
            }

            Dictionary<Collider2D, Rigidbody2D> bodies = colliders.ToDictionary(c => c, BodyOf);
            foreach ((Collider2D a, Collider2D b) in touching.ToList())
                if (!bodies.ContainsKey(a) || !bodies.ContainsKey(b))
                    Touch(a, b, "OnTriggerExit2D", false);

            bool Moving(Collider2D c) => bodies[c] != null && before.ContainsKey(bodies[c]);
            var pairs = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Two colliders of one body never meet.
                    if ((Moving(a) || Moving(b)) && (bodies[a] == null || bodies[a] != bodies[b]))
                        pairs.Add((a, b));
                }

            foreach ((Collider2D a, Collider2D b) in pairs.Where(p => !p.Item1.isTrigger && !p.Item2.isTrigger && Overlap(p.Item1, p.Item2)))
            {
                foreach (Rigidbody2D body in new[] { bodies[a], bodies[b] }.Where(body => body != null && before.ContainsKey(body)))
                {
                    // A solid hit puts each moving body back where it began the step and zeroes
                    // its velocity, and only OnCollisionEnter2D is sent. Unity resolves the
                    // contact, keeps sliding motion and also sends Stay and Exit.
                    body.transform.position = before[body];
                    body.velocity = Vector2.zero;
                }
                messages.Add((a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject }));
                messages.Add((b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject }));
            }

            foreach ((Collider2D a, Collider2D b) in pairs.Where(p => p.Item1.isTrigger || p.Item2.isTrigger))
            {
                bool was = touching.Contains((a, b)), now = Overlap(a, b);
                if (now || was)
                    Touch(a, b, now ? (was ? "OnTriggerStay2D" : "OnTriggerEnter2D") : "OnTriggerExit2D", now);
            }

            List<(GameObject, string, object)> sending = messages.ToList();
            messages.Clear();
            foreach ((GameObject target, string message, object other) in sending)
                if (target != null && target.activeInHierarchy)
                    foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
                        SceneHost.Send(behaviour, message, other);
        }

        static void Touch(Collider2D a, Collider2D b, string message, bool now)
        {
            if (now)
                touching.Add((a, b));
            else
                touching.Remove((a, b));
            messages.Add((a.gameObject, message, b));
            messages.Add((b.gameObject, message, a));
        }

        // A collider belongs to the Rigidbody2D on its object or on a parent.
        static Rigidbody2D BodyOf(Collider2D collider)
        {
            for (Transform t = collider.transform; t != null; t = t.parent)
            {
                Rigidbody2D body = t.gameObject.GetComponent<Rigidbody2D>();
                if (body != null)
                    return body;
            }
            return null;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            Vector2 ha = a.halfSize, hb = b.halfSize;
            return System.Math.Abs(pa.x - pb.x) < ha.x + hb.x && System.Math.Abs(pa.y - pb.y) < ha.y + hb.y;
        }
    }
}

// Stand-in for Unity's engine: no physics engine. Casts find nothing; a Rigidbody moves by its
// velocity each frame, pushed by its ConstantForce; contacts are delivered by the host (Host.Collide / Host.Trigger).
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        /// <summary>
        /// Always returns 0 in this stub, whatever layer names are passed, unlike Unity, which
        /// returns a bitmask with one bit set for each named layer.
        /// </summary>
        public static int GetMask(params string[] layerNames) { return 0; }
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        /// <summary>
        /// Always returns 0 in this stub, unlike Unity, which returns the index of the named layer,
        /// or -1 for a name that is not defined.
        /// </summary>
        public static int NameToLayer(string layerName) { return 0; }
    }

    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum RigidbodyConstraints { None = 0, FreezeRotation = 112, FreezeAll = 126 }
    public enum PhysicMaterialCombine { Average, Minimum, Multiply, Maximum }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
        public Collider thisCollider, otherCollider;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts = new ContactPoint[0];
        public Vector3 relativeVelocity;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        /// <summary>
        /// Every Raycast overload here reports no hit and leaves any hit info at its defaults,
        /// unlike Unity, which tests the ray against the scene's colliders.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction) { return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction q) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = new RaycastHit(); return false; }
        /// <summary>
        /// The RaycastAll and SphereCastAll overloads always return an empty array here, and the
        /// CheckSphere and OverlapSphere calls below find nothing either.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return new RaycastHit[0]; }
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance) { return new RaycastHit[0]; }
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask) { return new RaycastHit[0]; }
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction q) { return new RaycastHit[0]; }
        public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance, int layerMask) { return new RaycastHit[0]; }
        public static bool CheckSphere(Vector3 position, float radius, int layerMask) { return false; }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return new Collider[0]; }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) { return new Collider[0]; }
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which stops contacts between the two colliders.
        /// </summary>
        public static void IgnoreCollision(Collider a, Collider b) { }
        public static void IgnoreCollision(Collider a, Collider b, bool ignore) { }
    }

    public class PhysicMaterial : Object
    {
        public float dynamicFriction, staticFriction, bounciness;
        public PhysicMaterialCombine frictionCombine, bounceCombine;
        public PhysicMaterial() { }
        public PhysicMaterial(string name) { this.name = name; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial material, sharedMaterial;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
    }
    public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
    public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
    public class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f, height = 2f; public int direction = 1; }
    public class MeshCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, inertiaTensor = Vector3.one;
        public bool isKinematic, useGravity = true, detectCollisions = true, freezeRotation;
        public float mass = 1f, drag, angularDrag = 0.05f;
        public RigidbodyConstraints constraints;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            float dt = mode == ForceMode.Force || mode == ForceMode.Acceleration ? Time.fixedDeltaTime : 1f;
            float m = mode == ForceMode.Force || mode == ForceMode.Impulse ? mass : 1f;
            // The velocity changes at once, not at the next physics step as in Unity; for example,
            // a Force of (10,0,0) on a mass of 2 with a fixedDeltaTime of 0.02 adds 0.1 to
            // velocity.x.
            velocity += force * dt / m;
        }
        public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
        /// <summary>
        /// Torque is dropped here, and angularVelocity never changes, unlike Unity.
        /// </summary>
        public void AddTorque(Vector3 torque) { }
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
        public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
        public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float maxDistance, QueryTriggerInteraction q) { hitInfo = new RaycastHit(); return false; }
        public void WakeUp() { }
        public void Sleep() { velocity = Vector3.zero; }
    }

    public class ConstantForce : Component { public Vector3 force, relativeForce; public bool enabled = true; }
}

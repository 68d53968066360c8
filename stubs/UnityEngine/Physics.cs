// Stand-in for Unity's UnityEngine, not Unity: bodies, colliders, rays, animators and renderers.
// No physics runs here: bodies keep what scripts set, and the host delivers the contacts.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;

        public void AddForce(Vector3 force)
        {
            // Adds 0.02 times the force to the velocity at once, like one 0.02 s step on a mass of
            // 1; Unity applies the force in its next physics step and divides by the body's mass.
            velocity = velocity + 0.02f * force;
        }

        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;

        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public Transform transform { get { return gameObject.transform; } }
    }

    public class Camera : Behaviour
    {
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction / direction.magnitude;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        // the nearest collider box (position +- half the scale) the ray meets, leaving out one that holds its origin
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            foreach (GameObject gameObject in GameObject.scene)
            {
                if (gameObject.GetComponent<Collider>() == null) continue;
                Vector3 position = gameObject.transform.position, scale = gameObject.transform.localScale;
                float[] centre = { position.x, position.y, position.z };
                float[] half = { Mathf.Abs(scale.x) / 2, Mathf.Abs(scale.y) / 2, Mathf.Abs(scale.z) / 2 };
                float enter = 0, exit = float.MaxValue;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    float min = centre[i] - half[i], max = centre[i] + half[i];
                    inside = inside && origin[i] >= min && origin[i] <= max;
                    if (direction[i] == 0)
                    {
                        if (origin[i] < min || origin[i] > max) exit = -1;
                        continue;
                    }
                    float first = (min - origin[i]) / direction[i], second = (max - origin[i]) / direction[i];
                    enter = System.Math.Max(enter, System.Math.Min(first, second));
                    exit = System.Math.Min(exit, System.Math.Max(first, second));
                }
                if (!inside && enter <= exit && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo.transform = gameObject.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        private Dictionary<string, float> floats = new Dictionary<string, float>();
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetFloat(string name, float value) { floats[name] = value; }
        /// <summary>
        /// A name never set throws KeyNotFoundException here; Unity returns the parameter's value,
        /// or 0 with a warning.
        /// </summary>
        public float GetFloat(string name) { return floats[name]; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }
        public void SetTrigger(string name) { bools[name] = true; }
    }

    public class Renderer : Component
    {
        public bool isVisible;
        private Material instance;

        public Material material { get { return instance ?? (instance = new Material()); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class Material
    {
        private Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color color) { colors[name] = color; }
        public Color GetColor(string name) { return colors[name]; }
    }
}

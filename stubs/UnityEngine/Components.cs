// Stand-in for the game engine (UnityEngine): the built-in components this project's code uses.
// Nothing is drawn or heard; a body moves by its velocity and gravity, with no collision detection.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1f;
        public Vector3 velocity;

        /// <summary>A force over one physics step; a kinematic body takes none.</summary>
        public void AddForce(Vector3 force)
        {
            if (!isKinematic)
                velocity += force / mass * Time.fixedDeltaTime;
        }

        public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }
    }

    public class Rigidbody2D : Component { }
    public class Collider : Component { }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class MeshCollider : Collider { }
    public class Collider2D : Component { }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class EdgeCollider2D : Collider2D { }

    public class Texture : Object { }
    public class AudioClip : Object { }

    /// <summary>Shared by reference: copying an object does not copy its material.</summary>
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class SpriteRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Plays nothing.</summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The first active, enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return Host.SceneObjects().Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        /// <summary>A perspective view: z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            float halfHeight = MathF.Tan(fieldOfView * MathF.PI / 360f) * screen.z;
            float halfWidth = halfHeight * Screen.width / Screen.height;
            var local = new Vector3((screen.x / Screen.width * 2 - 1) * halfWidth, (screen.y / Screen.height * 2 - 1) * halfHeight, screen.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Vector3 relativeVelocity;

        public Transform transform { get { return gameObject.transform; } }
    }
}

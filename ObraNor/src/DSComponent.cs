/*
 * Extension methods that fetch a single component of a fixed type, such as a rigidbody, collider,
 * sprite renderer or UI element, from a GameObject or a Transform, plus a get-or-add helper. Each
 * typed accessor's GameObject overload forwards to its Transform overload, which does the
 * GetComponent lookup, so both routes give the same result. The get-or-add helper runs the other
 * way: its Transform overload forwards to the GameObject one. No state is kept between calls.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ObraNor
{
    public static class DSComponent
    {

        #region GameObject
        /// <summary>
        /// return Component if exists else return added Component
        /// </summary>
        /// <typeparam name="T"> Component type </typeparam>
        /// <returns> Component </returns>
        public static T DSGetComponentOrCreate<T>(this GameObject obj) where T : Component
        {
            // GetComponent looks only at this object, not its children or parents, and if several
            // components of type T are attached, only one of them is returned.
            T component = obj.GetComponent<T>();
            // Unity's overloaded equality treats a component that has been destroyed as null, so
            // that case also leads to a fresh component being added; obj.gameObject on a
            // GameObject is the object itself.
            if (component == null)
                component = obj.gameObject.AddComponent<T>();
            return component;
        }

        /// <summary>
        /// return Component if exists else return added Component
        /// </summary>
        /// <typeparam name="T"> Component type </typeparam>
        /// <returns> Component </returns>
        public static T DSGetComponentOrCreate<T>(this Transform obj) where T : Component
        {
            // Forwards to the GameObject overload, so a missing component is added to the
            // Transform's own GameObject.
            return DSGetComponentOrCreate<T>(obj.gameObject);
        }

        /// <summary>
        /// Goes through the Transform overload, so changing the lookup there covers both entry
        /// points.
        /// </summary>
        public static Rigidbody DSRigidbody(this GameObject obj)
        {
            return obj.transform.DSRigidbody();
        }

        /// <summary>
        /// Returns null when no Rigidbody is attached; the accessors below follow the same pattern
        /// and never add a component.
        /// </summary>
        public static Rigidbody DSRigidbody(this Transform obj)
        {
            return obj.GetComponent<Rigidbody>();
        }

        public static Rigidbody2D DSRigidbody2D(this GameObject obj)
        {
            return obj.transform.DSRigidbody2D();
        }

        public static Rigidbody2D DSRigidbody2D(this Transform obj)
        {
            return obj.GetComponent<Rigidbody2D>();
        }

        public static BoxCollider DSBoxCollider(this GameObject obj)
        {
            return obj.transform.DSBoxCollider();
        }

        public static BoxCollider DSBoxCollider(this Transform obj)
        {
            return obj.GetComponent<BoxCollider>();
        }

        public static BoxCollider2D DSBoxCollider2D(this GameObject obj)
        {
            return obj.transform.DSBoxCollider2D();
        }

        public static BoxCollider2D DSBoxCollider2D(this Transform obj)
        {
            return obj.GetComponent<BoxCollider2D>();
        }

        public static SphereCollider DSSphereCollider(this GameObject obj)
        {
            return obj.transform.DSSphereCollider();
        }

        public static SphereCollider DSSphereCollider(this Transform obj)
        {
            return obj.GetComponent<SphereCollider>();
        }

        public static CapsuleCollider DSCapsuleCollider(this GameObject obj)
        {
            return obj.transform.DSCapsuleCollider();
        }

        public static CapsuleCollider DSCapsuleCollider(this Transform obj)
        {
            return obj.GetComponent<CapsuleCollider>();
        }

        public static CircleCollider2D DSCircleCollider2D(this GameObject obj)
        {
            return obj.transform.DSCircleCollider2D();
        }

        public static CircleCollider2D DSCircleCollider2D(this Transform obj)
        {
            return obj.GetComponent<CircleCollider2D>();
        }

        public static EdgeCollider2D DSEdgeCollider2D(this GameObject obj)
        {
            return obj.transform.DSEdgeCollider2D();
        }

        public static EdgeCollider2D DSEdgeCollider2D(this Transform obj)
        {
            return obj.GetComponent<EdgeCollider2D>();
        }

        public static MeshCollider DSMeshCollider(this GameObject obj)
        {
            return obj.transform.DSMeshCollider();
        }

        public static MeshCollider DSMeshCollider(this Transform obj)
        {
            return obj.GetComponent<MeshCollider>();
        }

        public static SpriteRenderer DSSpriteRenderer(this GameObject obj)
        {
            return obj.transform.DSSpriteRenderer();
        }

        public static SpriteRenderer DSSpriteRenderer(this Transform obj)
        {
            return obj.GetComponent<SpriteRenderer>();
        }

        /// <summary>
        /// Text, Button and Image are the UnityEngine.UI components, so these lookups find UI
        /// elements rather than a TextMesh.
        /// </summary>
        public static Text DSText(this GameObject obj)
        {
            return obj.transform.DSText();
        }

        public static Text DSText(this Transform obj)
        {
            return obj.GetComponent<Text>();
        }

        public static Button DSButton(this GameObject obj)
        {
            return obj.transform.DSButton();
        }

        public static Button DSButton(this Transform obj)
        {
            return obj.GetComponent<Button>();
        }

        public static Image DSImage(this GameObject obj)
        {
            return obj.transform.DSImage();
        }

        public static Image DSImage(this Transform obj)
        {
            return obj.GetComponent<Image>();
        }


        #endregion
    }
}

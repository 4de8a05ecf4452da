/*
 * Static helpers for finding, cloning, destroying and toggling GameObjects. The copy overloads
 * taking a GameObject forward to the matching Transform overloads, which call Instantiate and hand
 * back the clone's GameObject. The two search helpers differ in scope: the tag search sees only
 * active objects, while the component search walks every loaded GameObject.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace ObraNor
{
    public static class DSGameObject
    {

        /// <summary>
        /// Destroy all GameObjects with tag
        /// </summary>
        public static int DSDestroyGameObjectsWithTag(String tag)
        {
            // Only active objects carrying the tag are found, and Unity throws if the tag is not
            // defined in the project.
            GameObject[] objects = GameObject.FindGameObjectsWithTag(tag);
            int nr = objects.Length;
            if (objects.Length == 0)
                return nr;

            foreach (GameObject item in objects)
            {
                // Destroy is deferred until later in the frame, so the objects still exist when
                // the count is returned.
                UnityEngine.Object.Destroy(item);
            }
            return nr;
        }

        /// <summary>
        /// copies GameObject
        /// </summary>
        public static GameObject DSCopyGameObject(this GameObject obj)
        {
            return obj.transform.DSCopyGameObject();
        }

        /// <summary>
        /// copies GameObject
        /// </summary>
        public static GameObject DSCopyGameObject(this Transform obj)
        {
            // Cloning the Transform clones its whole GameObject with its children, keeping the
            // source's position and rotation.
            Transform copy = GameObject.Instantiate(obj);
            return copy.gameObject;
        }

        /// <summary>
        /// copies GameObject and Set the Transform
        /// </summary>
        public static GameObject DSCopyGameObject(this GameObject obj, Vector3 position)
        {
            return obj.transform.DSCopyGameObject(position);
        }

        /// <summary>
        /// copies GameObject and Set the Transform
        /// </summary>
        public static GameObject DSCopyGameObject(this Transform obj, Vector3 position)
        {
            // The rotation is reset to identity, not copied from the source; the overload with a
            // rotation argument keeps a chosen one.
            var copy = GameObject.Instantiate(obj, position, Quaternion.identity) as Transform;
            return copy.gameObject;
        }

        /// <summary>
        /// copies a GameObject and Set the Transform.
        /// </summary>
        public static GameObject DSCopyGameObject(this GameObject obj, Vector3 position, Quaternion rotation)
        {
            return obj.transform.DSCopyGameObject(position, rotation);
        }

        /// <summary>
        /// copies a GameObject and Set the Transform.
        /// </summary>
        public static GameObject DSCopyGameObject(this Transform obj, Vector3 position, Quaternion rotation)
        {
            var copy = GameObject.Instantiate(obj, position, rotation) as Transform;
            return copy.gameObject;
        }

        /// <summary>
        /// find GameObjects with component
        /// </summary>
        public static IList<GameObject> DSFindGameObjectWithComponent<T>() where T : Component
        {
            List<GameObject> list = new List<GameObject>();

            // FindObjectsOfTypeAll also returns inactive objects and loaded assets such as
            // prefabs, so the list can hold objects outside any scene; when nothing matches, the
            // result is an empty list, not null.
            GameObject[] allGameObjects = Resources.FindObjectsOfTypeAll<GameObject>();
            foreach (GameObject item in allGameObjects)
            {
                T component = item.GetComponent<T>();
                if (component != null)
                    list.Add(item);
            }

            return list;
        }

        public static Transform DSFindChild(this GameObject obj, string name)
        {
            // Returns null when no child matches the name.
            Transform child = obj.transform.FindChild(name);
            return child;
        }

        public static void DSSetActive(this Transform obj, bool active)
        {
            obj.gameObject.SetActive(active);
        }

        public static void DSSetActiveIfExists(this Transform obj, bool active)
        {
            // Unity's equality also treats a destroyed Transform as null, so that case is skipped
            // rather than throwing.
            if (obj == null)
                return;
            obj.gameObject.SetActive(active);
        }

    }
}

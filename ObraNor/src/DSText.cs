/*
 * Extension methods that set the string of a UI Text component on a GameObject or a Transform. All
 * of them route to the Transform overload, which takes an optional flag for adding the component.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace ObraNor
{
    public static class DSText
    {
        #region GameObject
        public static void DSSetUIText(this GameObject obj, String value)
        {
            obj.DSSetUIText(value, false);
        }

        public static void DSSetUIText(this GameObject obj, String value, bool create)
        {
            obj.transform.DSSetUIText(value, create);
        }
        #endregion
        #region Transform
        public static void DSSetUIText(this Transform obj, String value)
        {
            obj.DSSetUIText(value, false);
        }

        public static void DSSetUIText(this Transform obj, String value, bool create)
        {
            Text text = obj.GetComponent<Text>();
            // Without create, the object must already carry a Text, since a missing one is not
            // added before the assignment.
            if (text == null & create)
                text = obj.gameObject.AddComponent<Text>();
            text.text = value;
        }
        #endregion
    }
}

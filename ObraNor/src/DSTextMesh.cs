using UnityEngine;
using System;
using UnityEngine.UI;

namespace ObraNor
{
    /// <summary>
    /// Sets in-world TextMesh text.
    /// </summary>
    public static class DSTextMesh
    {
        #region GameObject
        public static void DSSetTextMeshText(this GameObject obj, String value)
        {
            obj.DSSetTextMeshText(value, false);
        }

        public static void DSSetTextMeshText(this GameObject obj, String value, bool create)
        {
            obj.transform.DSSetTextMeshText(value, create);
        }
        #endregion
        #region Transform
        public static void DSSetTextMeshText(this Transform obj, String value)
        {
            obj.DSSetTextMeshText(value, false);
        }

        public static void DSSetTextMeshText(this Transform obj, String value, bool create)
        {
            // The create flag is ignored: a TextMesh is always added when missing, and a destroyed
            // one counts as missing.
            TextMesh text = obj.DSGetComponentOrCreate<TextMesh>();
            text.text = value;
        }
        #endregion
    }
}

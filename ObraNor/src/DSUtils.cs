/*
 * Static helpers for hex colours, lenient integer parsing, string or integer to enum conversion
 * with an optional fallback, and a coroutine wait measured in real time. The methods share no
 * state; failed enum conversions become the given default or a DSException.
 */
using System;
using System.Collections;
using System.Globalization;
using ObraNor.Utils.Core;
using UnityEngine;

namespace ObraNor
{
    public static class DSUtils
    {
        #region Color

        /// <summary>
        /// Retrieves the HEX to be used on U.I elements color in the format of (FFFFFF/F) and converts it to 'Color' format.
        /// </summary>
        /// <param name="hex">HEX color in standard format (FFFFFF)</param>
        /// <returns>Returns a 'Color' value.</returns>
        public static Color ColorFromHex(string hex)
        {
            // Characters 0-1, 2-3 and 4-5 are red, green and blue: "FF8000" gives 255, 128 and 0,
            // alpha is fixed at 255, and characters past the sixth are ignored. A leading '#' or
            // fewer than six characters makes parsing throw.
            byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
            byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
            byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);

            return new Color32(r, g, b, 255);
        }

        #endregion

        #region Parse

        public static int? ToInt(this object obj, int? defaultValue = null)
        {
            // The text of obj.ToString() is parsed, so "42" gives 42 while "4.2" or "abc" give
            // defaultValue; a null obj throws before parsing.
            var success = int.TryParse(obj.ToString(), out int result);
            return success ? result : defaultValue;
        }

        #endregion

        #region Enum

        public static T ToEnum<T>(this string value) where T : struct, IConvertible
        {
            return value.ToEnum<T>(null);
        }

        public static T ToEnum<T>(this string value, T? defaultValue) where T : struct, IConvertible
        {
            try
            {
                // These checks throw inside the try, so the catch turns them into the default or a
                // DSException. Enum.Parse here is case-sensitive and also accepts numeric strings.
                if (string.IsNullOrEmpty(value))
                    throw new DSException("Value cannot be null");

                if (!typeof(T).IsEnum)
                    throw new DSException("'T' must be an enumerated type");

                return (T)Enum.Parse(typeof(T), value);
            }
            catch
            {
                if (defaultValue.HasValue)
                    return defaultValue.Value;

                throw new DSException($"Cannot cast '{value}' to enum of type '{typeof(T)}'");
            }
        }

        public static T ToEnum<T>(this int value) where T : struct, IConvertible
        {
            return value.ToEnum<T>(null);
        }

        public static T ToEnum<T>(this int value, T? defaultValue) where T : struct, IConvertible
        {
            try
            {
                if (!typeof(T).IsEnum)
                    throw new DSException("'T' must be an enumerated type");

                // Enum.ToObject does not require the number to name a defined member, so 99
                // becomes an unnamed value; the catch is reached only when T is not an enum.
                return (T)Enum.ToObject(typeof(T), value);
            }
            catch
            {
                if (defaultValue.HasValue)
                    return defaultValue.Value;

                throw new DSException($"Cannot cast '{value}' to enum of type '{typeof(T)}'");
            }
        }

        #endregion Enum

        #region Coroutine

        /// <summary>
        /// Performs a wait time. This works for 'WaitForSeconds' in non-steady frame rates (yield return null)
        /// </summary>
        /// <param name="seconds">Time to wait.</param>
        public static IEnumerator DSWait(float seconds)
        {
            var startTime = Time.realtimeSinceStartup;
            // Elapsed time comes from realtimeSinceStartup, so Time.timeScale does not stretch it;
            // the loop ends on the first frame at or past seconds, and zero or negative seconds
            // end without yielding.
            while (Time.realtimeSinceStartup - startTime < seconds)
                yield return null;
        }

        #endregion
    }
}

/*
 * Stores typed values (bools, colours, 2D and 3D vectors, quaternions, enums, and arrays and lists
 * of these) in Unity's PlayerPrefs by breaking each one into plain int, float or string entries.
 * Each kind builds its own keys from a format template around the caller's name, so one name can
 * hold one value of every kind without them overwriting each other. An array is saved as a length
 * key plus one key per element. Vector, quaternion and colour arrays pass an element name built
 * from the array name to the single-value setters, so each element spreads into its own component
 * keys. List methods convert to and from the array methods, and DeleteKey and HasKey walk the same
 * templates, so adding a kind means touching set, get, delete and has together.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace ObraNor
{
    /// <summary>
    /// All members are static and the fields are constants, so every value lives in PlayerPrefs
    /// itself and any code reading the same key strings sees the same data.
    /// </summary>
    public static class DSPlayerPrefs
    {
        private const string Prefix = "DSUtils";

        /// <summary>
        /// Single-value templates take the caller's name as {0}, so a bool named "sound" is stored
        /// as the int key DSUtils_bool_sound.
        /// </summary>
        private const string Bool = "DSUtils_bool_{0}";

        /// <summary>
        /// A colour is split into four float keys, one per channel, so writing or reading it
        /// touches all four; a channel that was never written reads back as 0.
        /// </summary>
        private const string ColorR = "DSUtils_color_r_{0}";
        private const string ColorG = "DSUtils_color_g_{0}";
        private const string ColorB = "DSUtils_color_b_{0}";
        private const string ColorA = "DSUtils_color_a_{0}";

        /// <summary>
        /// Vector3 and Vector2 have separate templates, so a Vector2 and a Vector3 saved under the
        /// same name never share component keys.
        /// </summary>
        private const string Vector3X = "DSUtils_vector3_x_{0}";
        private const string Vector3Y = "DSUtils_vector3_y_{0}";
        private const string Vector3Z = "DSUtils_vector3_z_{0}";

        private const string Vector2X = "DSUtils_vector2_x_{0}";
        private const string Vector2Y = "DSUtils_vector2_y_{0}";

        /// <summary>
        /// The quaternion's raw x, y, z and w are stored as they are, and nothing here normalises
        /// them when they are read back.
        /// </summary>
        private const string QuaternionX = "DSUtils_quaternion_x_{0}";
        private const string QuaternionY = "DSUtils_quaternion_y_{0}";
        private const string QuaternionZ = "DSUtils_quaternion_z_{0}";
        private const string QuaternionW = "DSUtils_quaternion_w_{0}";

        /// <summary>
        /// An enum is kept as a single string key rather than as an int.
        /// </summary>
        private const string Enum = "DSUtils_enum_{0}";

        private const string IntArrayLength = "DSUtils_intArray_length_{0}";
        /// <summary>
        /// Element templates take the index as {0} and the name as {1}, so element 2 of "scores" is
        /// DSUtils_intArray_2_scores, while its length sits under DSUtils_intArray_length_scores.
        /// </summary>
        private const string IntArray = "DSUtils_intArray_{0}_{1}";

        private const string StringArrayLength = "DSUtils_stringArray_length_{0}";
        private const string StringArray = "DSUtils_stringArray_{0}_{1}";

        private const string FloatArrayLength = "DSUtils_floatArray_length_{0}";
        private const string FloatArray = "DSUtils_floatArray_{0}_{1}";

        private const string BoolArrayLength = "DSUtils_boolArray_length_{0}";
        private const string BoolArray = "DSUtils_boolArray_{0}_{1}";

        private const string Vector3ArrayLength = "DSUtils_vector3Array_length_{0}";
        /// <summary>
        /// This key is never written directly. It serves as a name handed to DSSetVector3, so
        /// element 0 of "path" ends up in DSUtils_vector3_x_DSUtils_vector3Array_0_path and its y
        /// and z siblings.
        /// </summary>
        private const string Vector3Array = "DSUtils_vector3Array_{0}_{1}";

        private const string Vector2ArrayLength = "DSUtils_vector2Array_length_{0}";
        private const string Vector2Array = "DSUtils_vector2Array_{0}_{1}";

        private const string QuaternionArrayLength = "DSUtils_quaternionArray_length_{0}";
        private const string QuaternionArray = "DSUtils_quaternionArray_{0}_{1}";

        private const string ColorArrayLength = "DSUtils_colorArray_length_{0}";
        private const string ColorArray = "DSUtils_colorArray_{0}_{1}";

        #region PlayerPrefs Extenstion
        /// <summary>
        /// Clears every PlayerPrefs entry of the application, including entries that were not
        /// written through this class.
        /// </summary>
        public static void DeleteAll()
        {
            PlayerPrefs.DeleteAll();
        }
		
		/// <summary>
		/// Removes the plain key and every typed single-value key for this name. For each array
		/// kind, it also removes the element keys up to the stored length (for vector, quaternion
		/// and colour elements, their nested component keys), then the length key.
		/// </summary>
		public static void DeleteKey(string key)
        {
		    // The untyped key covers values written through the plain SetInt, SetFloat and
		    // SetString wrappers below.
		    PlayerPrefs.DeleteKey(key);
			PlayerPrefs.DeleteKey(string.Format(Bool, key));
			PlayerPrefs.DeleteKey(string.Format(ColorR, key));
			PlayerPrefs.DeleteKey(string.Format(ColorG, key));
			PlayerPrefs.DeleteKey(string.Format(ColorB, key));
			PlayerPrefs.DeleteKey(string.Format(ColorA, key));
			PlayerPrefs.DeleteKey(string.Format(Vector3X, key));
			PlayerPrefs.DeleteKey(string.Format(Vector3Y, key));
			PlayerPrefs.DeleteKey(string.Format(Vector3Z, key));
			PlayerPrefs.DeleteKey(string.Format(Vector2X, key));
			PlayerPrefs.DeleteKey(string.Format(Vector2Y, key));
			PlayerPrefs.DeleteKey(string.Format(QuaternionX, key));
			PlayerPrefs.DeleteKey(string.Format(QuaternionY, key));
			PlayerPrefs.DeleteKey(string.Format(QuaternionZ, key));
			PlayerPrefs.DeleteKey(string.Format(QuaternionW, key));
			PlayerPrefs.DeleteKey(string.Format(Enum, key));

			// Array
			int length;
			// The length has to be read before its key is removed because it bounds the element
			// loop; when no length key exists GetInt returns 0 and the loop does nothing.
			length = PlayerPrefs.GetInt(string.Format(IntArrayLength, key));
			for (var i = 0; i < length; i++)
                PlayerPrefs.DeleteKey(string.Format(IntArray, i, key));
			PlayerPrefs.DeleteKey(string.Format(IntArrayLength, key));

			length = PlayerPrefs.GetInt(string.Format(StringArrayLength, key));
			for (var i = 0; i < length; i++)
                PlayerPrefs.DeleteKey(string.Format(StringArray, i, key));
			PlayerPrefs.DeleteKey(string.Format(StringArrayLength, key));

			length = PlayerPrefs.GetInt(string.Format(FloatArrayLength, key));
			for (var i = 0; i < length; i++)
                PlayerPrefs.DeleteKey(string.Format(FloatArray, i, key));
			PlayerPrefs.DeleteKey(string.Format(FloatArrayLength, key));
			
			length = PlayerPrefs.GetInt(string.Format(BoolArrayLength, key));
			for (var i = 0; i < length; i++)
                PlayerPrefs.DeleteKey(string.Format(BoolArray, i, key));
			PlayerPrefs.DeleteKey(string.Format(BoolArrayLength, key));

			length = PlayerPrefs.GetInt(string.Format(Vector3ArrayLength, key));
			// Each element name goes back through DeleteKey rather than straight to
			// PlayerPrefs.DeleteKey because the element lives in component keys derived from that
			// name. The nested call finds no array length keys for the element name, reads 0 for
			// each, and so stops there.
			for (var i = 0; i < length; i++)
                DeleteKey(string.Format(Vector3Array, i, key));
			PlayerPrefs.DeleteKey(string.Format(Vector3ArrayLength, key));

			length = PlayerPrefs.GetInt(string.Format(Vector2ArrayLength, key));
			for (var i = 0; i < length; i++)
                DeleteKey(string.Format(Vector2Array, i, key));
			PlayerPrefs.DeleteKey(string.Format(Vector2ArrayLength, key));

			length = PlayerPrefs.GetInt(string.Format(QuaternionArrayLength, key));
			for (var i = 0; i < length; i++)
                DeleteKey(string.Format(QuaternionArray, i, key));
			PlayerPrefs.DeleteKey(string.Format(QuaternionArrayLength, key));
			
			length = PlayerPrefs.GetInt(string.Format(ColorArrayLength, key));
			for (var i = 0; i < length; i++)
                DeleteKey(string.Format(ColorArray, i, key));
			PlayerPrefs.DeleteKey(string.Format(ColorArrayLength, key));
        }
		
		/// <summary>
		/// These wrappers pass the key through unchanged, so they never reach the typed DSUtils_
		/// keys that the DS methods write.
		/// </summary>
		public static float GetFloat(string key)
        {
		    return PlayerPrefs.GetFloat(key);
		}

        /// <summary>
        /// DefaultValueAttribute is only metadata and does not make the parameter optional, so
        /// callers must pass defaultValue or use the one-argument overload.
        /// </summary>
        public static float GetFloat(string key, [System.ComponentModel.DefaultValueAttribute("0.0F")] float defaultValue)
        {
		    return PlayerPrefs.GetFloat(key, defaultValue);
		}

        public static int GetInt(string key)
        {
		    return PlayerPrefs.GetInt(key);
		}

        public static int GetInt(string key, [System.ComponentModel.DefaultValueAttribute("0")] int defaultValue)
        {
		    return PlayerPrefs.GetInt(key, defaultValue);
		}

        public static string GetString(string key)
        {
		    return PlayerPrefs.GetString(key);
		}

        public static string GetString(string key, [System.ComponentModel.DefaultValueAttribute("\"\"")] string defaultValue)
        {
		    return PlayerPrefs.GetString(key, defaultValue);
		}

        public static bool HasKey(string key)
        {
            // Returns true if the plain key, any single-value component key, or any array length
            // key exists; array element keys are not checked. A vector counts as present even when
            // only one component, such as Vector3X, has been written.
            return PlayerPrefs.HasKey(key) ||
                   PlayerPrefs.HasKey(string.Format(Bool, key)) ||
                   PlayerPrefs.HasKey(string.Format(ColorR, key)) ||
                   PlayerPrefs.HasKey(string.Format(ColorG, key)) ||
                   PlayerPrefs.HasKey(string.Format(ColorB, key)) ||
                   PlayerPrefs.HasKey(string.Format(ColorA, key)) ||
                   PlayerPrefs.HasKey(string.Format(Vector3X, key)) ||
                   PlayerPrefs.HasKey(string.Format(Vector3Y, key)) ||
                   PlayerPrefs.HasKey(string.Format(Vector3Z, key)) ||
                   PlayerPrefs.HasKey(string.Format(Vector2X, key)) ||
                   PlayerPrefs.HasKey(string.Format(Vector2Y, key)) ||
                   PlayerPrefs.HasKey(string.Format(QuaternionX, key)) ||
                   PlayerPrefs.HasKey(string.Format(QuaternionY, key)) ||
                   PlayerPrefs.HasKey(string.Format(QuaternionZ, key)) ||
                   PlayerPrefs.HasKey(string.Format(QuaternionW, key)) ||
                   PlayerPrefs.HasKey(string.Format(Enum, key)) ||
                   
                   // Array
                   PlayerPrefs.HasKey(string.Format(IntArrayLength, key)) ||
                   PlayerPrefs.HasKey(string.Format(StringArrayLength, key)) ||
                   PlayerPrefs.HasKey(string.Format(FloatArrayLength, key)) ||
                   PlayerPrefs.HasKey(string.Format(BoolArrayLength, key)) ||
                   PlayerPrefs.HasKey(string.Format(Vector3ArrayLength, key)) ||
                   PlayerPrefs.HasKey(string.Format(Vector2ArrayLength, key)) ||
                   PlayerPrefs.HasKey(string.Format(QuaternionArrayLength, key)) ||
                   PlayerPrefs.HasKey(string.Format(ColorArrayLength, key));
		}
		
		/// <summary>
		/// Writes pending PlayerPrefs changes to disk.
		/// </summary>
		public static void Save()
        {
		    PlayerPrefs.Save();
		}
		
		public static void SetFloat(string key, float value)
        {
		    PlayerPrefs.SetFloat(key, value);
		}
		
		public static void SetInt(string key, int value)
        {
		    PlayerPrefs.SetInt(key, value);
		}
		
		public static void SetString(string key, string value)
        {
		    PlayerPrefs.SetString(key, value);
		}
        #endregion
		
		
        #region Single value
        public static void DSSetBool(string name, bool value)
        {
            // true is stored as 1 and false as 0 under the bool template, not under the plain key.
            PlayerPrefs.SetInt(string.Format(Bool, name), value ? 1 : 0);
        }

        public static bool DSGetBool(string name, bool defaultValue = false)
        {
            // The default is mapped the same way, so a missing key gives back defaultValue. Only a
            // stored 1 reads as true; any other int, such as 2, reads as false.
            var result = PlayerPrefs.GetInt(string.Format(Bool, name), defaultValue ? 1 : 0);
            return result == 1;
        }

        public static void DSSetColor(string name, Color color)
        {
            PlayerPrefs.SetFloat(string.Format(ColorR, name), color.r);
            PlayerPrefs.SetFloat(string.Format(ColorG, name), color.g);
            PlayerPrefs.SetFloat(string.Format(ColorB, name), color.b);
            PlayerPrefs.SetFloat(string.Format(ColorA, name), color.a);
        }

        /// <summary>
        /// There is no default parameter: a colour that was never stored comes back as (0, 0, 0, 0)
        /// because each missing channel reads as 0.
        /// </summary>
        public static Color DSGetColor(string name)
        {
            var r = PlayerPrefs.GetFloat(string.Format(ColorR, name));
            var g = PlayerPrefs.GetFloat(string.Format(ColorG, name));
            var b = PlayerPrefs.GetFloat(string.Format(ColorB, name));
            var a = PlayerPrefs.GetFloat(string.Format(ColorA, name));

            return new Color(r, g, b, a);
        }

        public static void DSSetVector3(string name, Vector3 vector)
        {
            PlayerPrefs.SetFloat(string.Format(Vector3X, name), vector.x);
            PlayerPrefs.SetFloat(string.Format(Vector3Y, name), vector.y);
            PlayerPrefs.SetFloat(string.Format(Vector3Z, name), vector.z);
        }

        /// <summary>
        /// A missing vector comes back as (0, 0, 0), and a partly written one keeps its stored
        /// components with 0 for the rest.
        /// </summary>
        public static Vector3 DSGetVector3(string name)
        {
            var x = PlayerPrefs.GetFloat(string.Format(Vector3X, name));
            var y = PlayerPrefs.GetFloat(string.Format(Vector3Y, name));
            var z = PlayerPrefs.GetFloat(string.Format(Vector3Z, name));

            return new Vector3(x, y, z);
        }

        public static void DSSetVector2(string name, Vector2 vector)
        {
            PlayerPrefs.SetFloat(string.Format(Vector2X, name), vector.x);
            PlayerPrefs.SetFloat(string.Format(Vector2Y, name), vector.y);
        }

        public static Vector2 DSGetVector2(string name)
        {
            var x = PlayerPrefs.GetFloat(string.Format(Vector2X, name));
            var y = PlayerPrefs.GetFloat(string.Format(Vector2Y, name));

            return new Vector2(x, y);
        }

        public static void DSSetQuaternion(string name, Quaternion quaternion)
        {
            PlayerPrefs.SetFloat(string.Format(QuaternionX, name), quaternion.x);
            PlayerPrefs.SetFloat(string.Format(QuaternionY, name), quaternion.y);
            PlayerPrefs.SetFloat(string.Format(QuaternionZ, name), quaternion.z);
            PlayerPrefs.SetFloat(string.Format(QuaternionW, name), quaternion.w);
        }

        /// <summary>
        /// A quaternion that was never stored comes back as (0, 0, 0, 0), not as
        /// Quaternion.identity.
        /// </summary>
        public static Quaternion DSGetQuaternion(string name)
        {
            var x = PlayerPrefs.GetFloat(string.Format(QuaternionX, name));
            var y = PlayerPrefs.GetFloat(string.Format(QuaternionY, name));
            var z = PlayerPrefs.GetFloat(string.Format(QuaternionZ, name));
            var w = PlayerPrefs.GetFloat(string.Format(QuaternionW, name));

            return new Quaternion(x, y, z, w);
        }

        /// <summary>
        /// The constraint accepts any IConvertible struct, not only enums; the value is written
        /// through its invariant-culture text form, so the stored string does not depend on the
        /// current culture.
        /// </summary>
        public static void DSSetEnum<T>(string name, T value) where T : struct, IConvertible
        {
            PlayerPrefs.SetString(string.Format(Enum, name), value.ToString(CultureInfo.InvariantCulture));
        }

        public static T DSGetEnum<T>(string name, T defaultValue) where T : struct, IConvertible
        {
            // Passing null as the default makes an absent key and a stored empty string both
            // return defaultValue; any other text is converted by DSUtils.ToEnum<T>.
            var stringValue = PlayerPrefs.GetString(string.Format(Enum, name), null);
            return string.IsNullOrEmpty(stringValue) ? defaultValue : DSUtils.ToEnum<T>(stringValue);
        }
        #endregion

        #region Array value
        public static void DSSetIntArray(string name, int[] values)
        {
            // The length is written first, then elements go to indices 0 to n-1 in enumeration
            // order. Reads stop at the stored length, so after a shorter array replaces a longer
            // one, the earlier elements beyond the new length are not returned.
            PlayerPrefs.SetInt(string.Format(IntArrayLength, name), values.Length);
            var index = 0;
            foreach (var value in values)
            {
                PlayerPrefs.SetInt(string.Format(IntArray, index, name), value);
                index++;
            }
        }

        public static int[] DSGetIntArray(string name)
        {
            // The default of -1 marks a missing length. The <= 0 test returns null both for that
            // case and for a stored empty array, so writing an empty array reads back as null
            // rather than as an empty one.
            var arrayLength = PlayerPrefs.GetInt(string.Format(IntArrayLength, name), -1);
            if (arrayLength <= 0) return null;
            var intArray = new int[arrayLength];
            for (int i = 0; i < arrayLength; i++)
            {
                // An element key that is missing inside the stored length reads as 0.
                intArray[i] = PlayerPrefs.GetInt(string.Format(IntArray, i, name));
            }
            return intArray;
        }

        public static void DSSetStringArray(string name, string[] values)
        {
            PlayerPrefs.SetInt(string.Format(StringArrayLength, name), values.Length);
            var index = 0;
            foreach (var value in values)
            {
                PlayerPrefs.SetString(string.Format(StringArray, index, name), value);
                index++;
            }
        }

        public static string[] DSGetStringArray(string name)
        {
            var arrayLength = PlayerPrefs.GetInt(string.Format(StringArrayLength, name), -1);
            if (arrayLength <= 0) return null;
            var stringArray = new string[arrayLength];
            for (int i = 0; i < arrayLength; i++)
            {
                // A missing element reads as PlayerPrefs' default empty string, not as null.
                stringArray[i] = PlayerPrefs.GetString(string.Format(StringArray, i, name));
            }
            return stringArray;
        }

        public static void DSSetFloatArray(string name, float[] values)
        {
            PlayerPrefs.SetInt(string.Format(FloatArrayLength, name), values.Length);
            var index = 0;
            foreach (var value in values)
            {
                PlayerPrefs.SetFloat(string.Format(FloatArray, index, name), value);
                index++;
            }
        }

        public static float[] DSGetFloatArray(string name)
        {
            var arrayLength = PlayerPrefs.GetInt(string.Format(FloatArrayLength, name), -1);
            if (arrayLength <= 0) return null;
            var floatArray = new float[arrayLength];
            for (int i = 0; i < arrayLength; i++)
            {
                floatArray[i] = PlayerPrefs.GetFloat(string.Format(FloatArray, i, name));
            }
            return floatArray;
        }

        public static void DSSetBoolArray(string name, bool[] values)
        {
            PlayerPrefs.SetInt(string.Format(BoolArrayLength, name), values.Length);
            var index = 0;
            foreach (var value in values)
            {
                // Elements are stored as 1 or 0 ints under the bool-array template, apart from the
                // keys DSSetBool uses for the same name.
                PlayerPrefs.SetInt(string.Format(BoolArray, index, name), value ? 1 : 0);
                index++;
            }
        }

        public static bool[] DSGetBoolArray(string name)
        {
            var arrayLength = PlayerPrefs.GetInt(string.Format(BoolArrayLength, name), -1);
            if (arrayLength <= 0) return null;
            var boolArray = new bool[arrayLength];
            for (int i = 0; i < arrayLength; i++)
            {
                // Only a stored 1 reads as true, matching DSGetBool.
                boolArray[i] = PlayerPrefs.GetInt(string.Format(BoolArray, i, name)) == 1;
            }
            return boolArray;
        }
        #endregion

        #region List
        public static void DSSetIntList(string name, System.Collections.Generic.IList<int> values)
        {
            // The list is copied to an array and stored exactly like one, so a list and an array
            // of the same name share keys, and DSGetIntArray reads what DSSetIntList wrote.
            DSSetIntArray(name, values.ToArray());
        }

        public static System.Collections.Generic.IList<int> DSGetIntList(string name)
        {
            // The array is copied into a new List<int>, so unlike the special-array getters below,
            // the result can grow and shrink.
            return DSGetIntArray(name).ToList();
        }

        public static void DSSetStringList(string name, System.Collections.Generic.IList<string> values)
        {
            DSSetStringArray(name, values.ToArray());
        }

        public static System.Collections.Generic.IList<string> DSGetStringList(string name)
        {
            return DSGetStringArray(name).ToList();
        }

        public static void DSSetFloatList(string name, System.Collections.Generic.IList<float> values)
        {
            DSSetFloatArray(name, values.ToArray());
        }

        public static System.Collections.Generic.IList<float> DSGetFloatList(string name)
        {
            return DSGetFloatArray(name).ToList();
        }

        public static void DSSetBoolList(string name, System.Collections.Generic.IList<bool> values)
        {
            DSSetBoolArray(name, values.ToArray());
        }

        public static System.Collections.Generic.IList<bool> DSGetBoolList(string name)
        {
            return DSGetBoolArray(name).ToList();
        }
        #endregion

        #region Special array
        public static void DSSetVector3Array(string name, Vector3[] values)
        {
            PlayerPrefs.SetInt(string.Format(Vector3ArrayLength, name), values.Length);
            var index = 0;
            foreach (var value in values)
            {
                // Each element is saved through DSSetVector3 under its element name, so n vectors
                // take 3n + 1 keys: two vectors use six component keys plus the length key.
                DSSetVector3(string.Format(Vector3Array, index, name), value);
                index++;
            }
        }

        public static Vector3[] DSGetVector3Array(string name)
        {
            var arrayLength = PlayerPrefs.GetInt(string.Format(Vector3ArrayLength, name), -1);
            if (arrayLength <= 0) return null;
            var vector3Array = new Vector3[arrayLength];
            for (int i = 0; i < arrayLength; i++)
            {
                // An element whose component keys are missing comes back as (0, 0, 0) through
                // DSGetVector3.
                vector3Array[i] = DSGetVector3(string.Format(Vector3Array, i, name));
            }
            return vector3Array;
        }

        public static void DSSetVector3List(string name, System.Collections.Generic.IList<Vector3> values)
        {
            DSSetVector3Array(name, values.ToArray());
        }

        public static System.Collections.Generic.IList<Vector3> DSGetVector3List(string name)
        {
            // The array itself is returned as IList<Vector3>. Arrays are fixed size, so Add or
            // Remove on the result throws NotSupportedException, and the result is null when no
            // length is stored.
            return DSGetVector3Array(name);
        }

        public static void DSSetVector2Array(string name, Vector2[] values)
        {
            PlayerPrefs.SetInt(string.Format(Vector2ArrayLength, name), values.Length);
            var index = 0;
            foreach (var value in values)
            {
                // Each Vector2 element takes two component keys, so n elements use 2n + 1 keys.
                DSSetVector2(string.Format(Vector2Array, index, name), value);
                index++;
            }
        }

        public static Vector2[] DSGetVector2Array(string name)
        {
            var arrayLength = PlayerPrefs.GetInt(string.Format(Vector2ArrayLength, name), -1);
            if (arrayLength <= 0) return null;
            var vector2Array = new Vector2[arrayLength];
            for (int i = 0; i < arrayLength; i++)
            {
                vector2Array[i] = DSGetVector2(string.Format(Vector2Array, i, name));
            }
            return vector2Array;
        }

        public static void DSSetVector2List(string name, System.Collections.Generic.IList<Vector2> values)
        {
            DSSetVector2Array(name, values.ToArray());
        }

        public static System.Collections.Generic.IList<Vector2> DSGetVector2List(string name)
        {
            // Like the Vector3 list getter, this returns the fixed-size array itself, or null when
            // nothing is stored.
            return DSGetVector2Array(name);
        }

        public static void DSSetQuaternionArray(string name, Quaternion[] values)
        {
            PlayerPrefs.SetInt(string.Format(QuaternionArrayLength, name), values.Length);
            var index = 0;
            foreach (var value in values)
            {
                // Each quaternion element takes four component keys, so n elements use 4n + 1
                // keys.
                DSSetQuaternion(string.Format(QuaternionArray, index, name), value);
                index++;
            }
        }

        public static Quaternion[] DSGetQuaternionArray(string name)
        {
            var arrayLength = PlayerPrefs.GetInt(string.Format(QuaternionArrayLength, name), -1);
            if (arrayLength <= 0) return null;
            var quaternionArray = new Quaternion[arrayLength];
            for (int i = 0; i < arrayLength; i++)
            {
                // A missing element reads as (0, 0, 0, 0), the same as DSGetQuaternion.
                quaternionArray[i] = DSGetQuaternion(string.Format(QuaternionArray, i, name));
            }
            return quaternionArray;
        }

        public static void DSSetQuaternionList(string name, System.Collections.Generic.IList<Quaternion> values)
        {
            DSSetQuaternionArray(name, values.ToArray());
        }

        public static System.Collections.Generic.IList<Quaternion> DSGetQuaternionList(string name)
        {
            // Returns the fixed-size array cast to IList, not a resizable list.
            return DSGetQuaternionArray(name);
        }

        public static void DSSetColorArray(string name, Color[] values)
        {
            PlayerPrefs.SetInt(string.Format(ColorArrayLength, name), values.Length);
            var index = 0;
            foreach (var value in values)
            {
                // Colour elements reuse DSSetColor's four channel keys under the element name, so
                // n colours use 4n + 1 keys.
                DSSetColor(string.Format(ColorArray, index, name), value);
                index++;
            }
        }

        public static Color[] DSGetColorArray(string name)
        {
            var arrayLength = PlayerPrefs.GetInt(string.Format(ColorArrayLength, name), -1);
            if (arrayLength <= 0) return null;
            var colorArray = new Color[arrayLength];
            for (int i = 0; i < arrayLength; i++)
            {
                // An element with no stored channels reads as (0, 0, 0, 0).
                colorArray[i] = DSGetColor(string.Format(ColorArray, i, name));
            }
            return colorArray;
        }

        public static void DSSetColorList(string name, System.Collections.Generic.IList<Color> values)
        {
            DSSetColorArray(name, values.ToArray());
        }

        public static System.Collections.Generic.IList<Color> DSGetColorList(string name)
        {
            // Returns the array directly, so callers get a fixed-size IList, or null when no
            // length or a zero length is stored.
            return DSGetColorArray(name);
        }
        #endregion
    }
}

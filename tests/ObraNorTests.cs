/*
 * Checks the ObraNor extension helpers, one group per test: transform setters and copies, typed
 * PlayerPrefs storage, component getters, GameObject lookup and copying, bound crossing, text
 * setters, kinematic toggles, parsing, waiting and screen-to-world points. Unlike the game tests
 * these need no game scenes. The constructor resets the host and PlayerPrefs and loads an empty
 * "Test" scene, and Dispose resets the host again. Because Host and PlayerPrefs are shared static
 * state, the assembly attribute turns off parallel test runs, so no test sees another test's
 * objects or keys.
 */
using System;
using System.Collections;
using System.Linq;
using ObraNor;
using ObraNor.Utils.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The ObraNor helpers on the stand-in engine, each started as a caller would.</summary>
public class ObraNorTests : IDisposable
{
    public ObraNorTests()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        // The empty builder gives a loaded scene with no objects, for the tests' own objects to
        // live in.
        Host.RegisterScene("Test", () => { });
        Host.LoadScene("Test");
    }

    public void Dispose() { Host.Reset(); }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Vectors are compared by their distance, within 0.001, rather than exactly, since
        // transform math leaves float rounding.
        Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + " but was " + actual);
    }

    /// <summary>
    /// The parent is moved after parenting, so the child keeps local (0, 0, 0) and sits at world
    /// (10, 0, 0).
    /// </summary>
    static GameObject ChildOfMovedParent(out GameObject parent)
    {
        parent = new GameObject("Parent");
        var child = new GameObject("Child");
        child.transform.parent = parent.transform;
        parent.DSSetPosition(10, 0, 0);
        return child;
    }

    [Fact]
    public void PositionWorldAndLocalUnderMovedParentAndCopies()
    {
        GameObject parent;
        GameObject child = ChildOfMovedParent(out parent);
        // Local (1, 2, 3) under the parent at x 10 is world (11, 2, 3).
        child.DSSetLocalPosition(1, 2, 3);
        Near(new Vector3(11, 2, 3), child.transform.position);
        // Setting world x to 0 makes local x -10; DSAddPosition(1) then adds 1 to every world
        // axis, taking (0, 2, 3) to (1, 3, 4).
        child.DSSetPositionX(0);
        Near(new Vector3(-10, 2, 3), child.transform.localPosition);
        child.DSAddPosition(1);
        Near(new Vector3(1, 3, 4), child.transform.position);
        // Local (-9, 3, 4) plus 2 on z gives (-9, 3, 6).
        child.DSAddLocalPositionZ(2);
        Near(new Vector3(-9, 3, 6), child.transform.localPosition);

        var other = new GameObject("Other");
        other.DSCopyPosition(child);
        Near(child.transform.position, other.transform.position);
        // Other has no parent, so copying the child's local position puts it at world (-9, 3, 6).
        other.DSCopyLocalPosition(child);
        Near(new Vector3(-9, 3, 6), other.transform.position);
    }

    [Fact]
    public void RotationAddsRawComponentsAndCopiesWorldOrLocal()
    {
        var obj = new GameObject("Obj");
        // Rotation adds to the raw quaternion components without normalizing. Identity (0, 0, 0,
        // 1) plus 1 on x gives (1, 0, 0, 1), and (0.5, 0.5, 0.5, 0.5) plus 0.5 on each gives (1,
        // 1, 1, 1). ToString compares the components one by one.
        obj.DSAddRotationX(1);
        Assert.Equal(new Quaternion(1, 0, 0, 1).ToString(), obj.transform.rotation.ToString());
        obj.DSSetRotation(0.5f, 0.5f, 0.5f, 0.5f);
        obj.DSAddRotation(0.5f);
        Assert.Equal(new Quaternion(1, 1, 1, 1).ToString(), obj.transform.rotation.ToString());

        GameObject parent;
        GameObject child = ChildOfMovedParent(out parent);
        // The child's identity local rotation under a parent turned 90 degrees about y is world
        // (0, 90, 0); a world copy takes that rotation and a local copy takes identity.
        parent.DSSetRotation(Quaternion.Euler(0, 90, 0));
        child.DSSetLocalRotation(0, 0, 0, 1);
        var other = new GameObject("Other");
        other.DSCopyRotation(child);
        Near(new Vector3(0, 90, 0), other.transform.eulerAngles);
        other.DSCopyLocalRotation(child);
        Near(Vector3.zero, other.transform.eulerAngles);
    }

    [Fact]
    public void ScaleAddsAndSetsPerAxisAndCopies()
    {
        var obj = new GameObject("Obj");
        obj.DSSetScale(2, 1, 1);
        // DSAddScale(1) adds to every axis, so (2, 1, 1) becomes (3, 2, 2); x then goes to 3 - 4 =
        // -1.
        obj.DSAddScale(1);
        Near(new Vector3(3, 2, 2), obj.transform.localScale);
        obj.DSAddScaleX(-4);
        obj.DSSetScaleZ(5);
        Near(new Vector3(-1, 2, 5), obj.transform.localScale);
        var other = new GameObject("Other");
        other.DSCopyScale(obj);
        Near(new Vector3(-1, 2, 5), other.transform.localScale);
    }

    [Fact]
    public void PlayerPrefsStoresEachKindUnderItsOwnKey()
    {
        // All seven values use the same name "x" and each one reads back afterwards, so every
        // typed setter keeps its own key, apart from the others and from the plain int.
        DSPlayerPrefs.DSSetBool("x", true);
        DSPlayerPrefs.DSSetColor("x", new Color(1, 0.5f, 0, 1));
        DSPlayerPrefs.DSSetVector3("x", new Vector3(1, 2, 3));
        DSPlayerPrefs.DSSetVector2("x", new Vector2(4, 5));
        DSPlayerPrefs.DSSetQuaternion("x", new Quaternion(1, 2, 3, 4));
        DSPlayerPrefs.DSSetEnum("x", DSAxis.Z);
        DSPlayerPrefs.SetInt("x", 7);

        Assert.True(DSPlayerPrefs.DSGetBool("x"));
        Assert.Equal(new Color(1, 0.5f, 0, 1).ToString(), DSPlayerPrefs.DSGetColor("x").ToString());
        Near(new Vector3(1, 2, 3), DSPlayerPrefs.DSGetVector3("x"));
        Assert.Equal(5f, DSPlayerPrefs.DSGetVector2("x").y);
        Assert.Equal(4f, DSPlayerPrefs.DSGetQuaternion("x").w);
        Assert.Equal(DSAxis.Z, DSPlayerPrefs.DSGetEnum("x", DSAxis.X));
        // Missing keys give the passed default for enums, false for bools and an all-zero
        // quaternion, whose w is 0 rather than identity's 1.
        Assert.Equal(DSAxis.Y, DSPlayerPrefs.DSGetEnum("missing", DSAxis.Y));
        Assert.Equal(7, DSPlayerPrefs.GetInt("x"));
        Assert.False(DSPlayerPrefs.DSGetBool("missing"));
        Assert.Equal(0f, DSPlayerPrefs.DSGetQuaternion("missing").w);
    }

    [Fact]
    public void ArraysAndListsReadBackAndEmptyReadsAsNull()
    {
        // Writing as an array and reading as a list, or the other way round, gives the same
        // values, so both forms share their stored keys.
        DSPlayerPrefs.DSSetIntArray("a", new[] { 3, 1, 4 });
        DSPlayerPrefs.DSSetStringArray("a", new[] { "x", "y" });
        DSPlayerPrefs.DSSetFloatList("a", new[] { 0.5f });
        DSPlayerPrefs.DSSetBoolList("a", new[] { true, false });
        DSPlayerPrefs.DSSetVector3List("a", new[] { new Vector3(1, 2, 3) });
        DSPlayerPrefs.DSSetColorArray("a", new[] { Color.red });
        DSPlayerPrefs.DSSetQuaternionArray("a", new[] { Quaternion.identity });
        DSPlayerPrefs.DSSetVector2Array("a", new[] { new Vector2(1, 2) });

        Assert.Equal(new[] { 3, 1, 4 }, DSPlayerPrefs.DSGetIntArray("a"));
        Assert.Equal(new[] { "x", "y" }, DSPlayerPrefs.DSGetStringList("a"));
        Assert.Equal(new[] { 0.5f }, DSPlayerPrefs.DSGetFloatArray("a"));
        Assert.Equal(new[] { true, false }, DSPlayerPrefs.DSGetBoolList("a"));
        Near(new Vector3(1, 2, 3), DSPlayerPrefs.DSGetVector3List("a")[0]);
        Assert.Equal(Color.red.ToString(), DSPlayerPrefs.DSGetColorList("a")[0].ToString());
        Assert.Equal(1f, DSPlayerPrefs.DSGetQuaternionList("a")[0].w);
        Assert.Equal(2f, DSPlayerPrefs.DSGetVector2List("a")[0].y);

        // An empty int array reads back as null, and the list getter on it throws
        // ArgumentNullException, though the key still counts as present.
        DSPlayerPrefs.DSSetIntArray("empty", new int[0]);
        Assert.Null(DSPlayerPrefs.DSGetIntArray("empty"));
        Assert.Null(DSPlayerPrefs.DSGetVector3Array("missing"));
        Assert.Throws<ArgumentNullException>(() => DSPlayerPrefs.DSGetIntList("empty"));
        Assert.True(DSPlayerPrefs.HasKey("empty"));
    }

    [Fact]
    public void HasKeyAndDeleteKeyCoverTheTypedKeys()
    {
        DSPlayerPrefs.DSSetColor("c", Color.red);
        DSPlayerPrefs.DSSetEnum("e", DSAxis.X);
        DSPlayerPrefs.DSSetIntArray("i", new[] { 5, 6 });
        DSPlayerPrefs.DSSetVector3Array("v", new[] { Vector3.one });
        Assert.True(DSPlayerPrefs.HasKey("c") && DSPlayerPrefs.HasKey("e") && DSPlayerPrefs.HasKey("i"));
        Assert.False(DSPlayerPrefs.HasKey("none"));

        DSPlayerPrefs.DeleteKey("c");
        DSPlayerPrefs.DeleteKey("e");
        DSPlayerPrefs.DeleteKey("i");
        DSPlayerPrefs.DeleteKey("v");
        Assert.False(DSPlayerPrefs.HasKey("c"));
        Assert.False(DSPlayerPrefs.HasKey("e"));
        // Deleting a typed key also removes the underlying PlayerPrefs keys. The second int of the
        // array lived under "DSUtils_intArray_1_i", and the first Vector3's x under
        // "DSUtils_vector3_x_DSUtils_vector3Array_0_v". So each element, and each component of a
        // vector element, is its own prefixed key.
        Assert.False(PlayerPrefs.HasKey("DSUtils_intArray_1_i"));
        Assert.False(DSPlayerPrefs.HasKey("i"));
        Assert.Null(DSPlayerPrefs.DSGetIntArray("i"));
        Assert.False(PlayerPrefs.HasKey("DSUtils_vector3_x_DSUtils_vector3Array_0_v"));
    }

    [Fact]
    public void ComponentGettersAndGetOrCreateAddingOnce()
    {
        var obj = new GameObject("Obj");
        Assert.Null(obj.DSRigidbody());
        // The first call adds a Rigidbody; later calls through the GameObject or its Transform
        // return that same one instead of adding another.
        Rigidbody body = obj.DSGetComponentOrCreate<Rigidbody>();
        Assert.Same(body, obj.transform.DSGetComponentOrCreate<Rigidbody>());
        Assert.Same(body, obj.DSRigidbody());
        obj.AddComponent<Text>();
        obj.AddComponent<BoxCollider>();
        Assert.NotNull(obj.DSText());
        Assert.NotNull(obj.transform.DSBoxCollider());
        // Getters for components the object lacks return null rather than throw.
        Assert.Null(obj.DSButton());
        Assert.Null(obj.DSSphereCollider());
    }

    [Fact]
    public void GameObjectDestroyCopyFindAndActivate()
    {
        var a = new GameObject("A") { tag = "Enemy" };
        new GameObject("B") { tag = "Enemy" };
        // Both tagged objects are counted at once, but destruction waits for the frame to end, so
        // "A" can still be found until Host.Frame runs.
        Assert.Equal(2, DSGameObject.DSDestroyGameObjectsWithTag("Enemy"));
        Assert.NotNull(GameObject.Find("A"));
        Host.Frame();
        Assert.Null(GameObject.Find("A"));
        // The engine's equality reports the destroyed object as null, even though the C# reference
        // itself is not null.
        Assert.True(a == null);

        var source = new GameObject("Source");
        source.transform.position = new Vector3(1, 2, 3);
        source.transform.rotation = Quaternion.Euler(0, 90, 0);
        new GameObject("Inner").transform.parent = source.transform;
        // A plain copy keeps the source's world position, rotation and children.
        GameObject copy = source.DSCopyGameObject();
        Near(new Vector3(1, 2, 3), copy.transform.position);
        Near(new Vector3(0, 90, 0), copy.transform.eulerAngles);
        Assert.NotNull(copy.DSFindChild("Inner"));
        // Given a position only, the copy gets zero rotation; given both a position and a
        // rotation, it takes the rotation passed in.
        GameObject placed = source.DSCopyGameObject(new Vector3(5, 0, 0));
        Near(new Vector3(5, 0, 0), placed.transform.position);
        Near(Vector3.zero, placed.transform.eulerAngles);
        Near(new Vector3(0, 90, 0), source.DSCopyGameObject(Vector3.zero, Quaternion.Euler(0, 90, 0)).transform.eulerAngles);

        source.AddComponent<Camera>();
        Assert.Contains(source, DSGameObject.DSFindGameObjectWithComponent<Camera>());
        Assert.Null(source.DSFindChild("Nothing"));

        Transform inner = source.DSFindChild("Inner");
        // DSFindChild still finds a child that has been deactivated.
        inner.DSSetActive(false);
        Assert.False(inner.gameObject.activeSelf);
        Assert.NotNull(source.DSFindChild("Inner"));
        ((Transform)null).DSSetActiveIfExists(true);
        // DSSetActiveIfExists ignores a null transform, while DSSetActive on null throws
        // NullReferenceException.
        inner.DSSetActiveIfExists(true);
        Assert.True(inner.gameObject.activeSelf);
        Assert.Throws<NullReferenceException>(() => ((Transform)null).DSSetActive(true));
    }

    [Fact]
    public void OnCrossFiresOncePerCallOnInclusiveBounds()
    {
        var obj = new GameObject("Obj");
        int fired = 0;
        obj.transform.position = new Vector3(5, 0, 0);
        // Bounds are inclusive: x 5 reaches the X limit of 5 and fires, while y 0 lies inside its
        // limits and does not.
        obj.DSOnCrossLimit(-5, 5, DSAxis.X, () => fired++);
        obj.DSOnCrossLimit(-5, 5, DSAxis.Y, () => fired += 10);
        Assert.Equal(1, fired);

        obj.transform.position = new Vector3(9, 9, 9);
        // With all three axes past 5, the callback still fires only once for the one call.
        obj.DSOnCrossLimit(-5, 5, DSAxis.XYZ, () => fired++);
        Assert.Equal(2, fired);
        // At (9, 9, 9) only a limit the point reaches fires: the y maximum of 8 and the z maximum
        // of 9 do, the limits of 10 do not, which brings the count from 2 to 4.
        obj.DSOnCrossLimit(-10, 10, -10, 8, () => fired++);
        obj.DSOnCrossLimit(-10, 10, -10, 10, () => fired++);
        obj.DSOnCrossLimit(-10, 10, -10, 10, -10, 9, () => fired++);
        Assert.Equal(4, fired);

        obj.transform.position = Vector3.zero;
        // A null callback throws DSException even at the origin, where no bound is reached, so the
        // check comes before the bounds test.
        Assert.Throws<DSException>(() => obj.DSOnCrossLimit(-5, 5, DSAxis.X, null));
        Assert.Throws<DSException>(() => obj.DSOnCrossLimit(-5, 5, -5, 5, -5, 5, null));
    }

    [Fact]
    public void TextAndTextMeshWithAndWithoutCreate()
    {
        var obj = new GameObject("Obj");
        // Without the create flag the object must already have a Text; with the flag, one is
        // added.
        Assert.Throws<NullReferenceException>(() => obj.DSSetUIText("hi"));
        obj.DSSetUIText("hi", true);
        Assert.Equal("hi", obj.GetComponent<Text>().text);
        obj.transform.DSSetUIText("again");
        Assert.Equal("again", obj.GetComponent<Text>().text);

        // DSSetTextMeshText adds the TextMesh by default; with false it writes to the one already
        // there.
        obj.DSSetTextMeshText("mesh");
        Assert.Equal("mesh", obj.GetComponent<TextMesh>().text);
        obj.DSSetTextMeshText("more", false);
        Assert.Equal("more", obj.GetComponent<TextMesh>().text);
    }

    [Fact]
    public void RigidBodyKinematicTogglesAndNullTolerance()
    {
        var obj = new GameObject("Obj");
        Rigidbody body = obj.AddComponent<Rigidbody>();
        obj.DSSetKinematic();
        Assert.True(body.isKinematic);
        obj.transform.DSSetNotKinematic();
        Assert.False(body.isKinematic);
        // The same toggles work on the GameObject, its Transform and the Rigidbody itself; a null
        // Rigidbody is ignored, but a GameObject without one throws.
        body.DSSetKinematic();
        Assert.True(body.isKinematic);
        ((Rigidbody)null).DSSetKinematic();
        ((Rigidbody)null).DSSetNotKinematic();
        Assert.Throws<NullReferenceException>(() => new GameObject("Bare").DSSetKinematic());
    }

    [Fact]
    public void UtilsParseAndWait()
    {
        // The first six digits give red FF = 255, green 80 = 128 and blue 00 = 0, each divided by
        // 255.
        Color c = DSUtils.ColorFromHex("FF8000AA");
        Assert.Equal(new Color(1, 128 / 255f, 0, 1).ToString(), c.ToString());
        // Three digits are too short and throw.
        Assert.ThrowsAny<Exception>(() => DSUtils.ColorFromHex("FFF"));
        // ToInt gives a nullable int: null for a non-integer such as "12.5", or the fallback when
        // one is given.
        Assert.Equal(12, "12".ToInt());
        Assert.Null("12.5".ToInt());
        Assert.Equal(-1, "abc".ToInt(-1));
        Assert.Equal(DSAxis.Y, "Y".ToEnum<DSAxis>());
        // Integers map by the enum's value, so 2 is DSAxis.Z; an unknown or empty name without a
        // fallback, or a type that is not an enum, throws DSException.
        Assert.Equal(DSAxis.Z, 2.ToEnum<DSAxis>());
        Assert.Equal(DSAxis.XYZ, "nope".ToEnum<DSAxis>(DSAxis.XYZ));
        Assert.Throws<DSException>(() => "nope".ToEnum<DSAxis>());
        Assert.Throws<DSException>(() => "".ToEnum<DSAxis>());
        Assert.Throws<DSException>(() => 1.ToEnum<int>());

        var runner = new GameObject("Runner").AddComponent<WaitRunner>();
        // With game time stopped, the 0.1 s wait still ends between 0.06 and 0.12 s of host time,
        // so DSWait counts unscaled time.
        Time.timeScale = 0;
        runner.StartCoroutine(runner.Run(0.1f));
        Host.Wait(0.06f);
        Assert.False(runner.done);
        Host.Wait(0.06f);
        Assert.True(runner.done);
    }

    [Fact]
    public void ToWorldPointThroughMainCameraWithOverrides()
    {
        var cam = new GameObject("Cam") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 1, -10);
        // A screen point at depth 0 maps to the camera's own position; the screen centre at depth
        // 10 lies 10 units ahead, at (0, 1, 0).
        Near(new Vector3(0, 1, -10), new Vector3(100, 200, 0).DSToWorldPoint());
        Near(new Vector3(0, 1, 0), new Vector3(Screen.width / 2f, Screen.height / 2f, 10).DSToWorldPoint());
        // Non-null overrides replace x and z of the result, and null keeps the computed y.
        Near(new Vector3(7, 1, 3), new Vector3(Screen.width / 2f, Screen.height / 2f, 10).DSToWorldPoint(7, null, 3));
        cam.tag = "Untagged";
        // With no camera tagged MainCamera the lookup finds none, and the call throws
        // NullReferenceException.
        Assert.Throws<NullReferenceException>(() => Vector3.zero.DSToWorldPoint());
    }

    /// <summary>
    /// A MonoBehaviour so the host can run Run as a coroutine; done turns true once DSWait's time
    /// has passed.
    /// </summary>
    public class WaitRunner : MonoBehaviour
    {
        public bool done;

        public IEnumerator Run(float seconds)
        {
            yield return DSUtils.DSWait(seconds);
            done = true;
        }
    }
}

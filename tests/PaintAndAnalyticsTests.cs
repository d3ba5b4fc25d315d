/*
 * Exercises mesh painting driven by the Fire1 button and a raycast from the main camera, the
 * Facebook and GameAnalytics start-up path, and a set of GameObject and Vector3 extension helpers.
 * Painted builds a target on layer 8 whose second material carries the skin texture. Painter
 * builds the camera and a Pressure_MeshPaint whose ray mask admits only layer 8, so the two
 * helpers are used together in one scene. The paint tests load the scene, hold Fire1 for one or
 * more frames, then inspect the texture in materials[1] and the painter's mrend collider.
 */
using System.Collections.Generic;
using Facebook.Unity;
using GameAnalyticsSDK;
using Meltador.EvreFen.Internal.Analytics;
using UnityEngine;
using Xunit;

public class PaintAndAnalyticsTests
{
    /// <summary>
    /// Counts how often the tracking-status "not determined" callback arrives through the explicit
    /// interface implementation.
    /// </summary>
    class HeardAnalytics : GameAnalyticsManager, IGameAnalyticsATTListener
    {
        public int notDetermined;

        void IGameAnalyticsATTListener.GameAnalyticsATTListenerNotDetermined() => notDetermined++;
    }

    class Marker : MonoBehaviour { }

    /// <summary>
    /// Returns a square texture of a single colour. With the default size 16, pixel coordinates run
    /// from 0 to 15.
    /// </summary>
    static Texture2D Blank(Color color, int size = 16)
    {
        var texture = new Texture2D(size, size);
        var pixels = new Color[size * size];
        for (int i = 0; i < pixels.Length; i++) pixels[i] = color;
        texture.SetPixels(pixels);
        return texture;
    }

    static MeshRenderer Painted(string name, Texture2D skin, float z = 0, int layer = 8)
    {
        MeshRenderer mr = Scene.Make<MeshRenderer>(name);
        mr.gameObject.layer = layer;
        mr.transform.position = new Vector3(0, 0, z);
        mr.Add<BoxCollider>();
        // Material slot 1 holds the skin and slot 0 stays untextured; the paint assertions only
        // read slot 1.
        mr.materials = new[] { new Material(), new Material { mainTexture = skin } };
        mr.Add<Pressure_MeshSkinPaint>();
        return mr;
    }

    static Pressure_MeshPaint Painter(Image_Pattern pattern)
    {
        Camera camera = Scene.Make<Camera>();
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        Pressure_MeshPaint paint = Scene.Make<Pressure_MeshPaint>();
        // 1 << 8 is 256, the mask bit for layer 8, which matches the default layer given by
        // Painted. Objects on other layers are not hit by the ray.
        paint.rayLayerMask = 1 << 8;
        paint.texturePaint = paint.Add<Pressure_TexturePaint>();
        paint.texturePaint.imagePattern = pattern;
        // mrend carries its own MeshCollider. The tests use its enabled flag to see whether a hit
        // found a paintable texture.
        paint.mrend = Scene.Make<MeshRenderer>("Mrend");
        paint.mrend.Add<MeshCollider>();
        Input.mousePosition = new Vector3(960, 540, 0);
        return paint;
    }

    [Fact]
    public void Fire1OverAPaintedObjectPaintsItsSecondTexture()
    {
        Scene.New();
        Texture2D shared = Blank(Color.white);
        MeshRenderer target = Painted("Target", shared);
        Pressure_MeshPaint paint = Painter(new Image_Pattern { type = Image_Pattern.typeList.Generated });
        Scene.Load();
        Input.SetButton("Fire1", true);
        Engine.Frame();
        Input.SetButton("Fire1", false);

        var skin = (Texture2D)target.materials[1].mainTexture;
        // The painted texture must be a new object, not the shared one, and the shared source must
        // still be white afterwards.
        Assert.NotSame(shared, skin);
        // A generated stroke blends red in at half strength: Lerp(white, red, 0.5) is (1, 0.5,
        // 0.5, 1). On row 8, columns 8 and 12 are painted but 13 is not, so the stroke reaches
        // four pixels to the right of column 8.
        Assert.Equal(Color.Lerp(Color.white, Color.red, 0.5f), skin.GetPixel(8, 8));
        Assert.Equal(Color.Lerp(Color.white, Color.red, 0.5f), skin.GetPixel(12, 8));
        Assert.Equal(Color.white, skin.GetPixel(13, 8));
        Assert.Equal(Color.white, skin.GetPixel(0, 0));
        Assert.Equal(Color.white, shared.GetPixel(8, 8));
        // One frame of painting is expected to apply the texture exactly once.
        Assert.Equal(1, skin.updateCount);
        Assert.True(paint.mrend.GetComponent<MeshCollider>().enabled);
    }

    [Fact]
    public void HitWithoutSkinTextureDisablesMrendCollider()
    {
        Scene.New();
        MeshRenderer target = Painted("Target", null);
        Pressure_MeshPaint paint = Painter(new Image_Pattern { type = Image_Pattern.typeList.Generated });
        Scene.Load();
        // A frame without Fire1 leaves the collider on. Only a stroke that hits a target without a
        // skin texture turns it off, and the target's own collider stays on.
        Engine.Frame();
        Assert.True(paint.mrend.GetComponent<MeshCollider>().enabled);

        Input.SetButton("Fire1", true);
        Engine.Frame();
        Input.SetButton("Fire1", false);
        Assert.False(paint.mrend.GetComponent<MeshCollider>().enabled);
        Assert.True(target.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void ImageStrokesSkipTriggersAndOtherLayersAndBuildOnOneCopy()
    {
        Scene.New();
        Texture2D front = Blank(Color.white), trigger = Blank(Color.white), back = Blank(Color.white);
        // The layer 9 object sits nearest the camera and the trigger comes next. The ray must pass
        // both and reach the target at z 0.
        MeshRenderer other = Painted("Other layer", front, -3, 9), inFront = Painted("Trigger", trigger, -2);
        inFront.GetComponent<BoxCollider>().isTrigger = true;
        MeshRenderer target = Painted("Target", back);
        Texture2D mask = Blank(Color.blue, 3);
        // Mask pixel (0, 0) is made fully transparent. The expectations fit a 3 by 3 stamp
        // covering 7 to 9 on both axes: (7, 7) matches the transparent corner and stays white, and
        // (10, 8) lies outside the stamp.
        mask.SetPixel(0, 0, new Color(0, 0, 1, 0));
        Painter(new Image_Pattern { type = Image_Pattern.typeList.Image, pattern = mask });
        Scene.Load();
        Input.SetButton("Fire1", true);
        Engine.Frame();
        // Two frames with Fire1 held give two strokes on the same copy. The first gives once =
        // Lerp(white, blue, 0.5) = (0.5, 0.5, 1), and the second blend gives (0.25, 0.25, 1).
        Engine.Frame();
        Input.SetButton("Fire1", false);

        var skin = (Texture2D)target.materials[1].mainTexture;
        Color once = Color.Lerp(Color.white, Color.blue, 0.5f);
        Assert.Equal(Color.Lerp(once, Color.blue, 0.5f), skin.GetPixel(8, 8));
        Assert.Equal(Color.Lerp(once, Color.blue, 0.5f), skin.GetPixel(9, 9));
        Assert.Equal(Color.white, skin.GetPixel(7, 7));
        Assert.Equal(Color.white, skin.GetPixel(10, 8));
        // Two applies on a single texture object show that the second stroke reused the copy
        // instead of copying again.
        Assert.Equal(2, skin.updateCount);
        // After the strokes, the static ImageMask holds the last mask and a PixelUV of (0.5, 0.5).
        Assert.Same(mask, ImageMask.Mask);
        Assert.Equal(new Vector2(0.5f, 0.5f), ImageMask.PixelUV);
        Assert.Equal(Color.white, back.GetPixel(8, 8));
        // The skipped objects keep their original texture objects, so no copy was made for them.
        Assert.Same(front, other.materials[1].mainTexture);
        Assert.Same(trigger, inFront.materials[1].mainTexture);
    }

    [Fact]
    public void AnalyticsInitialiseOnceActivateAndAnswerTracking()
    {
        Scene.New();
        // FB state is static and outlives Scene.New. The expected init count is therefore the
        // current count plus one, but only if no earlier test has initialised FB. For example, 0
        // calls while uninitialised expects 1.
        int activations = FB.appActivations, initCalls = FB.initCalls + (FB.IsInitialized ? 0 : 1);
        Scene.Make<FacebookManager>();
        HeardAnalytics analytics = Scene.Make<HeardAnalytics>();
        Scene.Load();
        Assert.True(FB.IsInitialized);
        Assert.Equal(initCalls, FB.initCalls);
        Assert.Equal(activations + 1, FB.appActivations);
        // Loading also delivers exactly one not-determined tracking callback to the analytics
        // component.
        Assert.Equal(1, analytics.notDetermined);

        // A second scene with a fresh FacebookManager must not initialise FB again, but it still
        // counts one more app activation.
        Scene.New();
        Scene.Make<FacebookManager>();
        Scene.Load();
        Assert.Equal(initCalls, FB.initCalls);
        Assert.Equal(activations + 2, FB.appActivations);
        // Neither scene may log an exception or a message containing "no receiver".
        Assert.DoesNotContain(Scene.Log, m => m.Contains("Exception") || m.Contains("no receiver"));
    }

    [Fact]
    public void ExtensionsWalkTheSubtreeAndKeepValues()
    {
        Scene.New();
        var root = new GameObject("Root");
        var a = new GameObject("A");
        a.transform.SetParent(root.transform);
        var a1 = new GameObject("A1");
        a1.transform.SetParent(a.transform);
        var b = new GameObject("B");
        b.transform.SetParent(root.transform);
        a1.AddComponent<Marker>();
        b.AddComponent<Marker>();
        b.layer = 3;

        // The list is built depth first in pre-order: each object comes before its children, so A1
        // comes before B.
        Assert.Equal(new[] { root, a, a1, b }, root.GetChildListIncludingThis());
        // Only objects carrying a Marker are returned, in the same traversal order; the root and A
        // have none.
        Assert.Equal(new[] { a1.GetComponent<Marker>(), b.GetComponent<Marker>() },
            EvdarelExtensionsGeneric<Marker>.GetGoRecursivelyInChildrenOrAType(root));
        // Layer 3 is the bit 1 << 3 = 8, so mask 8 contains it and mask 4 (layer 2) does not.
        Assert.True(EvdarelExtensions.LayerCheckInsideLayerMaskOrNot(b, 8));
        Assert.False(EvdarelExtensions.LayerCheckInsideLayerMaskOrNot(b, 4));
        // Averages componentwise: ((1 + 3) / 2, (0 + 2) / 2, 0) = (2, 1, 0).
        Assert.Equal(new Vector3(2, 1, 0), EvdarelExtensions.AveragePosOfAVector3List(
            new List<Vector3> { new Vector3(1, 0, 0), new Vector3(3, 2, 0) }));
        // Fifty samples check the random ranges: x and z within -3 to 3, y within -2 to 1.
        for (int i = 0; i < 50; i++)
        {
            Vector3 v = EvdarelExtensions.GetARandomVector3NegToPos();
            Assert.InRange(v.x, -3, 3);
            Assert.InRange(v.y, -2, 1);
            Assert.InRange(v.z, -3, 3);
        }
        7.SavePPInt("PaintTestsValue");
        Assert.Equal(7, PlayerPrefs.GetInt("PaintTestsValue"));
        a.GoDelete();
        // Unity destroys objects at the end of a frame, so one frame must pass before A reads as
        // destroyed and drops out of the child list along with A1.
        Engine.Frame();
        Assert.False(a);
        Assert.Equal(new[] { root, b }, root.GetChildListIncludingThis());
    }
}

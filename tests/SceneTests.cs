using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class SceneTests
{
    private const string OfferId = "StarterPack";

    private static void Frames(int count, float deltaTime)
    {
        for (int i = 0; i < count; i++)
            PlayerLoop.Frame(deltaTime);
    }

    [Fact]
    public void TestEffectsSpawnsThePooledEffectOnceAndReusesIt()
    {
        var scene = new GameObject("EffectsScene");
        var testEffects = scene.AddComponent<TestEffects>();
        testEffects.EffectToTest = "SparkleBurst";
        testEffects.Test = true;

        PlayerLoop.Frame(1);
        var effect = GameObject.Find("SparkleBurst");
        Assert.False(testEffects.Test);
        Assert.Equal(Vector3.zero, effect.transform.position);

        Frames(19, 1);
        Assert.True(effect.activeSelf);
        PlayerLoop.Frame(1);
        Assert.False(effect.activeSelf);

        testEffects.Test = true;
        PlayerLoop.Frame(1);
        Assert.Same(effect, GameObject.Find("SparkleBurst"));
        Object.Destroy(scene);
    }

    [Fact]
    public void TestViewAnimatorOpensAndClosesTheLevelStartViewEachSecond()
    {
        var scene = new GameObject("ViewScene");
        scene.AddComponent<TestViewAnimator>();
        Assert.NotNull(UIViewManager.Instance);

        PlayerLoop.Frame(0.25f);
        Assert.NotNull(GameObject.Find("LevelStartView"));
        Frames(4, 0.25f);
        Assert.Null(GameObject.Find("LevelStartView"));
        Frames(4, 0.25f);
        Assert.NotNull(GameObject.Find("LevelStartView"));

        Object.Destroy(scene);
        UIViewManager.Instance.CloseAll();
    }

    [Fact]
    public void SpecialOfferSideButtonShowsWhileTheOfferRunsAndItsViewIsClosed()
    {
        Director.CreateAndLoadSynchronous();
        var map = new GameObject("Map");
        var button = map.AddComponent<SpecialOfferSideButton>();
        button.countdown = map.AddComponent<UILabel>();
        Frames(2, 0.5f);
        Assert.False(button.IsVisible);

        button.Init(OfferId);
        Frames(2, 0.5f);
        Assert.False(button.IsVisible);

        FiberCtrl.Pool.Run(SpecialOffersManager.Instance.ShowOfferView(OfferId, null), false);
        PlayerLoop.Frame(0.5f);
        SpecialOffersManager.Instance.ActiveOfferView.Close();
        Frames(3, 0.5f);
        Assert.True(button.IsVisible);
        Assert.Matches(@"^00:59:5\d$", button.countdown.text);

        map.SendMessage("Clicked", new UIEvent());
        Frames(2, 0.5f);
        Assert.NotNull(GameObject.Find(OfferId + "View"));
        Frames(1, 0.5f);
        Assert.False(button.IsVisible);
        SpecialOffersManager.Instance.ActiveOfferView.Close();
        Frames(3, 0.5f);
        Assert.True(button.IsVisible);

        PlayerPrefs.SetInt("SpecialOfferPurchased_" + OfferId, 1);
        Frames(2, 0.5f);
        Assert.False(button.IsVisible);
        PlayerPrefs.SetInt("SpecialOfferPurchased_" + OfferId, 0);
        PlayerPrefs.SetString("SpecialOfferStart_" + OfferId, DateTime.UtcNow.AddHours(-2).ToString("o", CultureInfo.InvariantCulture));
        Frames(2, 0.5f);
        Assert.False(button.IsVisible);

        PlayerPrefs.SetString("SpecialOfferStart_" + OfferId, "");
        Object.Destroy(map);
    }

    [Fact]
    public void SimpleTrailMeshBuildsQuadsAlongItsPoints()
    {
        var gameObject = new GameObject("Trail");
        var trail = gameObject.AddComponent<SimpleTrailMesh>();
        trail.uvSpeed = 0.3f;
        var mesh = gameObject.GetComponent<MeshFilter>().sharedMesh;

        trail.AddPoint(new Vector2(0, 0));
        trail.AddPoint(new Vector2(100, 0));
        trail.AddPoint(new Vector2(200, 0));
        Assert.Equal(6, mesh.vertices.Length);
        Assert.Equal(12, mesh.triangles.Length);
        Assert.Equal(new[] { 0f, 0f, 1f, 1f, 2f, 2f }, mesh.uv.Select(uv => uv.x));
        Assert.Equal(new[] { 20f, -20f, 20f, -20f, 20f, -20f }, mesh.vertices.Select(v => v.y));

        PlayerLoop.Frame(1);
        var offset = gameObject.GetComponent<MeshRenderer>().sharedMaterial.TextureOffsets["_MainTex"].x;
        Assert.Equal(Time.timeSinceLevelLoad * 0.3f % 1f, offset, 4);

        trail.RemoveLast();
        Assert.Equal(4, mesh.vertices.Length);
        Assert.Equal(6, mesh.triangles.Length);

        trail.Clear();
        Assert.Empty(mesh.vertices);
        Assert.Empty(mesh.triangles);
        Assert.False(gameObject.activeSelf);
        Object.Destroy(gameObject);
    }

    [Fact]
    public void RemainingOfferTime()
    {
        Director.CreateAndLoadSynchronous();
        var offers = SpecialOffersManager.Instance;

        PlayerPrefs.SetString("SpecialOfferStart_" + OfferId, DateTime.UtcNow.AddSeconds(-3601).ToString("o", CultureInfo.InvariantCulture));
        Assert.Equal("00:00:00", offers.GetRemainingTimeOnSpecialOfferAsString(OfferId));
        PlayerPrefs.SetString("SpecialOfferStart_" + OfferId, "");

        Assert.Equal("00:00:00", offers.GetRemainingTimeOnSpecialOfferAsString("NoSuchOffer"));
        PlayerPrefs.SetString("SpecialOfferStart_WeekendBundle", DateTime.UtcNow.AddSeconds(-1.5).ToString("o", CultureInfo.InvariantCulture));
        Assert.Equal("47:59:58", offers.GetRemainingTimeOnSpecialOfferAsString("WeekendBundle"));
        PlayerPrefs.SetString("SpecialOfferStart_WeekendBundle", "");
    }
}

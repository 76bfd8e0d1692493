// Plays the engine's part: builds each scene's objects as the scene files would, runs frames and delivers the
// player's taps and closes, printing what happened.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    private static void Seconds(float seconds)
    {
        for (float passed = 0; passed < seconds; passed += 0.5f)
            PlayerLoop.Frame(0.5f);
    }

    private static string Shown(string name)
    {
        return GameObject.Find(name) != null ? "open" : "closed";
    }

    public static void Main()
    {
        // 1. Effects test scene.
        var effectsScene = new GameObject("TestEffects");
        var testEffects = effectsScene.AddComponent<TestEffects>();
        testEffects.EffectToTest = "SparkleBurst";
        testEffects.Test = true;
        PlayerLoop.Frame(0.5f);
        var effect = GameObject.Find("SparkleBurst");
        var position = effect.transform.position;
        Console.WriteLine("effect {0}: active {1} at ({2}, {3}, {4})", effect.name, effect.activeSelf, position.x, position.y, position.z);
        Seconds(20);
        Console.WriteLine("effect {0} after its lifetime: active {1}", effect.name, effect.activeSelf);
        Object.Destroy(effectsScene);

        // 2. View test scene.
        var viewScene = new GameObject("TestViewAnimator");
        viewScene.AddComponent<TestViewAnimator>();
        PlayerLoop.Frame(0.5f);
        Console.WriteLine("LevelStartView " + Shown("LevelStartView"));
        Seconds(1);
        Console.WriteLine("LevelStartView " + Shown("LevelStartView") + " a second later");
        Seconds(1);
        Console.WriteLine("LevelStartView " + Shown("LevelStartView") + " a second after that");
        Object.Destroy(viewScene);
        UIViewManager.Instance.CloseAll();

        // 3. Map: the special offer side button and a trail.
        var offerId = OCFramework.JsonSerializer.Deserialize<List<SpecialOfferConfig>>(Resources.Load<TextAsset>("SpecialOffers").text)[0].Id;
        var map = new GameObject("SpecialOfferSideButton");
        var button = map.AddComponent<SpecialOfferSideButton>();
        button.countdown = map.AddComponent<UILabel>();
        button.Init(offerId);
        Seconds(1);
        Console.WriteLine("side button for {0}: visible {1}", offerId, button.IsVisible);
        FiberCtrl.Pool.Run(SpecialOffersManager.Instance.ShowOfferView(offerId, () => Console.WriteLine("offer view closed")), false);
        PlayerLoop.Frame(0.5f);
        Console.WriteLine("map shows the offer: " + offerId + "View " + Shown(offerId + "View"));
        SpecialOffersManager.Instance.ActiveOfferView.Close();
        Seconds(1.5f);
        Console.WriteLine("side button: visible {0}, countdown {1}", button.IsVisible, button.countdown.text);
        map.SendMessage("Clicked", new UIEvent());
        Seconds(1.5f);
        Console.WriteLine("tapped: {0}View {1}, side button visible {2}", offerId, Shown(offerId + "View"), button.IsVisible);
        SpecialOffersManager.Instance.ActiveOfferView.Close();
        Seconds(1.5f);
        Console.WriteLine("closed again: side button visible {0}", button.IsVisible);
        Object.Destroy(map);

        var trail = new GameObject("Trail").AddComponent<SimpleTrailMesh>();
        var mesh = trail.GetComponent<MeshFilter>().sharedMesh;
        trail.AddPoint(new Vector2(0, 0));
        trail.AddPoint(new Vector2(100, 0));
        trail.AddPoint(new Vector2(200, 50));
        Console.WriteLine("trail with 3 points: {0} vertices, {1} triangle indices", mesh.vertices.Length, mesh.triangles.Length);
        trail.RemoveLast();
        Console.WriteLine("trail with 2 points: {0} vertices, {1} triangle indices", mesh.vertices.Length, mesh.triangles.Length);
        trail.Clear();
        Console.WriteLine("trail cleared: {0} vertices, {1} triangle indices, active {2}", mesh.vertices.Length, mesh.triangles.Length, trail.gameObject.activeSelf);
    }
}

/*
 * Builds each scene's objects by hand, filling a component's public fields with new GameObjects,
 * children and assets, then drives them through the Engine clock from Main. Adding a component
 * only queues its Start call, so nothing in a freshly opened scene runs until the next Engine.Run,
 * even Run(0). Main opens the scenes one after another and advances the clock between them. It
 * prints the fields the scene code is expected to change and finally writes PlayerPrefs to disk.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Registers the child under the parent's transform so that GetChild and slash paths such as
    /// Image/Text can reach it.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Makes three textures with index suffixes, e.g. ground0, ground1, ground2; the tests expect
    /// env 1 to show ground1.
    /// </summary>
    static Texture[] Textures(string name) => Array.ConvertAll(new[] { 0, 1, 2 }, i => new Texture { name = name + i });

    public static CutScene OpenCutScene()
    {
        CutScene cutScene = Add<CutScene>("CutScene");
        cutScene.helis = cutScene.gameObject.AddComponent<AudioSource>();
        Child(cutScene.gameObject, "Plane").AddComponent<Animator>();
        cutScene.btn = Add<Button>("Skip");
        Child(Child(cutScene.btn.gameObject, "Image"), "Text").AddComponent<Text>();
        cutScene.txt = Add<Text>("Text");
        cutScene.helicopter = new AudioClip { name = "helicopter" };
        cutScene.alphabet = new AudioClip { name = "alphabet" };
        cutScene.envMaterials = new[] { new Material(), new Material() };
        cutScene.ground = Textures("ground");
        cutScene.props = Textures("props");
        return cutScene;
    }

    public static CutScene1 OpenCutScene1()
    {
        CutScene1 cutScene = Add<CutScene1>("CutScene1");
        cutScene.cameraPlane = Add<Camera>("CameraPlane");
        cutScene.cameraPlayer = Add<Camera>("CameraPlayer");
        // Starts inactive; the tests expect it to be switched on at five seconds, along with jet2.
        cutScene.cameraPlayer.gameObject.SetActive(false);
        cutScene.jet1 = new GameObject("jet1");
        cutScene.jet2 = new GameObject("jet2");
        cutScene.jet2.SetActive(false);
        return cutScene;
    }

    public static DestroyedVersion OpenDestroyedVersion() => Add<Collider>("wreck").gameObject.AddComponent<DestroyedVersion>();

    public static GroundHit OpenGroundHit() => Add<GroundHit>("ground");

    public static LevelCompleteListener OpenLevelCompleteListener()
    {
        LevelCompleteListener listener = Add<LevelCompleteListener>("LevelComplete");
        listener.stars = Array.ConvertAll(new[] { 0, 1, 2 }, i => new GameObject("star" + i));
        // Each star's single child starts off and is read back through GetChild(0) as whether that
        // star is lit.
        Array.ForEach(listener.stars, star => Child(star, "lit").SetActive(false));
        return listener;
    }

    public static headerPanel OpenHeaderPanel()
    {
        headerPanel header = Add<headerPanel>("headerPanel");
        Child(Child(header.gameObject, "you"), "Text").AddComponent<Text>();
        header.headerCoinText = Add<Text>("coins");
        header.nameInputs = Add<InputField>("name");
        return header;
    }

    public static void Main(string[] args)
    {
        CutScene cutScene = OpenCutScene();
        Engine.Run(15);
        Console.WriteLine($"text: {cutScene.txt.text}, textures: {cutScene.envMaterials[0].mainTexture?.name} {cutScene.envMaterials[1].mainTexture?.name}");
        CutScene1 cutScene1 = OpenCutScene1();
        Engine.Run(5);
        Console.WriteLine($"player camera on: {cutScene1.cameraPlayer.gameObject.activeSelf}, jet2 on: {cutScene1.jet2.activeSelf}");
        // SendMessage hands the wreck's Collider to every ground component that declares a
        // non-public OnTriggerEnter.
        OpenGroundHit().gameObject.SendMessage("OnTriggerEnter", OpenDestroyedVersion().GetComponent<Collider>());
        Engine.Run(5);
        LevelCompleteListener listener = OpenLevelCompleteListener();
        // Run(0) fires the queued Start calls without moving the clock.
        Engine.Run(0);
        Console.WriteLine("stars lit: " + string.Join(" ", Array.ConvertAll(listener.stars, star => star.transform.GetChild(0).gameObject.activeSelf)));
        headerPanel header = OpenHeaderPanel();
        Engine.Run(0);
        if (args.Length > 0)
        {
            header.nameInputs.text = args[0];
            header.editName();
        }
        Console.WriteLine($"coins: {header.headerCoinText.text}, name: {header.nameInputs.text}");
        // Writes preferences to PlayerPrefs.json, which the next run loads back.
        PlayerPrefs.Save();
    }
}

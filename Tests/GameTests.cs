/*
 * Checks the scene components through the Program builders, advancing the Engine clock in whole
 * seconds and reading results from object state, PlayerPrefs and captured console output. The
 * constructor runs before each test. It wipes preferences, drops pending Engine calls and
 * redirects Console to a fresh writer, so log shows only that test's output. Engine time is never
 * reset, so each test counts seconds from where it starts.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    StringWriter log = new();

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Engine.Clear();
        Console.SetOut(log);
    }

    [Fact]
    public void CutScenePlaysAndLoadsSceneOne()
    {
        // With env 1 the test expects textures ground1 and props1, and the stored value raised to
        // 2 by 14 seconds.
        PlayerPrefs.SetInt("env", 1);
        CutScene cutScene = Program.OpenCutScene();
        Engine.Run(14);
        Assert.Equal("跳过", cutScene.btn.transform.Find("Image/Text").GetComponent<Text>().text);
        Assert.Equal("ground1 props1 2 准备开始...", $"{cutScene.envMaterials[0].mainTexture.name} {cutScene.envMaterials[1].mainTexture.name} {PlayerPrefs.GetInt("env")} {cutScene.txt.text}");
        // Nothing is loaded at 14 seconds; the load is expected within the next second.
        Assert.DoesNotContain("loads", $"{log}");
        Engine.Run(1);
        Assert.Contains("plays helicopter", $"{log}");
        Assert.EndsWith("loads scene 1\n", $"{log}");
    }

    [Fact]
    public void SkipStopsTheCutSceneAndEnvThreeGoesBackToZero()
    {
        // With Fx at 1 and a skip, the exact log check expects only the scene load and no sound
        // line.
        PlayerPrefs.SetInt("Fx", 1);
        PlayerPrefs.SetInt("env", 3);
        CutScene cutScene = Program.OpenCutScene();
        Engine.Run(1);
        cutScene.skip();
        Engine.Run(15);
        Assert.False(cutScene.transform.GetChild(0).GetComponent<Animator>().enabled || cutScene.btn.gameObject.activeSelf || cutScene.txt.gameObject.activeSelf);
        Assert.Null(cutScene.envMaterials[0].mainTexture);
        Assert.Equal(0, PlayerPrefs.GetInt("env"));
        Assert.Equal("loads scene 1\n", $"{log}");
    }

    [Fact]
    public void CutScene1SwitchesCamerasAtFiveSeconds()
    {
        CutScene1 cutScene = Program.OpenCutScene1();
        Engine.Run(4);
        Assert.False(cutScene.cameraPlayer.gameObject.activeSelf || cutScene.jet2.activeSelf);
        Engine.Run(1);
        Assert.True(cutScene.cameraPlayer.gameObject.activeSelf && cutScene.jet2.activeSelf);
        Assert.False(cutScene.cameraPlane.gameObject.activeSelf || cutScene.jet1.activeSelf);
    }

    [Fact]
    public void WreckHitsTheGroundAndIsDestroyedAtFiveSeconds()
    {
        // The trigger logs at once; the wreck's destruction is expected five seconds later.
        Program.OpenGroundHit().gameObject.SendMessage("OnTriggerEnter", Program.OpenDestroyedVersion().GetComponent<Collider>());
        Engine.Run(4);
        Assert.Equal("in trigger\n", $"{log}");
        Engine.Run(1);
        Assert.Equal("in trigger\ndestroys wreck\n", $"{log}");
    }

    [Fact]
    public void LevelCompleteLightsTheStarsWonAndOnlyRaisesTheRecord()
    {
        PlayerPrefs.SetInt("CLevel", 3);
        PlayerPrefs.SetInt("Stars2", 2);
        // These stars belong to the first listener, opened with CLevel 3 while Stars2 holds 2. The
        // second listener, with a lower CLevel, must leave ttlLevelsCmp at 2.
        GameObject[] stars = Program.OpenLevelCompleteListener().stars;
        Engine.Run(0);
        PlayerPrefs.SetInt("CLevel", 2);
        Program.OpenLevelCompleteListener();
        Engine.Run(0);
        Assert.Equal(new[] { true, true, false }, Array.ConvertAll(stars, star => star.transform.GetChild(0).gameObject.activeSelf));
        Assert.Equal(2, PlayerPrefs.GetInt("ttlLevelsCmp"));
    }

    [Fact]
    public void HeaderShowsCoinsAndKeepsTheEditedName()
    {
        // With no stored player_name, the header is expected to show and save 名字.
        PlayerPrefs.SetInt("Reward_Coins", 150);
        headerPanel header = Program.OpenHeaderPanel();
        Engine.Run(0);
        Assert.Equal("150 名字 名字", $"{header.headerCoinText.text} {header.nameInputs.text} {PlayerPrefs.GetString("player_name", null)}");
        header.nameInputs.text = "飞行员";
        header.editName();
        header = Program.OpenHeaderPanel();
        Engine.Run(0);
        Assert.Equal("飞行员", header.nameInputs.text);
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test loads the example's scenes as the program does and plays them with its typed commands.
public class GameTests
{
    private const string Skip = "click Canvas/TutorialPanel/SkipBtn";
    private const string NextRoom = "click Canvas/GlobalPanel/NextRoomBtn";

    private static void Run(params string[] commands)
    {
        foreach (var command in commands)
        {
            Host.Execute(command);
        }
    }

    private static void StartGame()
    {
        Host.Start();
        Run("click Canvas/StartBtn", "wait 7");
    }

    private static void Fix(string hazard)
    {
        Run("click " + hazard, "click Canvas/HazardPanel/ConsequencesButton", "click Canvas/CarbonMonoxidePanel/BackBtn",
            "click Canvas/HazardPanel/FixButton", "click Canvas/HazardPanelButton");
    }

    private static void FixEverything()
    {
        Run(Skip, NextRoom);
        Fix("Boiler");
        Fix("Pan");
        Run(NextRoom, NextRoom);
        Fix("Wardrobe");
    }

    private static bool Shown(string path)
    {
        return GameObject.Find(path) != null;
    }

    private static string TextOf(string path)
    {
        return GameObject.Find(path).GetComponent<Text>().text;
    }

    [Fact]
    public void StartShowsTheSponsorOnTheLogoAndLoadsTheSponsorScene()
    {
        Host.Start();
        var logo = GameObject.Find("Canvas/LogoImage").GetComponent<Image>();

        Run("click Canvas/StartBtn");

        Assert.Equal("sponsor", logo.sprite.name);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SponsorSplashOpensItsLinkAndGivesWayToTheGameAfterItsSeconds()
    {
        Host.Start();
        Run("click Canvas/StartBtn", "wait 5");
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            Run("click Canvas/SponsorLinkBtn");
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Contains("https://example.org/", output.ToString());
        Assert.Equal(1, Application.loadedLevel);
        Run("wait 2");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void TutorialPagesThroughItsMessagesAndSkipShowsTheRoom()
    {
        StartGame();
        Assert.False(Shown("Canvas/TutorialPanel/PreviousBtn"));

        Run("click Canvas/TutorialPanel/NextBtn");
        Assert.True(Shown("Canvas/TutorialPanel/PreviousBtn"));
        Assert.Equal("Click a hazard to see what it can do.", TextOf("Canvas/TutorialPanel/DescriptionText"));

        Run("click Canvas/TutorialPanel/NextBtn");
        Assert.False(Shown("Canvas/TutorialPanel/NextBtn"));
        Assert.Equal("ARE YOU READY TO START?", TextOf("Canvas/TutorialPanel/TitleText"));
        Assert.Equal("OK", TextOf("Canvas/TutorialPanel/SkipBtn/Text"));

        Run("click Canvas/TutorialPanel/PreviousBtn");
        Assert.True(Shown("Canvas/TutorialPanel/NextBtn"));
        Assert.Equal("WELCOME HOME", TextOf("Canvas/TutorialPanel/TitleText"));
        Assert.Equal("SKIP", TextOf("Canvas/TutorialPanel/SkipBtn/Text"));

        Run("click Canvas/TutorialPanel/PreviousBtn");
        Assert.False(Shown("Canvas/TutorialPanel/PreviousBtn"));
        Assert.Equal("Walk through the rooms of the home.", TextOf("Canvas/TutorialPanel/DescriptionText"));

        Run(Skip);
        Assert.False(Shown("Canvas/TutorialPanel"));
        Assert.Equal("HALLWAY", TextOf("Canvas/GlobalPanel/RoomTitleText"));
        Assert.Equal("0/0", TextOf("Canvas/GlobalPanel/DiscoveredHazardsText"));
    }

    [Fact]
    public void RoomButtonsGoRoundTheRoomsWithTheirTitleCountAndWaypoint()
    {
        StartGame();
        Run(Skip);
        var rooms = new[] { ("Kitchen", "KITCHEN", "0/2"), ("Bedroom", "BEDROOM", "0/0"), ("KidsRoom", "KIDS ROOM", "0/1"), ("Lounge", "LOUNGE", "0/0"), ("Hallway", "HALLWAY", "0/0") };

        foreach (var (waypoint, title, count) in rooms)
        {
            Run(NextRoom);
            Assert.Equal(title, TextOf("Canvas/GlobalPanel/RoomTitleText"));
            Assert.Equal(count, TextOf("Canvas/GlobalPanel/DiscoveredHazardsText"));
            Assert.Equal(GameObject.Find("Waypoints/" + waypoint).transform.position, Camera.main.transform.position);
        }
        Run("click Canvas/GlobalPanel/PreviousRoomBtn");
        Assert.Equal("LOUNGE", TextOf("Canvas/GlobalPanel/RoomTitleText"));

        var app = UnityEngine.Object.FindObjectOfType<AppController>();
        Run(NextRoom, NextRoom, "hover Boiler");
        app.SetActiveRoom("Bedroom");
        Assert.False(Shown("Boiler/Bullseye"));
        app.SetActiveRoom("Kitchen");
        Assert.True(Shown("Boiler/Bullseye"));
    }

    [Fact]
    public void HoverShowsTheBullseyeOnlyInTheRoomAndClickOpensTheHazard()
    {
        StartGame();
        UnityEngine.Object.FindObjectOfType<AppController>().SetActiveRoom("Kitchen");
        Run("hover Boiler");
        Assert.False(Shown("Boiler/Bullseye"));

        Run(Skip, "hover Wardrobe", "hover Boiler");
        Assert.False(Shown("Wardrobe/Bullseye"));
        var bullseye = GameObject.Find("Boiler/Bullseye").transform;
        var scales = new List<float>();
        for (var i = 0; i < 8; i++)
        {
            Run("wait 0.1");
            scales.Add(bullseye.localScale.x);
        }
        Assert.All(scales, scale => Assert.InRange(scale, 0.1f, 0.12f));
        Assert.True(scales.Max() - scales.Min() > 0.01f);
        var toCamera = (Camera.main.transform.position - bullseye.position).normalized;
        Assert.True(Vector3.Dot(bullseye.rotation * new Vector3(0, 0, 1), toCamera) > 0.999f);

        Run("click Boiler", "wait 2");
        Assert.Equal("BOILER", TextOf("Canvas/HazardPanel/TitleText"));
        Assert.Equal("The boiler has not been serviced for years.", TextOf("Canvas/HazardPanel/DescriptionText"));
        var fixButton = GameObject.Find("Canvas/HazardPanel/FixButton").GetComponent<Button>();
        Assert.False(fixButton.enabled);
        Assert.Equal(new Color(.5f, .5f, .5f, .5f), fixButton.image.color);
        Assert.True((Camera.main.transform.position - GameObject.Find("Boiler/CameraPosition").transform.position).magnitude < 0.01f);
        Assert.True(GameObject.Find("Canvas/HazardPanel").transform.position.x > 150);
    }

    [Fact]
    public void ConsequencesShowTheBrokenHazardAndFixShowsItFixed()
    {
        StartGame();
        Run(Skip, NextRoom, "click Boiler", "click Canvas/HazardPanel/ConsequencesButton");
        Assert.True(GameObject.Find("Boiler/Broken").GetComponent<AudioSource>().isPlaying);
        Assert.False(Shown("Canvas/HazardPanel"));
        Assert.True(Shown("Canvas/CarbonMonoxidePanel"));

        Run("click Canvas/CarbonMonoxidePanel/BackBtn");
        Assert.False(Shown("Canvas/CarbonMonoxidePanel"));
        Assert.True(GameObject.Find("Canvas/HazardPanel/FixButton").GetComponent<Button>().enabled);

        Run("click Canvas/HazardPanel/FixButton", "click Canvas/HazardPanelButton");
        Assert.True(Shown("Boiler/Fixed"));
        Assert.False(Shown("Boiler/Normal"));
        Assert.Equal("target_green@2x", GameObject.Find("Boiler/Bullseye").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("1/2", TextOf("Canvas/GlobalPanel/DiscoveredHazardsText"));

        Run(NextRoom, NextRoom);
        Fix("Wardrobe");
        Assert.True(Shown("Wardrobe/Sticker"));
    }

    [Fact]
    public void EveryHazardFixedIsCongratulatedThenReplayLoadsAFreshGameAndQuitEndsIt()
    {
        StartGame();
        Run(Skip, NextRoom);
        Fix("Boiler");
        Fix("Pan");
        Run(NextRoom, NextRoom);
        Assert.False(Shown("Canvas/CongratzPanel"));

        Fix("Wardrobe");
        Assert.Equal("WELL DONE!", TextOf("Canvas/CongratzPanel/TitleText"));
        Assert.False(Shown("Canvas/GlobalPanel"));
        Assert.False(Shown("Canvas/CongratzPanel/ReplayBtn"));

        Run("click Canvas/CongratzPanel/NextBtn");
        Assert.Equal("WHAT NOW?", TextOf("Canvas/CongratzPanel/TitleText"));
        Assert.False(Shown("Canvas/CongratzPanel/NextBtn"));
        Assert.True(Shown("Canvas/CongratzPanel/QuitBtn"));

        Run("click Canvas/CongratzPanel/ReplayBtn");
        Assert.True(Shown("Canvas/TutorialPanel"));
        Assert.True(Shown("Boiler/Normal"));

        FixEverything();
        Run("click Canvas/CongratzPanel/NextBtn", "click Canvas/CongratzPanel/QuitBtn");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void StayingGoesOnWithNoSecondCongratulationsAndCancelQuits()
    {
        StartGame();
        FixEverything();
        Run("click Canvas/CongratzPanel/StayBtn");
        Assert.True(Shown("Canvas/GlobalPanel"));

        Run("click Wardrobe", "click Canvas/HazardPanelButton");
        Assert.False(Shown("Canvas/CongratzPanel"));
        Assert.False(Host.Quit);

        Run("key Cancel");
        Assert.True(Host.Quit);
    }
}

/*
 * Drives a Game test harness with scripted steps ("wait", "press", "post", "enter" and "exit") and
 * then checks the CarParkGameRule state, UI texts, saved level and user data, and the loaded
 * scene. Each test builds its own Game, sometimes with "--level" or "--editor" arguments. Several
 * tests read level and money data through the Main singleton, so their money and star figures
 * depend on the data it holds. The Win helper sets the remaining time directly and then completes
 * the mission, so scoring is tested against a chosen time.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests
{
    static Game Win(Game game, float timeLeft)
    {
        // Freezing the vehicle first stops driving before the mission completes; the method
        // returns the same game so calls can be chained.
        game.Run("wait 0.2", "press SetVehicleFreeze");
        // The time is written directly so the win is scored against this value rather than the
        // test's elapsed clock.
        game.Rule.time = timeLeft;
        return game.Run("post MissionComplete", "wait 2.1");
    }

    [Fact]
    public void WinPaysNewStarsAndTimeKeepsTheBestAndUnlocks()
    {
        Game game = new Game();
        LevelData level = global::Main.Sington().GetNowLevelData(1);
        level.nowStars = 1;
        Win(game, 100.9f);
        // Winning with 100.9 seconds left raises the stored stars from 1 to 3.
        Assert.Equal(3, level.nowStars);
        Assert.Equal(new[] { "100", "200", "x2", "x100" }, new[] { game.Rule.uiCtrl.winTexts[0].text, game.Rule.uiCtrl.winTexts[1].text,
            game.Rule.uiCtrl.winTexts[2].text, game.Rule.uiCtrl.winTexts[3].text });
        Assert.Equal(300, global::Main.Sington().GetUserData().money);
        Assert.True(global::Main.Sington().GetNowLevelData(2).isunlcok);
        // The reset is needed so the same level can be won a second time.
        game.Run("press OnReset", "wait 0.1");
        Win(game, 40);
        Assert.True(game.Tween("Star1"));
        Assert.False(game.Tween("Star2"));
        Assert.Equal(3, level.nowStars);
        // The second win, with 40 seconds left, adds 80 to the 300 from the first, while the three
        // stars already stored stay.
        Assert.Equal(380, global::Main.Sington().GetUserData().money);
        game = new Game("--level", "3");
        Win(game, 10);
        // With only 10 seconds left on level 3, the first star does not animate, yet the win panel
        // still opens.
        Assert.False(game.Tween("Star1"));
        Assert.True(game.Rule.uiCtrl.winPanel.activeSelf);
    }

    [Fact]
    public void CameraWrapsAndSkipsMissingAndUndrivenViews()
    {
        Game game = new Game().Run("wait 0.2", "press CameraNextChange", "press CameraNextChange", "press CameraNextChange");
        // Three presses from the start wrap back to the first view at index 0.
        Assert.Equal("Camera1", game.Rule.followCamera.current.name);
        Assert.Equal(0, game.Rule.nowCameraIndex);
        game.Run("press ChangeToDigger", "press CameraNextChange");
        Assert.Equal("Camera3", game.Rule.followCamera.current.name);
        // Once the vehicle is frozen, the press leaves the view unchanged at Camera3.
        game.Run("press ChangeToTruck", "press SetVehicleFreeze", "press CameraNextChange");
        Assert.Equal("Camera3", game.Rule.followCamera.current.name);
    }

    [Fact]
    public void PauseIsRefusedWhileNothingIsDrivenAndAfterAWin()
    {
        Game game = new Game().Run("wait 0.2", "press SetVehicleFreeze", "press ShowPause");
        Assert.False(game.Rule.uiCtrl.pausePanel.activeSelf);
        game.Run("press ChangeToTruck");
        // hasWin is set directly to stand for a finished level.
        game.Rule.hasWin = true;
        game.Run("press ShowPause");
        Assert.False(game.Rule.uiCtrl.pausePanel.activeSelf);
        // The time scale stays 1, so neither refused pause stopped time.
        Assert.Equal(1, TimeManager.scale);
    }

    [Theory]
    [InlineData(1, "Garage", 2)]
    [InlineData(2, "SceneSelect", 2)]
    [InlineData(3, "Cover", 3)]
    public void NextLevelGoesToTheGarageAnotherSceneOrTheCover(int level, string scene, int nowlevel)
    {
        // Level 3 leads to the Cover scene and keeps nowlevel at 3; the other two levels move it
        // to 2.
        new Game("--level", level.ToString()).Run("wait 0.2", "press ShowPause", "press OnNextLevel", "wait 0.1");
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(1, TimeManager.scale);
        Assert.Equal(nowlevel, global::Main.Sington().GetUserData().nowlevel);
    }

    [Fact]
    public void TipShowsOnceAndOnlyOnItsLevel()
    {
        Game game = new Game().Run("wait 0.2");
        game.Rule.ShowLevelTip(1, 7);
        game.Rule.ShowLevelTip(1, 7);
        // Two calls must log the show message only once.
        Assert.Single(Regex.Matches(game.Log, "Show LevelTip1_7"));
        Assert.NotNull(GameObject.Find("LevelTip1_7"));
        game = new Game("--level", "2").Run("wait 5");
        game.Rule.ShowLevelTip(1, 7);
        Assert.DoesNotContain("Show LevelTip1_", game.Log);
    }

    [Fact]
    public void NotificationsReachMethodsWithAndWithoutArgumentOnlyInTheLoadedScene()
    {
        Game game = new Game().Run("wait 0.2", "post leftStartAction", "wait 0.1");
        Assert.True(game.Rule.isDiggerAnimationing);
        game.Run("post ParkComplete");
        // The rule is kept in a local before leaving the scene so that it can be checked after the
        // scene unloads.
        CarParkGameRule unloaded = game.Rule;
        Assert.Equal("Camera2", unloaded.followCamera.current.name);
        game.Run("press OnMenu", "wait 0.1", "post OutSide");
        // After returning to the menu, OutSide must not reach the old rule or throw.
        Assert.Equal("Camera2", unloaded.followCamera.current.name);
        Assert.DoesNotContain("Exception", game.Log);
    }

    [Fact]
    public void NearestTargetIsTheClosestMainOrOther()
    {
        Game game = new Game().Run("wait 0.2");
        InGameMission mission = game.Rule.ingameMission;
        Transform from = game.Rule.userCar.transform;
        mission.mainTarget = new List<Transform>();
        // An empty target list gives null.
        Assert.Null(mission.GetNearestTarget(from, false));
        foreach (string node in new[] { "FinalPark", "GuidePoint2", "GuidePoint1", "DiggerPark" })
        {
            mission.mainTarget.Add(game.Node<Transform>(node));
        }
        Assert.Equal("GuidePoint1", mission.GetNearestTarget(from, false).name);
        // The second argument changes which target is nearest, from GuidePoint1 to GuidePoint2.
        Assert.Equal("GuidePoint2", mission.GetNearestTarget(from, true).name);
    }

    [Fact]
    public void EditorLevelCountsUpAndNeverTimesOut()
    {
        Game game = new Game("--editor").Run("wait 0.2", "press SetVehicleFreeze", "wait 2");
        // In editor mode the timer counts up, and the level does not fail.
        Assert.InRange(game.Rule.time, 3, 3.3f);
        Assert.False(game.Rule.isFail);
        Assert.Same(global::Main.Sington().GetNowLevelData(1), game.Rule.ingameMission.levelData);
    }

    [Fact]
    public void GoodsLostEndsOnlyWhenNoneCameBackAndNothingFailedBefore()
    {
        Game game = new Game().Run("wait 0.2", "exit GoodTriger Good1", "exit GoodTriger Good2", "exit GoodTriger Good3",
            "enter GoodTriger Good3", "wait 1.6");
        // Good3 comes back, so no end message is shown.
        Assert.Equal("", game.Rule.uiCtrl.infoText.text);
        game = new Game().Run("wait 0.2", "post OutSide", "exit GoodTriger Good1", "exit GoodTriger Good2", "exit GoodTriger Good3", "wait 3.5");
        // The crash message is expected here, so goods leaving after the earlier OutSide post do
        // not put another message in its place.
        Assert.Equal("Your vehicle crashed!", game.Rule.uiCtrl.infoText.text);
    }
}

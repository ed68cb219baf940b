/*
 * Drives the main menu through clicks and checks what each control saves and shows. This covers
 * option steps and their bounds, record and money labels, stage and truck pickers, scene loads,
 * the internet check before the Dukes chase, best-time totals, and leaderboard reporting. Saved
 * keys are written in the `Load` callback, so the menu reads them on startup. `Time` formats
 * milliseconds the same way the best-times board does, so board text can be compared with scores
 * sent to the leaderboards.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void MenuPanelsSwitchAndOptionsAreSaved()
    {
        Game.Load("MainMenu");
        // Opening options hides the main panel. Later, `mainmenubt` swaps the two back.
        Game.Do("click MainMenuMTM.optionsbt");
        Assert.True(Game.Active("MenuManager/options"));
        Assert.False(Game.Active("MenuManager/mainmenu"));
        // From a fresh store, one click on each control moves it one step: skill to Semi Pro, FOV
        // 60→61, fps to 31, weight to 1450, smoke detail to 30, handicap to 5 s, music off,
        // control type 1.
        Game.Do("click MainMenuMTM.skilllevelchange", "click MainMenuMTM.upfov", "click MainMenuMTM.upfps", "click MainMenuMTM.upweight",
                "click MainMenuMTM.smokechangeplus", "click MainMenuMTM.upsecs", "click MainMenuMTM.musiconoff", "click MainMenuMTM.controlschange");
        Assert.Equal("Semi - Pro", Game.Text("MenuManager/skillleveltxt"));
        Assert.Equal(2, PlayerPrefs.GetInt("SkillLevel"));
        Assert.Equal(61f, PlayerPrefs.GetFloat("fov"));
        Assert.Equal("FOV 61", Game.Text("MenuManager/fovtxt"));
        Assert.Equal(31, PlayerPrefs.GetInt("fps"));
        Assert.Equal(1450, PlayerPrefs.GetInt("weight"));
        Assert.Equal(30, PlayerPrefs.GetInt("smokedetail"));
        Assert.Equal(5, PlayerPrefs.GetInt("secs"));
        Assert.True(Game.Active("MenuManager/musicoff"));
        Assert.Equal(1, PlayerPrefs.GetInt("ControlType"));
        Assert.True(Game.Active("MenuManager/crashcamoff"));
        Game.Do("click MainMenuMTM.mainmenubt");
        Assert.True(Game.Active("MenuManager/mainmenu"));
        Assert.False(Game.Active("MenuManager/options"));
        Game.Do("click MainMenuMTM.exit");
        // The exit button asks the engine to quit rather than loading a scene.
        Assert.True(EngineHost.quitRequested);
    }

    [Fact]
    public void OptionsStopAtTheirBoundsAndSkillWrapsToRookie()
    {
        // Every option starts at its upper bound and skill at level 3. Each up click must leave
        // the value unchanged, and skill wraps round to Rookie.
        Game.Load("MainMenu", () =>
        {
            PlayerPrefs.SetFloat("fov", 80); PlayerPrefs.SetInt("fps", 60); PlayerPrefs.SetInt("weight", 4000);
            PlayerPrefs.SetInt("secs", 180); PlayerPrefs.SetInt("SkillLevel", 3); PlayerPrefs.SetInt("smokedetail", 0);
            PlayerPrefs.SetInt("crashcam", 1);
        });
        Game.Do("click MainMenuMTM.upfov", "click MainMenuMTM.upfps", "click MainMenuMTM.upweight", "click MainMenuMTM.upsecs",
                "click MainMenuMTM.smokechangeminus", "click MainMenuMTM.skilllevelchange", "click MainMenuMTM.crashcamonoff");
        Assert.Equal(0, Game.Get<MainMenuMTM>("MenuManager").crashcam);
        Assert.Equal(80f, PlayerPrefs.GetFloat("fov"));
        Assert.Equal(60, PlayerPrefs.GetInt("fps"));
        Assert.Equal(4000, PlayerPrefs.GetInt("weight"));
        Assert.Equal(180, PlayerPrefs.GetInt("secs"));
        Assert.Equal(0, PlayerPrefs.GetInt("smokedetail"));
        Assert.Equal("Rookie", Game.Text("MenuManager/skillleveltxt"));

        // Same check at the lower bounds: FOV 10, fps 30, weight 650 and a 0 s handicap stay put
        // after a down click.
        Game.Load("MainMenu", () =>
        {
            PlayerPrefs.SetFloat("fov", 10); PlayerPrefs.SetInt("fps", 30); PlayerPrefs.SetInt("weight", 650); PlayerPrefs.SetInt("secs", 0);
        });
        Game.Do("click MainMenuMTM.downfov", "click MainMenuMTM.downfps", "click MainMenuMTM.downweight", "click MainMenuMTM.downsecs");
        Assert.Equal(10f, PlayerPrefs.GetFloat("fov"));
        Assert.Equal(30, PlayerPrefs.GetInt("fps"));
        Assert.Equal(650, PlayerPrefs.GetInt("weight"));
        Assert.Equal(0, PlayerPrefs.GetInt("secs"));
    }

    [Fact]
    public void RecordLabelsMoneyAndSkipsComeFromSavedKeys()
    {
        Game.Load("MainMenu", () =>
        {
            // Labels are built from saved keys. A stage with no key shows "You haven't won yet",
            // as the short-race label does here.
            PlayerPrefs.SetInt("weightfunlong", 300); PlayerPrefs.SetInt("secnorthpenalty", 12);
            PlayerPrefs.SetInt("Money", 1234); PlayerPrefs.SetInt("advertskip", 2);
        });
        Assert.Equal("You won with 300 kg Penalty", Game.Text("MenuManager/longweight"));
        Assert.Equal("You haven't won yet on Pro", Game.Text("MenuManager/shortweight"));
        Assert.Equal("You won with 12 Seconds handicap", Game.Text("MenuManager/northsec"));
        Assert.Equal("Cow Dollars $ 1234", Game.Text("MenuManager/moneytxt"));
        Assert.Equal("Advert Skips 2", Game.Text("MenuManager/advertskiptxt"));
    }

    [Fact]
    public void DeleteProgressWipesSavedKeysAndLinksPrintTheirAddresses()
    {
        Game.Load("MainMenu", () => PlayerPrefs.SetInt("Money", 900));
        Game.Do("click MainMenuMTM.deleteprogress");
        Assert.False(PlayerPrefs.HasKey("Money"));
        // The link button prints its address to standard output, which `Game.Output` captures.
        Assert.Contains("Open URL: https://twitter.com/examplestudio/", Game.Output("click MainMenuMTM.loadtwitter"));
    }

    [Fact]
    public void StageButtonSavesStageOpensPickerAndStartingLoadsCheckpointScene()
    {
        Game.Load("MainMenu");
        // A stage button saves the stage number and opens the truck picker. Starting then loads
        // the scene for that stage.
        Game.Do("click MainMenuMTM.stage3load");
        Assert.Equal(3, PlayerPrefs.GetInt("stage"));
        Assert.True(Game.Active("MenuManager/carmenu"));
        Assert.True(Game.Get<PickTruck>("CarSelectRig").picking);
        Game.Do("click MainMenuMTM.starting");
        Assert.Equal("CheckPointMaster", EngineHost.loadedScene);
    }

    [Theory]
    [InlineData("RaceTrucksLong", 12, "RaceFullClimb")]
    [InlineData("RaceSouth", 13, "SouthRace")]
    [InlineData("NorthRace", 14, "NorthRace")]
    public void StartingLoadsTheSceneOfTheSavedStage(string button, int stage, string scene)
    {
        Game.Load("MainMenu");
        Game.Do("click MainMenuMTM." + button);
        Assert.Equal(stage, PlayerPrefs.GetInt("stage"));
        // The truck must be selected before `starting` loads the scene mapped to the saved stage.
        Game.Do("click PickTruck.selecting", "click MainMenuMTM.starting");
        Assert.Equal(scene, EngineHost.loadedScene);
    }

    [Fact]
    public void PoliceChaseLoadsItsSceneAfterAnAdvert()
    {
        Game.Load("MainMenu");
        Game.Do("click MainMenuMTM.PoliceChase");
        Assert.Equal("PoliceChase", EngineHost.loadedScene);
        Assert.Equal(1, Advertisement.shown);
        // The -1 default tells an absent key from a stored 0, so this checks that the chase saves
        // stage 0.
        Assert.Equal(0, PlayerPrefs.GetInt("stage", -1));
    }

    [Fact]
    public void DukesChaseWithoutInternetFlashesTheNotice()
    {
        Game.Load("MainMenu");
        // With the closed proxy from `Load`, the page check gets no reply. The notice shows, is
        // gone by 3.5 s, and the menu stays loaded.
        Game.Do("click MainMenuMTM.PoliceDukesChase");
        Assert.True(Game.Active("MenuManager/nointernet"));
        Game.Do("wait 3.5");
        Assert.False(Game.Active("MenuManager/nointernet"));
        Assert.Equal("MainMenu", EngineHost.loadedScene);
    }

    [Fact]
    public void DukesChaseLoadsOnlyWhenThePageHasTheMarker()
    {
        Game.Load("MainMenu");
        // A reply without the `itemtype` attribute neither loads the chase nor shows the
        // no-internet notice.
        Game.Proxy("<html>a page with no marker at all</html>");
        Game.Do("click MainMenuMTM.PoliceDukesChase");
        Assert.Equal("MainMenu", EngineHost.loadedScene);
        Assert.False(Game.Active("MenuManager/nointernet"));

        Game.Proxy("<html itemtype=\"http://schema.org/WebPage\">");
        Game.Do("click MainMenuMTM.PoliceDukesChase");
        Assert.Equal("PoliceDukesChase", EngineHost.loadedScene);
    }

    [Fact]
    public void TruckPickerStepsNamesSavesAndFramesTheTruck()
    {
        Game.Load("MainMenu");
        // One step right names and saves truck 1, shows the selection view, narrows the camera to
        // FOV 11 and moves it to the "middle" point.
        Game.Do("click PickTruck.rightarrow");
        Assert.Equal("Monster Truck Truck", Game.Text("CarSelectRig/truckname"));
        Assert.Equal(1, PlayerPrefs.GetInt("humantruck"));
        Assert.True(Game.Active("CarSelectRig/carselect"));
        Assert.Equal(11f, Game.Get<Camera>("CarSelectRig/MainCamera").fieldOfView);
        Assert.True(Vector3.Distance(Game.Obj("middle").transform.position, Game.Obj("CarSelectRig/camera").transform.position) < 0.001f);
        // The second step plus 10 s lets the rig turn until it faces the truck at (-40, 0, 30)
        // within 0.01.
        Game.Do("click PickTruck.rightarrow", "wait 10");
        Transform rig = Game.Obj("CarSelectRig").transform, duke = Game.Obj("duke").transform;
        Assert.Equal(new Vector3(-40, 0, 30), duke.position);
        Assert.True(Vector3.Distance((duke.position - rig.position).normalized, rig.forward) < 0.01f);
        // Leaving and reopening options puts the camera back at the start point. Returning to the
        // menu then restores FOV 41 and hides the picker.
        Game.Do("click MainMenuMTM.mainmenubt", "click MainMenuMTM.optionsbt");
        Assert.True(Vector3.Distance(Game.Obj("startpos").transform.position, Game.Obj("CarSelectRig/camera").transform.position) < 0.001f);
        Game.Do("click MainMenuMTM.mainmenubt");
        Assert.Equal(41f, Game.Get<Camera>("CarSelectRig/MainCamera").fieldOfView);
        Assert.False(Game.Active("CarSelectRig/carselect"));
    }

    [Fact]
    public void TruckPickerStopsAtBothEnds()
    {
        // Truck 12 is the last, so stepping right keeps it. From a fresh store, stepping left
        // stays on the first truck and saves nothing.
        Game.Load("MainMenu", () => PlayerPrefs.SetInt("humantruck", 12));
        Game.Do("click PickTruck.rightarrow");
        Assert.Equal(12, PlayerPrefs.GetInt("humantruck"));
        Assert.Equal("Monster Dicken", Game.Text("CarSelectRig/truckname"));
        Game.Load("MainMenu");
        Game.Do("click PickTruck.leftarrow");
        Assert.Equal("Cow Truck", Game.Text("CarSelectRig/truckname"));
        Assert.False(PlayerPrefs.HasKey("humantruck"));
    }

    [Fact]
    public void ChampionshipSavesItsSettingsAndLoadsItsTrack()
    {
        Game.Load("MainMenu");
        Game.Do("click MainMenuSU2.loadBritish");
        Assert.Equal(10, PlayerPrefs.GetInt("championshipnumber"));
        Assert.Equal(1, PlayerPrefs.GetInt("britishtrack"));
        Assert.Equal("BirminghamMaster", EngineHost.loadedScene);
        Game.Load("MainMenu", () => PlayerPrefs.SetInt("movename", 4));
        Game.Do("click MainMenuSU2.DeleteAll");
        Assert.False(PlayerPrefs.HasKey("movename"));
    }

    [Fact]
    public void SmallMenuPartsDoTheirOneThing()
    {
        // With `movename` 30 and `moveposition` 5 saved, the driver, points and position columns
        // are expected at x = 70, 200 and 295.
        Game.Load("MainMenu", () => { PlayerPrefs.SetInt("movename", 30); PlayerPrefs.SetInt("moveposition", 5); });
        Assert.Equal(70f, Game.Obj("DriversColumn").transform.position.x);
        Assert.Equal(200f, Game.Obj("PointsColumn").transform.position.x);
        Assert.Equal(295f, Game.Obj("PositionColumn").transform.position.x);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Contains("Open URL: http://www.dirt-racing.example/", Game.Output("tap Link3"));
        Game.Do("click CloseInstructions.DestroyGameObject");
        Assert.Null(GameObject.Find("FirstRunInstructions"));
        GameObject music = Game.Obj("Music");
        // Loading the chase keeps the Music object alive across the scene change and raises the
        // frame-rate cap from 30 to 60.
        Game.Do("click MainMenuMTM.PoliceChase", "wait 0.1");
        Assert.Equal("PoliceChase", EngineHost.loadedScene);
        Assert.True(music != null && music.activeInHierarchy);
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void BestTimesShowEachStageAndTheTotals()
    {
        Game.Load("MainMenu", () =>
        {
            // Stage times in ms are shown as m:ss.t with truncated tenths: 83090 → "1:23.0", 83450
            // → "1:23.4".
            PlayerPrefs.SetInt("stage1time", 83090); PlayerPrefs.SetInt("stage2time", 83450); PlayerPrefs.SetInt("stage3time", 60000);
            PlayerPrefs.SetInt("stage4time", 60000); PlayerPrefs.SetInt("stage5time", 60000);
        });
        Assert.Equal("1:23.0", Game.Text("BestTimesBoard/totaltimestage1"));
        Assert.Equal("1:23.4", Game.Text("BestTimesBoard/totaltimestage2"));
        // The first-half total is 83090 + 83450 + 3 × 60000 = 346540 ms, which is "5:46.5". The
        // second half has no stage-10 time, so the overall total is never stored.
        Assert.Equal(346540, PlayerPrefs.GetInt("total21to25"));
        Assert.Equal("5:46.5", Game.Text("BestTimesBoard/times1to5"));
        Assert.Equal("5:46.5", Game.Text("BestTimesBoard/times1to10"));
        Assert.False(PlayerPrefs.HasKey("total21to30"));
        // Deleting times is expected to reset both half totals to 10000.
        Game.Do("click BestTimes.deletetime");
        Assert.Equal(10000, PlayerPrefs.GetInt("total21to25"));
        Assert.Equal(10000, PlayerPrefs.GetInt("total26to30"));
    }

    [Fact]
    public void HalfTotalsWaitForTheLastStageOfTheirHalf()
    {
        // Without a stage-5 time the first-half total is absent and its label is empty. Stage 10
        // alone gives the second half, and the overall total, 50000.
        Game.Load("MainMenu", () => { PlayerPrefs.SetInt("stage1time", 60000); PlayerPrefs.SetInt("stage10time", 50000); });
        Assert.False(PlayerPrefs.HasKey("total21to25"));
        Assert.Equal(string.Empty, Game.Text("BestTimesBoard/times1to5"));
        Assert.Equal(50000, PlayerPrefs.GetInt("total26to30"));
        Assert.Equal(50000, PlayerPrefs.GetInt("total21to30"));
    }

    [Fact]
    public void LeaderboardsGetTimesInMillisecondsOnceAndOpenWhenSignedIn()
    {
        // 83.4567 s becomes 83456 ms, with the fraction of a millisecond dropped. A stage with no
        // saved time is sent as 1000000000.
        Game.Load("MainMenu", () => { PlayerPrefs.SetFloat("hillclimb", 83.4567f); PlayerPrefs.SetInt("stage3time", 81000); });
        Game.Do("wait 0.1");
        Assert.Equal(83456, PlayerPrefs.GetInt("FastestStage1"));
        Assert.Equal(1000000000, PlayerPrefs.GetInt("FastestStage2"));
        Assert.True(Social.localUser.authenticated);
        Assert.Equal(81000, PlayerPrefsBoard("YOUR_LEADERBOARD_ID_STAGE3"));
        Assert.False(PlayGamesPlatform.Instance.scores.ContainsKey("YOUR_LEADERBOARD_ID_TOTAL_21_TO_30"));
        // Scores go out once at load, so a better time saved afterwards leaves the board at 81000.
        // Opening the board shows it once.
        PlayerPrefs.SetInt("stage3time", 70000);
        Game.Do("wait 0.5", "click ConnectToGoogleServices.ToLeaderboard");
        Assert.Equal(81000, PlayerPrefsBoard("YOUR_LEADERBOARD_ID_STAGE3"));
        Assert.Equal(1, PlayGamesPlatform.Instance.leaderboardShown);
    }

    [Fact]
    public void LeaderboardStaysShutWhenSignedOutAndTotalNeedsTheLastStage()
    {
        Game.Load("MainMenu", () => PlayerPrefs.SetInt("stage10time", 5000));
        Assert.Equal(PlayerPrefs.GetInt("total21to30"), PlayerPrefsBoard("YOUR_LEADERBOARD_ID_TOTAL_21_TO_30"));
        PlayGamesPlatform.Instance.SignOut();
        Game.Do("click ConnectToGoogleServices.ToLeaderboard");
        Assert.Equal(0, PlayGamesPlatform.Instance.leaderboardShown);
        // Signed out, the click neither opens the board nor leaves the connect flag set.
        Assert.False(Game.Get<ConnectToGoogleServices>("GoogleServices").connecttoleaderboard);
    }

    [Fact]
    public void TopLevelTotalsGoToTheFastestBoardsInMilliseconds()
    {
        Game.Load("MainMenu", () => { PlayerPrefs.SetInt("LevelCompleted", 21); PlayerPrefs.SetInt("LevelNumber", 21); PlayerPrefs.SetInt("Money", 5000); });
        Assert.Equal("0:00.0", Game.Text("BestTimesBoard/totaltimestage3"));
        // Plays campaign levels 21 to 30 in turn. Each run starts the race, waits 4 s, passes
        // gates 1 to 9 and declines the offer, so every level gets a best time.
        for (int level = 21; level <= 30; level++)
        {
            Game.Do("click MainMenuMTM.campaignbt", "wait 0.1");
            Assert.Equal(level, Game.Get<CampaignEditor>("Campaign").levelnumber);
            Game.Do("click CampaignEditor.StartGame", "click CampaignEditor.StartRacebt", "wait 4");
            for (int gate = 1; gate <= 9; gate++) Game.Do("pass Gate" + gate);
            Game.Do("wait 0.1", "click TimerMonsterTruck.NoThanks", "wait 0.1");
        }
        Assert.NotEqual("0:00.0", Game.Text("BestTimesBoard/totaltimestage3"));
        // The fastest boards 3, 4 and 5 must match the board's first-half, second-half and overall
        // totals when formatted back to text.
        Assert.Equal(Game.Text("BestTimesBoard/times1to5"), Time(PlayerPrefsBoard("YOUR_LEADERBOARD_ID_FASTEST_STAGE3")));
        Assert.Equal(Game.Text("BestTimesBoard/times6to10"), Time(PlayerPrefsBoard("YOUR_LEADERBOARD_ID_FASTEST_STAGE4")));
        Assert.Equal(Game.Text("BestTimesBoard/times1to10"), Time(PlayerPrefsBoard("YOUR_LEADERBOARD_ID_FASTEST_STAGE5")));
        Assert.Equal(PlayerPrefs.GetInt("total21to30"), PlayerPrefsBoard("YOUR_LEADERBOARD_ID_FASTEST_STAGE5"));
    }

    static long PlayerPrefsBoard(string board) { return PlayGamesPlatform.Instance.scores[board]; }
    /// <summary>
    /// Example: 346540 ms → minutes 346540/60000 = 5, seconds 346/60 remainder 46, tenths 3465 % 10
    /// = 5 → "5:46.5".
    /// </summary>
    static string Time(long ms) { return string.Format("{0:0}:{1:00}.{2:0}", ms / 60000 % 60, ms / 1000 % 60, ms / 100 % 10); }
}

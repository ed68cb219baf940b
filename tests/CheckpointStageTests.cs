/*
 * Runs the checkpoint race scene under the test host: Stage loads it with a starting profile plus
 * the caller's keys, then tests pass gates and sectors, press axes or on-screen buttons and wait,
 * and check the truck, timers, HUD texts and saved keys. Stage and lap times in the expected
 * values are thousandths of a second, so 500 shows as 0:00.5. Each run opens with a countdown of
 * about 3 s before the truck may drive and the race clock counts, which the worked numbers below
 * subtract.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class CheckpointStageTests
{
    /// <summary>The checkpoint scene as the campaign leaves it, without the one-off resolution reload.</summary>
    static void Stage(Action prefs = null)
    {
        Game.Load("CheckPointMaster", () =>
        {
            PlayerPrefs.SetInt("Loaded", 3);
            PlayerPrefs.SetInt("Money", 400);
            PlayerPrefs.SetInt("SkillLevel", 1);
            if (prefs != null) prefs();
        });
    }

    static float RearTorque() { return Game.Get<WheelCollider>("HumanCar/rearLeftWheel").motorTorque; }
    static CarController.Engine Engine() { return Game.Get<CarController>("HumanCar").engine; }

    /// <summary>
    /// Passes Gate1 up to the given gate in order, then waits 0.1 s so the finish is handled;
    /// SkillLevel 1 gives 3 gates, so FinishGates(3) ends a default stage.
    /// </summary>
    static void FinishGates(int gates)
    {
        for (int i = 1; i <= gates; i++) Game.Do("pass Gate" + i);
        Game.Do("wait 0.1");
    }

    [Fact]
    public void StagePlacesTheTruckShowsItsObjectsBodyAndControls()
    {
        // Stage 7 spawns the truck at technical2sp with its own props; humantruck 5 picks the
        // trucking body and its collider size, and ControlType 1 hides the turn buttons but keeps
        // gas.
        Stage(() => { PlayerPrefs.SetInt("stage", 7); PlayerPrefs.SetInt("humantruck", 5); PlayerPrefs.SetInt("ControlType", 1); });
        Assert.Equal(Game.Obj("technical2sp").transform.position, Game.Obj("HumanCar").transform.position);
        Assert.True(Game.Active("GameManager/technical2objects"));
        Assert.False(Game.Active("GameManager/technical1objects"));
        Assert.True(Game.Active("HumanCar/trucking"));
        Assert.False(Game.Active("HumanCar/cowtruck"));
        Assert.Equal(new Vector3(2.08f, 1.79f, 5.52f), Game.Get<BoxCollider>("HumanCar").size);
        Assert.False(Game.Active("Canvas/LeftTurnButton"));
        Assert.True(Game.Active("Canvas/GasButton"));
    }

    [Fact]
    public void GatesCountInOrderRefillTheClockAndTheLastFinishesTheStage()
    {
        Stage(() => PlayerPrefs.SetInt("SkillLevel", 3));
        CheckpointController gates = Game.Get<CheckpointController>("CheckpointController");
        Assert.Equal("Gate 0 of 9", Game.Text("CheckpointController/checkpointnumbertxt"));
        Assert.Same(Game.Obj("Gate1").transform, Game.Get<LookAtTargetController>("HumanCar/Arrow").Target);
        // Gates count only in order: passing Gate2 first leaves the count at 0, and the arrow
        // moves on to the next gate after each pass.
        Game.Do("pass Gate2");
        Assert.Equal(0, gates.count);
        Game.Do("pass Gate1");
        Assert.Equal("Gate 1 of 9", Game.Text("CheckpointController/checkpointnumbertxt"));
        Assert.Same(Game.Obj("Gate2").transform, Game.Get<LookAtTargetController>("HumanCar/Arrow").Target);
        // Five seconds after Gate1 the clock is below 29, and Gate2 refills it to 30 within 1.
        Game.Do("wait 5");
        Assert.True(gates.time < 29);
        Game.Do("pass Gate2");
        Assert.Equal(30, gates.time, 1);
        // SkillLevel 3 means 9 gates; the ninth shows the done panel, saves stagecomplete and sets
        // cardead and stagefinished.
        for (int i = 3; i <= 9; i++) Game.Do("pass Gate" + i);
        Assert.Equal("Gate 9 of 9", Game.Text("CheckpointController/checkpointnumbertxt"));
        Assert.True(Game.Active("CheckpointController/welldone"));
        Assert.Equal(1, PlayerPrefs.GetInt("stagecomplete"));
        Assert.True(Engine().cardead);
        Assert.True(Game.Get<TimerMonsterTruck>("HumanCar").stagefinished);
    }

    [Theory]
    [InlineData(1, "Gate 0 of 3")]
    [InlineData(2, "Gate 0 of 4")]
    public void SkillLevelCutsTheGates(int skill, string text)
    {
        // SkillLevel sets the gate count: 1 gives 3 gates, 2 gives 4, and 3 gives 9 as above.
        Stage(() => PlayerPrefs.SetInt("SkillLevel", skill));
        Assert.Equal(text, Game.Text("CheckpointController/checkpointnumbertxt"));
    }

    [Fact]
    public void TimeRunningOutStopsTheTruckAndShowsGameOver()
    {
        Stage();
        // The truck is stopped when the clock runs out, but the game-over panel and restart button
        // appear only some 3.6 s later.
        Game.Do("wait 33.2");
        Assert.True(Engine().cardead);
        Assert.False(Game.Active("CheckpointController/gameover"));
        Game.Do("wait 3.6");
        Assert.True(Game.Active("CheckpointController/gameover"));
        Assert.True(Game.Active("CheckpointController/restart"));
    }

    [Fact]
    public void CountdownHoldsTheTorqueAtZeroUntilJustAfterGo()
    {
        Stage();
        // Full throttle from the start is held: torque stays 0 through "3" and "GO" at 3.2 s, and
        // reaches the base 500 by 3.7 s.
        Game.Do("axis Vertical 1", "wait 0.5");
        Assert.Equal("3", Game.Text("HumanCar/startcountdown"));
        Assert.True(Engine().cardead);
        Assert.Equal(0, RearTorque());
        Game.Do("wait 2.7");
        Assert.Equal("GO", Game.Text("HumanCar/startcountdown"));
        Assert.Equal(0, RearTorque());
        Game.Do("wait 0.5");
        Assert.False(Engine().cardead);
        Assert.Equal(500, RearTorque());
        Game.Do("wait 1");
        Assert.False(Game.Active("HumanCar/startcountdownobj"));
        Assert.NotEqual("0:00.0", Game.Text("HumanCar/totaltime"));
        // By 15.0 s in all the race clock reads about 12000, that is 12 s, so it started near the
        // 3 s mark.
        Game.Do("wait 10.3");
        Assert.InRange(Game.Get<TimerMonsterTruck>("HumanCar").totalTimett, 11950, 12050);
    }

    [Fact]
    public void LaterStagesWaitBeforeTheCountdown()
    {
        Stage(() => PlayerPrefs.SetInt("stage", 13));
        Assert.Equal("Wait", Game.Text("HumanCar/startcountdown"));
        Game.Do("wait 1.1");
        Assert.Equal("3", Game.Text("HumanCar/startcountdown"));
    }

    [Fact]
    public void FinishingPaysTheRewardOnceAndUnlocksTheNextLevel()
    {
        // Level 1 pays its 300 reward once: 400 + 300 = 700, LevelCompleted moves to 2, and
        // declining the double offer keeps 700 and returns to MainMenu.
        Stage();
        Game.Do("wait 4");
        FinishGates(3);
        Game.Do("wait 1");
        Assert.Equal(700, PlayerPrefs.GetInt("Money"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelCompleted"));
        Assert.Equal(1, PlayerPrefs.GetInt("JustCompleted"));
        Assert.Equal("Double your reward from $300 to $600", Game.Text("HumanCar/doublerewardtxt"));
        Game.Do("click TimerMonsterTruck.NoThanks");
        Assert.Equal("MainMenu", EngineHost.loadedScene);
        Assert.Equal(700, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void AReplayPaysHalfAndUnlocksNothing()
    {
        // LevelCompleted 3 makes level 1 a replay: half of 300 gives 400 + 150 = 550, and
        // LevelCompleted stays 3.
        Stage(() => PlayerPrefs.SetInt("LevelCompleted", 3));
        FinishGates(3);
        Assert.Equal(550, PlayerPrefs.GetInt("Money"));
        Assert.Equal(3, PlayerPrefs.GetInt("LevelCompleted"));
    }

    [Fact]
    public void TopLevelsKeepOnlyABetterTime()
    {
        // Level 21 records stage1time: finishing about 4 s in, minus the countdown, stores roughly
        // 1000.
        Stage(() => { PlayerPrefs.SetInt("LevelNumber", 21); PlayerPrefs.SetInt("LevelCompleted", 21); });
        Game.Do("wait 4");
        FinishGates(3);
        int time = PlayerPrefs.GetInt("stage1time");
        Assert.InRange(time, 900, 1100);

        // A stored 500 shows as "Record 0:00.5" and beats the new roughly 1000, so it is kept.
        Stage(() => { PlayerPrefs.SetInt("LevelNumber", 21); PlayerPrefs.SetInt("stage1time", 500); });
        Assert.Equal("Record 0:00.5", Game.Text("HumanCar/fastest"));
        Game.Do("wait 4");
        FinishGates(3);
        Assert.Equal(500, PlayerPrefs.GetInt("stage1time"));

        // With 9 gates the finish comes over 9 s after the start, slower than the stored 3000, so
        // it stays.
        Stage(() => { PlayerPrefs.SetInt("LevelNumber", 21); PlayerPrefs.SetInt("SkillLevel", 3); PlayerPrefs.SetInt("stage1time", 3000); });
        Game.Do("wait 8.5", "pass Sector1", "pass Sector2", "pass Sector3", "pass FinishLine", "wait 4");
        Assert.Equal("Fastest 0:03.0", Game.Text("HumanCar/fastest"));
        FinishGates(9);
        Assert.Equal(3000, PlayerPrefs.GetInt("stage1time"));
    }

    [Fact]
    public void AFinishedStageSavesItsTimeAsTheFastestOnlyWhenBeaten()
    {
        Stage();
        // Setting stage1 on the timer makes the finish write FastestLap; a stored 1 is lower than
        // the new value and stays.
        Game.Do("set HumanCar TimerMonsterTruck.stage1 true", "wait 10");
        FinishGates(3);
        Game.Do("wait 1");
        Assert.InRange(PlayerPrefs.GetFloat("FastestLap"), 2f, 2.2f);
        Stage(() => PlayerPrefs.SetFloat("FastestLap", 1f));
        Game.Do("set HumanCar TimerMonsterTruck.stage1 true", "wait 10");
        FinishGates(3);
        Game.Do("wait 1");
        Assert.Equal(1f, PlayerPrefs.GetFloat("FastestLap"));
    }

    [Fact]
    public void DoubleRewardNeedsASkipOrAnAdvert()
    {
        Stage();
        FinishGates(3);
        Game.Do("click TimerMonsterTruck.DoubleSkipAdvert");
        Assert.StartsWith("SORRY YOU DONT HAVE ANY ADVERT SKIPS LEFT", Game.Text("HumanCar/doublerewardtxt"));
        Assert.Equal(Color.red, Game.Get<UnityEngine.UI.Text>("HumanCar/doublerewardtxt").color);
        Assert.Equal("CheckPointMaster", EngineHost.loadedScene);

        // One skip doubles the 300 reward (400 + 600 = 1000), spends the skip and returns to the
        // menu; watching an advert pays the same.
        Stage(() => PlayerPrefs.SetInt("advertskip", 1));
        FinishGates(3);
        Game.Do("click TimerMonsterTruck.DoubleSkipAdvert");
        Assert.Equal(1000, PlayerPrefs.GetInt("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("advertskip"));
        Assert.Equal("MainMenu", EngineHost.loadedScene);

        Stage();
        FinishGates(3);
        Game.Do("click TimerMonsterTruck.DoubleWatchAdvert");
        Assert.Equal(1, Advertisement.shown);
        Assert.Equal(1000, PlayerPrefs.GetInt("Money"));
        Assert.Equal("MainMenu", EngineHost.loadedScene);
    }

    [Fact]
    public void ALapCountsOnlyThroughTheSectorsInOrder()
    {
        Stage(() => PlayerPrefs.SetInt("SkillLevel", 3));
        // Sectors must come in order: Sector2 first is ignored, Sector1 then counts, and Sector3
        // and FinishLine out of turn are ignored, so no lap.
        Game.Do("wait 8.5", "pass Sector2", "pass Sector1", "pass Sector3", "pass FinishLine");
        TimerMonsterTruck timer = Game.Get<TimerMonsterTruck>("HumanCar");
        Assert.Equal(0, timer.lapsdone);
        // Sector1 stays passed, so Sector2, Sector3 and FinishLine complete the lap: about 8.5 s
        // minus the countdown gives 5000 to 5600.
        Game.Do("pass Sector2", "pass Sector3", "pass FinishLine", "wait 0.1");
        Assert.Equal(1, timer.lapsdone);
        Assert.InRange(timer.lap1, 5000, 5600);
        Assert.StartsWith("Fastest 0:05.", Game.Text("HumanCar/fastest"));
    }

    [Fact]
    public void PlayerDrivesFromTheAxesAndRollsUntilTheStartLine()
    {
        Stage();
        // After the countdown full throttle gives the base 500 rear torque and full right gives a
        // 40 degree steer; crossing StartLine raises the torque to 6000.
        Game.Do("wait 3.6", "axis Vertical 1", "axis Horizontal 1", "wait 0.1");
        Assert.Equal(500, RearTorque());
        Assert.Equal(40, Game.Get<WheelCollider>("HumanCar/frontLeftWheel").steerAngle);
        Game.Do("pass StartLine", "wait 0.1");
        Assert.Equal(6000, RearTorque());
        // 10 m/s forward reads 22 MPH (10 × 2.237 ≈ 22.4, shown as 22).
        Game.Do("set HumanCar Rigidbody.velocity 0,0,10", "wait 0.05");
        Assert.Equal("22 MPH", Game.Text("HumanCar/mphText"));
        Assert.True(Game.Get<Rigidbody>("HumanCar").velocity.y < 0);
        // Braking at 2 m/s does not reverse; only at rest does it switch to reverse, setting drag
        // 0.5 and −1000 front torque.
        Game.Do("set HumanCar Rigidbody.velocity 0,0,2", "axis Vertical -1", "wait 0.1");
        CarControllerFoneshale drive = Game.Get<CarControllerFoneshale>("HumanCar");
        Assert.False(drive.reverse);
        Game.Do("set HumanCar Rigidbody.velocity 0,0,0", "wait 0.1");
        Assert.True(drive.reverse);
        Assert.Equal(0.5f, Game.Get<Rigidbody>("HumanCar").drag);
        Assert.Equal(-1000, Game.Get<WheelCollider>("HumanCar/frontLeftWheel").motorTorque);
        Game.Do("hit Ground 12", "click CarControllerFoneshale.oppoup", "click CarControllerFoneshale.angdown");
        Assert.Equal(12, drive.carhealth);
        Assert.Equal(100, drive.oppolockforce);
        Assert.Equal(-0.1f, drive.AngularDrag, 3);
        // Marking the truck finished cuts torque to 0 even at full throttle and zeroes
        // originalpower.
        Game.Do("axis Vertical 1", "set HumanCar CarControllerFoneshale.finished true", "wait 0.1");
        Assert.Equal(0, RearTorque());
        Assert.Equal(0, drive.originalpower);
    }

    [Fact]
    public void OnScreenButtonsDriveInMobileMode()
    {
        // TRUCKS_MOBILE set to on switches to the on-screen buttons, which set the inputs to 1 or
        // −1 and back to 0 on release.
        Stage(() => Environment.SetEnvironmentVariable("TRUCKS_MOBILE", "on"));
        Game.Do("wait 3.6", "click CheckInput.ButtonPressed GasButton", "click CheckInput.ButtonPressed RightTurnButton", "wait 0.1");
        CarControllerFoneshale drive = Game.Get<CarControllerFoneshale>("HumanCar");
        Assert.Equal(1, drive.verticalInput);
        Assert.Equal(1, drive.horizontalInput);
        Assert.Equal(500, RearTorque());
        Game.Do("click CheckInput.ButtonPressed BrakeButton", "wait 0.1");
        Assert.Equal(-1, drive.verticalInput);
        Game.Do("click CheckInput.ButtonNotPressed GasButton", "click CheckInput.ButtonNotPressed BrakeButton", "wait 0.1");
        Assert.Equal(0, drive.verticalInput);
    }

    [Fact]
    public void CameraShadowAndWheelsFollowTheTruck()
    {
        Stage();
        Vector3 car = Game.Obj("HumanCar").transform.position;
        Game.Do("wait 3");
        Assert.True(Vector3.Distance(car, Game.Obj("MainCamera").transform.position) < 1);
        Assert.Equal(new Vector3(car.x, 0, car.z), Game.Obj("Shadow").transform.position);
        Assert.Equal(0.5f, Game.Obj("HumanCar/rearLeftWheel/Mesh").transform.position.y, 3);
        ParticleSystem skid = Game.Get<ParticleSystem>("HumanCar/rearLeftWheel");
        Assert.Equal(100, skid.emissionRate);
        // Skid particles are off at rest and on when sliding sideways at 5 m/s; lifting the truck
        // 20 units lets the wheel mesh drop below −0.2 locally and turns them off.
        Assert.False(skid.enableEmission);
        Game.Do("set HumanCar Rigidbody.velocity 5,0,0", "wait 0.1");
        Assert.True(skid.enableEmission);
        Game.Do("set HumanCar Transform.localPosition 0,20,0", "wait 1");
        Assert.True(Game.Obj("HumanCar/rearLeftWheel/Mesh").transform.localPosition.y < -0.2f);
        Assert.False(skid.enableEmission);
    }

    [Fact]
    public void QualitySettingsShapeTheView()
    {
        // Quality 1 removes Blob1 within 1.2 s and sets the far clip to about 1800, while the
        // default quality keeps Blob1.
        Stage(() => { PlayerPrefs.SetInt("Quality", 1); PlayerPrefs.SetFloat("fov", 45); PlayerPrefs.SetInt("Resolution", 506); });
        Assert.Equal(45, Game.Get<Camera>("MainCamera").fieldOfView);
        Game.Do("wait 1.2");
        Assert.Null(GameObject.Find("Blob1"));
        Assert.InRange(Game.Get<Camera>("MainCamera").farClipPlane, 1799, 1801);
        Assert.Equal("1", Game.Text("FPS/detail"));
        Assert.Equal(848, Screen.width);
        Stage();
        Game.Do("wait 1.2");
        Assert.NotNull(GameObject.Find("Blob1"));
    }

    [Fact]
    public void ResolutionIsSetAndTheSceneReloadedOnce()
    {
        // Without Stage's keys, Loaded reads 3 at once and 7 after 0.1 s, and the level clock
        // shows no later reload.
        Game.Load("CheckPointMaster");
        Assert.Equal(3, PlayerPrefs.GetInt("Loaded"));
        Assert.Equal(1280, Screen.width);
        Game.Do("wait 0.1");
        Assert.Equal(7, PlayerPrefs.GetInt("Loaded"));
        Assert.True(Time.timeSinceLevelLoad > 0.09f);
        Stage(() => Screen.SetResolution(1024, 768, true));
        Game.Do("wait 0.1");
        Assert.Equal(832, Screen.height);
    }

    [Fact]
    public void InternetIndicatorFollowsTheConnectionTestEveryFiveSeconds()
    {
        Stage();
        bool online;
        // Calling the stub's TestConnection directly gives the expected state, and the indicator
        // must match it after the 5 s check.
        try { Network.TestConnection(); online = true; }
        catch (Exception) { online = false; }
        Game.Do("wait 5.1");
        Assert.Equal(online, Game.Active("InternetIndicator/internet"));
        Assert.Equal(!online, Game.Active("InternetIndicator/nointernet"));
        Assert.Equal(online, Game.Get<CheckInternet>("InternetIndicator").check1);
    }
}

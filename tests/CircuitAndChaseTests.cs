/*
 * Plays the circuit race and police chase scenes through scripted commands: timed waits, throttle
 * input, checkpoint passes and hits. It checks the countdown, lap counting and timing, the chase
 * clock, arrest records and leaderboard reporting. Each test starts from `Game.Load`, which resets
 * the engine first. Settings such as skill level or saved records are written in its callback, so
 * the scene reads them on startup.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class CircuitAndChaseTests
{
    /// <summary>
    /// Passes the numbered checkpoints in order from `from` up to 10. With the default, it drives
    /// one full loop from Checkpoint1 to Checkpoint10.
    /// </summary>
    static void Loop(int from = 1)
    {
        for (int i = from; i <= 10; i++) Game.Do("pass Checkpoint" + i);
    }

    [Fact]
    public void CircuitCountsDownTimesLapsAndFinishes()
    {
        // Skill level 1 is saved before the scene loads, so the car starts with the torque
        // asserted below.
        Game.Load("SouthRace", () => PlayerPrefs.SetInt("SkillLevel", 1));
        Assert.Equal("0 of 1", Game.Text("HumanCar/lapText"));
        Game.Do("wait 0.5");
        // At 0.5 s the countdown shows "3", and the engine is held dead until the start.
        Assert.Equal("3", Game.Text("HumanCar/startcountdown"));
        Assert.True(Game.Get<CarController>("HumanCar").engine.cardead);
        // 0.5 + 2.7 = 3.2 s after load, the countdown has reached "GO".
        Game.Do("wait 2.7");
        Assert.Equal("GO", Game.Text("HumanCar/startcountdown"));
        // Throttle is applied and the start line is crossed only after GO. The engine then runs,
        // and the rear wheel gets the full torque for this skill level.
        Game.Do("wait 0.5", "axis Vertical 1", "pass StartLine", "wait 0.1");
        Assert.False(Game.Get<CarController>("HumanCar").engine.cardead);
        Assert.Equal(6000, Game.Get<WheelCollider>("HumanCar/rearLeftWheel").motorTorque);
        Game.Do("wait 5");
        // One loop of checkpoints 1 to 10 brings the lap label to "1 of 1", but the lap counter
        // itself only moves when Checkpoint1 is passed again.
        Loop();
        Assert.Equal("1 of 1", Game.Text("HumanCar/lapText"));
        Assert.True(Game.Get<ArrowCircuit>("HumanCar").check1);
        Game.Do("pass Checkpoint1", "wait 0.1");
        TimerCircuit timer = Game.Get<TimerCircuit>("HumanCar");
        Assert.Equal(1, timer.lapsdone);
        // The first lap is expected to take about six seconds, with 50 ms of slack either way for
        // frame timing.
        Assert.InRange(timer.lap1, 5950, 6050);
        // Builds the expected label from the stored milliseconds, for example 6000 → seconds "06",
        // tenths 0 → "Fastest 0:06.0". The "0:" prefix assumes a lap under one minute.
        Assert.Equal("Fastest 0:" + (timer.lap1 / 1000).ToString("00") + "." + (timer.lap1 / 100 % 10), Game.Text("HumanCar/fastest"));
        Assert.True(Game.Get<ArrowCircuit>("HumanCar").check2);
        // A second loop, closed by Checkpoint1, completes the single-lap race, and the label
        // switches to "Finished".
        Loop(2);
        Game.Do("pass Checkpoint1");
        Assert.Equal("Finished", Game.Text("HumanCar/lapText"));
        // Both sector flags are set directly, so crossing the finish line counts a lap for the
        // truck tagged as car 1.
        Game.Do("set FinishLine LapsBanger.car1sector1 true", "set FinishLine LapsBanger.car1sector2 true", "pass FinishLine Truck1");
        Assert.Equal(1, Game.Get<LapsBanger>("FinishLine").car1lap);
        // Retagging Truck2 as "car11" makes the finish line count it under the car11 fields
        // instead.
        Game.Obj("Truck2").tag = "car11";
        Game.Do("set FinishLine LapsBanger.car11sector1 true", "set FinishLine LapsBanger.car11sector2 true", "pass FinishLine Truck2");
        Assert.Equal(1, Game.Get<LapsBanger>("FinishLine").car11lap);
    }

    [Fact]
    public void ACircuitLapNeedsCheckpointsOneFourAndEight()
    {
        Game.Load("NorthRace");
        // Waits out the countdown, then goes round while skipping checkpoints 4, 6, 7, 9 and 10.
        // The return to Checkpoint1 must not count as a lap, and track completion stops at 3.
        Game.Do("wait 8.5", "pass Checkpoint1", "pass Checkpoint2", "pass Checkpoint3", "pass Checkpoint5", "pass Checkpoint8", "pass Checkpoint1", "wait 0.1");
        Assert.Equal(0, Game.Get<TimerCircuit>("HumanCar").lapsdone);
        Assert.Equal(3, Game.Get<LapMonsterTruckHuman>("HumanCar").trackcompletion);
    }

    [Fact]
    public void OnlineCircuitRacesWaitForTheHandicap()
    {
        // Stage 13 with leaderboards on and a 5-second handicap saved. The countdown shows "Wait"
        // until the handicap start, then begins at "3".
        Game.Load("SouthRace", () => { PlayerPrefs.SetInt("stage", 13); PlayerPrefs.SetInt("leaderboards", 1); PlayerPrefs.SetInt("secs", 5); });
        Assert.Equal("Wait", Game.Text("HumanCar/startcountdown"));
        // "Wait" still shows at 1.9 s and has given way to "3" by 2.1 s.
        Game.Do("wait 1.9");
        Assert.Equal("Wait", Game.Text("HumanCar/startcountdown"));
        Game.Do("wait 0.2");
        Assert.Equal("3", Game.Text("HumanCar/startcountdown"));
    }

    /// <summary>
    /// Loads the chase with the given skill level and a saved Semi Pro arrest record, which
    /// defaults to 0.
    /// </summary>
    static void Chase(int skill, int record = 0)
    {
        Game.Load("PoliceChase", () => { PlayerPrefs.SetInt("SkillLevel", skill); PlayerPrefs.SetInt("arrestssemipro", record); });
    }

    [Fact]
    public void ChaseClockRunsAfterTheFirstArrestAndEndsWithANewRecord()
    {
        Chase(2);
        // Before any arrest, the clock stays at 45 and the runaway is 100 away. The lights are on
        // because the runaway starts near the player.
        Game.Do("axis Vertical 1", "wait 1");
        Assert.Equal(500, Game.Get<WheelCollider>("HumanCar/rearLeftWheel").motorTorque);
        Assert.Equal("Dist. 100", Game.Text("HumanCar/distancetxt"));
        Assert.Equal("45", Game.Text("HumanCar/countdowntxt"));
        Assert.True(Game.Active("HumanCar/PoliceLights"));
        // The first hit is an arrest and starts the clock: 2 s later it reads 45 − 2 = 43.
        Game.Do("hit Runaway 10", "wait 2");
        Assert.False(Game.Get<CarController>("Runaway").reporting);
        Assert.Equal("43", Game.Text("HumanCar/countdowntxt"));
        // A second arrest, then 43.5 s more runs the clock out (2 + 43.5 > 45). The game ends, the
        // engine dies, and 2 beats the saved 0, so it is stored as the new record.
        Game.Do("hit Runaway 10", "wait 43.5");
        Assert.True(Game.Active("HumanCar/gameover"));
        Assert.True(Game.Get<CarController>("HumanCar").engine.cardead);
        Assert.Equal(2, PlayerPrefs.GetInt("arrestssemipro"));
        Assert.Equal("You set a new personnel record on Semi Pro of 2", Game.Text("HumanCar/gameovermessage"));
        // A hit after game over leaves the arrest count at 2.
        Game.Do("hit Runaway 10");
        Assert.Equal(2, Game.Get<CarController>("Runaway").catched);
    }

    [Fact]
    public void ARecordIsSavedOnlyWhenBeatenAndTheLightsNeedTheRunawayNear()
    {
        Chase(2, 3);
        Assert.Equal("Record 3", Game.Text("HumanCar/record"));
        // One arrest is fewer than the saved record of 3, so the record is kept and the "better
        // luck" message is shown.
        Game.Do("hit Runaway 10", "wait 46");
        Assert.Equal(3, PlayerPrefs.GetInt("arrestssemipro"));
        Assert.Equal("You arrested 1 better luck next time", Game.Text("HumanCar/gameovermessage"));
        // Moving the runaway 300 units away switches the police lights off.
        Game.Do("set Runaway Transform.localPosition 0,1,300", "wait 0.1");
        Assert.False(Game.Active("HumanCar/PoliceLights"));
    }

    [Fact]
    public void PoliceLightsFlashBlueThenRedAndTheCameraWatchesTheRunaway()
    {
        Chase(1);
        FlashPoliceLights lights = Game.Get<FlashPoliceLights>("HumanCar/PoliceLights");
        while (lights.flash < 3) EngineHost.Frame();
        Assert.True(Game.Active("PoliceLights/bluelight"));
        Assert.False(Game.Active("PoliceLights/redlight"));
        Assert.Equal("Blue", lights.rend.sharedMaterial.name);
        while (lights.flash < 12) EngineHost.Frame();
        Assert.True(Game.Active("PoliceLights/redlight"));
        Assert.Equal("Red", lights.rend.sharedMaterial.name);
        // The chase camera must point straight at the runaway, with its forward vector matching
        // the direction to the runaway within 0.001.
        Vector3 look = (Game.Obj("Runaway").transform.position - Game.Obj("ChaseCamera").transform.position).normalized;
        Assert.True(Vector3.Distance(look, Game.Obj("ChaseCamera").transform.forward) < 0.001f);
        Assert.Equal(new Vector3(0, 5, 5), Game.Get<ConstantForce>("Runaway").relativeForce);
    }

    [Fact]
    public void ArrestRecordsAreReportedOnceAndTheBoardOpensWhenSignedIn()
    {
        // Saved arrest counts are sent to the three arrest boards on load. The Semi Pro key is
        // never set, so its board gets 0.
        Game.Load("PoliceChase", () => { PlayerPrefs.SetInt("arrests", 7); PlayerPrefs.SetInt("arrestsrookie", 2); });
        PlayGamesPlatform games = PlayGamesPlatform.Instance;
        Assert.Equal(7, games.scores["LEADERBOARD_ID_ARRESTS_PRO"]);
        Assert.Equal(0, games.scores["LEADERBOARD_ID_ARRESTS_SEMIPRO"]);
        Assert.Equal(2, games.scores["LEADERBOARD_ID_ARRESTS_ROOKIE"]);
        // Raising the saved count after load and opening the board does not resend it, so the
        // board still holds 7.
        PlayerPrefs.SetInt("arrests", 9);
        Game.Do("wait 0.2", "click ConnectToGoogleServicesDuke.ToLeaderboard");
        Assert.Equal(7, games.scores["LEADERBOARD_ID_ARRESTS_PRO"]);
        Assert.Equal(1, games.leaderboardShown);
        // After signing out, two more clicks leave the shown count at 1, so the board only opens
        // while signed in.
        games.SignOut();
        Game.Do("click ConnectToGoogleServicesDuke.ToLeaderboard", "click ConnectToGoogleServicesDuke.ToLeaderboard");
        Assert.Equal(1, games.leaderboardShown);
    }
}

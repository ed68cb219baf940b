/*
 * Runs xUnit scenarios against the "RaceFullClimb" scene through a Game helper that loads scenes,
 * issues scripted text commands (wait, pass, set, hit, axis, click) and reads objects, components
 * and UI text. The scenarios cover AI truck steering, braking, reversing and stopping, crash
 * sounds, lap and sector counting, the guide arrow and the layout chosen by stage and skill. Each
 * test starts with Race, and Lap drives one car through a whole lap. Several tests also assert
 * that EngineHost.exceptions is empty, so any exception recorded during the run fails them.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Stores stage, SkillLevel and a lap count of 5 in PlayerPrefs from a callback handed to
    /// Game.Load. The last test calls it twice to compare stage 11 with skill 2 against stage 12
    /// with skill 1.
    /// </summary>
    static void Race(int stage, int skill = 0)
    {
        Game.Load("RaceFullClimb", () => { PlayerPrefs.SetInt("stage", stage); PlayerPrefs.SetInt("SkillLevel", skill); PlayerPrefs.SetInt("numberoflaps", 5); });
    }

    /// <summary>
    /// Passes Sector1, Sector2 and Sector3 in that order, then FinishLine, which is the order the
    /// lap counters need. Passing a truck name such as "Truck1" counts the lap on that truck's AI
    /// counter instead of the player's.
    /// </summary>
    static void Lap(string car = "HumanCar")
    {
        Game.Do("pass Sector1 " + car, "pass Sector2 " + car, "pass Sector3 " + car, "pass FinishLine " + car);
    }

    /// <summary>Keeps the lowest motor torque that its wheel had at the end of a frame.</summary>
    class LowestTorque : MonoBehaviour
    {
        /// <summary>
        /// Starts at 0, so only negative (braking) torque is recorded. Tests reset it to 0 between
        /// measurements.
        /// </summary>
        public float lowest;
        void LateUpdate() { lowest = System.Math.Min(lowest, GetComponent<WheelCollider>().motorTorque); }
    }

    /// <summary>
    /// The AI controller sits on the "Trucks/" object, while wheel lookups use a path without that
    /// prefix.
    /// </summary>
    static AiCarControllerFone3shale Driver(string truck) { return Game.Get<AiCarControllerFone3shale>("Trucks/" + truck); }

    [Fact]
    public void AiTruckSteersTowardItsTargetWhichMovesOnAtEachCheckpoint()
    {
        Race(12);
        Game.Do("wait 0.1");
        // At the start, the shared target sits on the first waypoint.
        Assert.Equal(Game.Obj("Waypoint1").transform.position, Game.Obj("Target1").transform.position);
        // Truck1 and Truck9 steer in opposite directions, so each one turns toward its own side of
        // the target.
        Assert.True(Game.Get<WheelCollider>("Truck1/frontLeftWheel").steerAngle > 0);
        Assert.True(Game.Get<WheelCollider>("Truck9/frontLeftWheel").steerAngle < 0);
        Assert.True(Game.Get<WheelCollider>("Truck1/rearLeftWheel").motorTorque > 0);
        // The checkpoints are passed out of order (2, then 1). The tracker still ends on
        // checkpoint 2 and moves the target to Waypoint2.
        Game.Do("pass Checkpoint2 Truck1", "pass Checkpoint1 Truck1", "wait 0.1");
        Assert.Equal(2, Game.Get<MonsterWaypointPath>("Trucks/Truck1").checkpoint);
        Assert.Equal(Game.Obj("Waypoint2").transform.position, Game.Obj("Target1").transform.position);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void AiTruckBrakesInABrakeZoneOnlyAboveCornerSpeed()
    {
        Race(12);
        // Samples after each frame so that braking torque applied while inside the zone is caught
        // even after it has been cleared.
        LowestTorque front = Game.Obj("Truck1/frontLeftWheel").AddComponent<LowestTorque>();
        Game.Do("set Truck1 Rigidbody.velocity 0,0,20", "pass BrakeZone Truck1 1");
        // At 20 units of speed the front wheel brakes with -1000. Once the truck has passed, brake
        // is false and torque is back to 0.
        Assert.Equal(-1000, front.lowest);
        Assert.False(Driver("Truck1").brake);
        Assert.Equal(0, Game.Get<WheelCollider>("Truck1/frontLeftWheel").motorTorque);
        front.lowest = 0;
        Game.Do("set Truck1 Rigidbody.velocity 0,0,5", "pass BrakeZone Truck1 1");
        // At 5 units of speed no negative torque appears, so the cornering limit lies between 5
        // and 20.
        Assert.Equal(0, front.lowest);
    }

    [Fact]
    public void StuckAiTruckReversesWithItsTrackerOffThenDrivesOn()
    {
        Race(12);
        MonsterWaypointPath tracker = Game.Get<MonsterWaypointPath>("Trucks/Truck1");
        // The stuck timer fires between 19.9 and 20.1 seconds into the race.
        Game.Do("wait 19.9");
        Assert.True(tracker.enabled);
        Game.Do("wait 0.2");
        Assert.False(tracker.enabled);
        Assert.Equal(-40, Driver("Truck1").verticalInput);
        Assert.True(Game.Get<WheelCollider>("Truck1/rearLeftWheel").motorTorque < 0);
        // Three seconds moving at 5 units is enough to re-enable the tracker and resume
        // navigating.
        Game.Do("set Truck1 Rigidbody.velocity 0,0,5", "wait 3");
        Assert.True(tracker.enabled);
        Assert.True(Driver("Truck1").Navigate);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void AStuckAiTruckRunsOneReversalAtATime()
    {
        Race(12);
        Game.Do("wait 20.1");
        Assert.True(Driver("Truck1").Reverseie);
        // By 22.0 seconds the reversal has finished.
        Game.Do("wait 1.9");
        Assert.True(Driver("Truck1").Navigate);
        // Clearing Navigate by hand afterwards leaves it off, so the finished reversal does not
        // start again.
        Game.Do("set Truck1 AiCarControllerFone3shale.Navigate false", "wait 0.5");
        Assert.False(Driver("Truck1").Navigate);
    }

    [Fact]
    public void AiTruckThatStopsNavigatingSlowsToRest()
    {
        Race(12);
        // Turning navigation off disables the tracker, sets drag to 0.6 and cuts motor torque.
        Game.Do("set Truck1 AiCarControllerFone3shale.Navigate false", "wait 0.5");
        Assert.False(Game.Get<MonsterWaypointPath>("Trucks/Truck1").enabled);
        Assert.Equal(0.6f, Game.Get<Rigidbody>("Trucks/Truck1").drag);
        Assert.Equal(0, Game.Get<WheelCollider>("Truck1/rearLeftWheel").motorTorque);
        Assert.Empty(EngineHost.exceptions);
        // While still rolling at 10 units, the truck applies a small reverse input of -0.3 to slow
        // down.
        Game.Do("set Truck1 Rigidbody.velocity 0,0,10", "wait 0.1");
        Assert.Equal(-0.3f, Driver("Truck1").verticalInput);

        // A finished truck also stops navigating, drops originalpower to 0 and shows the
        // WaitingFor panel.
        Game.Do("set Truck2 Rigidbody.velocity 0,0,10", "wait 0.1", "set Truck2 AiCarControllerFone3shale.finished true", "wait 0.1");
        Assert.False(Driver("Truck2").Navigate);
        Assert.Equal(0, Driver("Truck2").originalpower);
        Assert.True(Game.Active("Canvas/WaitingFor"));
    }

    [Fact]
    public void OnlyHardHitsPlayTheCrashSound()
    {
        Race(12);
        AudioSource crash = Game.Get<AudioSource>("HumanCar/AIBigHitLoonAudio");
        // A hit of strength 10 plays no sound. A hit of 20 plays it once, and afterwards carhealth
        // reads 30.
        Game.Do("hit Truck1 10");
        Assert.Equal(0, crash.plays);
        Game.Do("hit Truck1 20");
        Assert.Equal(1, crash.plays);
        Assert.Equal(30, Driver("Truck1").carhealth);
    }

    [Fact]
    public void LapsCountAfterTheSectorsAndTheFinishLineThenSave()
    {
        Race(12);
        Game.Do("wait 0.1");
        // The countdown shows "3" just after loading and "GO" three seconds later.
        Assert.Equal("3", Game.Text("HumanCar/startcountdown"));
        Game.Do("wait 3");
        Assert.Equal("GO", Game.Text("HumanCar/startcountdown"));
        // Full throttle after the start line gives 6000 rear-wheel torque.
        Game.Do("axis Vertical 1", "pass StartLine", "wait 0.6");
        Assert.Equal(6000, Game.Get<WheelCollider>("HumanCar/rearLeftWheel").motorTorque);
        Assert.Equal("0 MPH", Game.Text("HumanCar/mphText"));
        Game.Do("wait 4.5");
        Assert.Equal("0 laps", Game.Text("HumanCar/lapText"));
        // This first finish-line pass comes before any sectors, so no lap is counted.
        Game.Do("pass FinishLine");
        Lap();
        Assert.Equal("1 laps", Game.Text("HumanCar/lapText"));
        Assert.Equal(1, Game.Get<TimerMonsterTruck>("HumanCar").lapsdone);
        // The "two" object is shown after lap one and hidden again at the finish after three laps.
        Assert.True(Game.Active("HumanCar/two"));
        Lap();
        Lap();
        Assert.Equal("3 laps", Game.Text("HumanCar/lapText"));
        Assert.True(Game.Active("HumanCar/finish"));
        Assert.False(Game.Active("HumanCar/two"));
        Assert.False(Game.Active("RaceResult/kills"));
        Game.Do("click LapCounterFone.exitandsave");
        // Starts from the 5 that Race stored and is expected to read 8 after three laps are saved.
        Assert.Equal(8, PlayerPrefs.GetInt("numberoflaps"));
        Assert.Equal("MainMenu", EngineHost.loadedScene);
    }

    [Fact]
    public void GoingBackThroughSectorOneRestartsTheLap()
    {
        Race(12);
        // Passing Sector1 again after Sector3 restarts the sequence, so the finish-line pass
        // counts nothing.
        Game.Do("pass Sector1", "pass Sector2", "pass Sector3", "pass Sector1", "pass FinishLine");
        Assert.Equal(0, Game.Get<LapCounterFone>("HumanCar").lap);
        Lap("Truck1");
        Assert.Equal(1, Game.Get<LapCounterAIFone>("Trucks/Truck1").lap);
    }

    [Fact]
    public void FinishLineCountsEachCarByTagAndTheArrowFollowsTheSectors()
    {
        Race(12);
        // car1's sector flags are set directly so that Truck1's finish pass counts. The player
        // crosses after two trucks and is placed 3rd.
        Game.Do("set FinishLine Laps.car1sector1 true", "set FinishLine Laps.car1sector2 true", "pass FinishLine Truck1", "pass FinishLine Truck2", "pass FinishLine");
        Laps laps = Game.Get<Laps>("FinishLine");
        Assert.Equal(1, laps.car1lap);
        Assert.Equal(3, laps.player1pos);
        Assert.True(laps.car5);
        Game.Do("pass Sector1");
        ArrowRaceMode arrow = Game.Get<ArrowRaceMode>("HumanCar");
        Assert.True(arrow.sec2);
        // After Sector1 the arrow turns toward Sector2, measured from the player's truck.
        Assert.Equal(Toward("Sector2"), Game.Obj("HumanCar/arrow").transform.rotation.eulerAngles);
    }

    /// <summary>The turn of an arrow on the player's truck that points at the target.</summary>
    static Vector3 Toward(string target)
    {
        // Compared as Euler angles, the same form the tests read back from the arrow.
        return Quaternion.LookRotation(Game.Obj(target).transform.position - Game.Obj("HumanCar").transform.position).eulerAngles;
    }

    [Fact]
    public void ShortClimbMovesTheWaypointsAndSkillLevelHidesTrucks()
    {
        Race(11, 2);
        // Stage 11 moves Waypoint1 onto Way1 and Sector1movehere onto sec1, and keeps Waypoint5 at
        // unit scale.
        Assert.Equal(Game.Obj("Way1").transform.position, Game.Obj("Waypoint1").transform.position);
        Assert.Equal(Vector3.one, Game.Obj("Waypoint5").transform.localScale);
        Assert.Equal(Game.Obj("sec1").transform.position, Game.Obj("Sector1movehere").transform.position);
        Assert.Equal(Toward("sec1"), Game.Obj("HumanCar/arrow").transform.rotation.eulerAngles);
        Game.Do("pass Sector1");
        Assert.Equal(Toward("sec2"), Game.Obj("HumanCar/arrow").transform.rotation.eulerAngles);
        // Skill 2 hides Truck5 but keeps Truck6.
        Assert.False(Game.Active("Trucks/Truck5"));
        Assert.True(Game.Active("Trucks/Truck6"));
        Race(12, 1);
        // Stage 12 leaves Waypoint1 in place and scales Waypoint5 to 12, and skill 1 hides Truck9.
        Assert.NotEqual(Game.Obj("Way1").transform.position, Game.Obj("Waypoint1").transform.position);
        Assert.Equal(12, Game.Obj("Waypoint5").transform.localScale.x);
        Assert.False(Game.Active("Trucks/Truck9"));
    }
}

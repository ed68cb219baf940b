/*
 * Builds each playable scene in code. Register maps scene names to builder methods, and each
 * builder creates the ground, the canvas, the player's truck and the scripts for its mode, then
 * sets their fields as a scene file would. Each builder follows the same pattern: add a component,
 * set the fields that must point at shared objects or hold numbers, call Fill so the remaining
 * empty reference fields each get their own child object, then Hide the objects the scripts switch
 * on later. Fill skips fields that already hold an object, so every explicit assignment must come
 * before it, and Hide must come after it for fields that Fill creates. HumanCar finds the canvas
 * by name, so each driving scene builds the Canvas first.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The host's part: builds each of the game's scenes from its real components, wired as the scene
/// files would wire them.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        EngineHost.AddScene("MainMenu", MainMenu);
        EngineHost.AddScene("CheckPointMaster", CheckPointMaster);
        EngineHost.AddScene("RaceFullClimb", RaceFullClimb);
        // SouthRace and NorthRace share one builder, so both get the same layout.
        EngineHost.AddScene("SouthRace", CircuitRace);
        EngineHost.AddScene("NorthRace", CircuitRace);
        EngineHost.AddScene("PoliceChase", PoliceChase);
    }

    public static void MainMenu()
    {
        Canvas();
        GameObject music = Obj("Music");
        Add<AudioSource>(music);
        Add<DontDestroy>(music);

        // The car-select rig that the menus' buttons drive.
        GameObject rig = Obj("CarSelectRig");
        PickTruck pick = Add<PickTruck>(rig);
        // Each name is also a public field of PickTruck, set by reflection. Trucks are 10 apart on
        // x: the first is at -60 and the thirteenth at 60.
        string[] trucks = { "cowtruck", "mtrucktruck", "duke", "rebelholgate", "police", "trucking", "orrtruck", "banger", "taxi", "monsterbus", "van", "nascar", "rebeldicken" };
        for (int i = 0; i < trucks.Length; i++)
            typeof(PickTruck).GetField(trucks[i]).SetValue(pick, Obj(trucks[i], null, i * 10 - 60, 0, 30).transform);
        pick.original = Obj("original", null, 0, 0, -30).transform;
        pick.look1 = Obj("look1", null, -30, 0, 10).transform;
        pick.look2 = Obj("look2", null, 30, 0, 10).transform;
        pick.middle = Obj("middle", null, 0, 2, -5).transform;
        pick.startpos = Obj("startpos", null, 0, 3, -10).transform;
        pick.maincam = Add<Camera>(Obj("MainCamera", rig));
        // Runs after the explicit assignments so they are kept; carselect and any other empty
        // reference fields become children of the rig.
        Fill(pick);
        // carselect is created by Fill just above, so it can only be hidden here.
        Hide(pick.carselect);
        // One object shared by CampaignEditor and the event panel, so both hide and show the same
        // thing.
        GameObject startRewardRaces = Obj("startrewardraces", rig);

        GameObject menus = Obj("MenuManager");
        MainMenuMTM menu = Add<MainMenuMTM>(menus);
        menu.carselect = rig;

        GameObject campaign = Obj("Campaign", menus);
        CampaignEditor editor = Add<CampaignEditor>(campaign);
        editor.carselect = rig;
        editor.startrewardraces = startRewardRaces;
        Fill(editor);
        Hide(editor.StartRace, editor.watchvideo, editor.startrewardraces);
        menu.campaign = campaign;

        GameObject rewards = Obj("Rewards", menus);
        SpendMoney spend = Add<SpendMoney>(rewards);
        GameObject eventPanel = Obj("EventPanel", menus);
        ScaleUpDownandOff panel = Add<ScaleUpDownandOff>(eventPanel);
        // The event panel itself is assigned to star, so Fill doesn't make a separate object for
        // it. The panel is hidden below while its component stays attached.
        spend.star = eventPanel;
        Fill(spend);
        Hide(spend.r2, spend.sp1, spend.sp2, spend.p1, spend.p2, spend.p3, spend.p4, spend.online1b, spend.online2b,
             spend.online3b, spend.online4b, spend.onlinechallenges, spend.gamecompleted, eventPanel);
        menu.rewards = rewards;
        panel.rewards = rewards;
        panel.music = music;
        panel.carselect = rig;
        panel.startrewardraces = startRewardRaces;
        // Prices rise in steps of 500, from 1000 for the first rookie pack to 5000 for the online
        // pack.
        panel.rookie1price = 1000; panel.rookie2price = 1500; panel.semipro1price = 2000; panel.semipro2price = 2500;
        panel.pro1price = 3000; panel.pro2price = 3500; panel.pro3price = 4000; panel.pro4price = 4500; panel.onlinepackprice = 5000;
        Fill(panel);
        // startrewardraces is the same object already hidden for the campaign editor.
        Hide(panel.nomoney, panel.startbutton, panel.startrewardraces, panel.circuithandi, panel.weighthandi, panel.racetime);

        // The menu is filled last, after campaign and rewards are assigned, so those two keep the
        // objects built above.
        Fill(menu);
        Hide(menu.store, menu.instructions, menu.carmenu, menu.nointernet, menu.helpmessage);

        Add<SwipeManager>(Obj("SwipeManager"));
        Fill(Add<BestTimes>(Obj("BestTimesBoard")));
        Add<ConnectToGoogleServices>(Obj("GoogleServices"));
        Add<MainMenuSU2>(Obj("Championship"));
        // The three columns sit at x 100, 200 and 300, and each sets its own flag.
        Add<MoveUIbutton>(Obj("DriversColumn", null, 100)).drivers = true;
        Add<MoveUIbutton>(Obj("PointsColumn", null, 200)).points = true;
        Add<MoveUIbutton>(Obj("PositionColumn", null, 300)).position = true;
        for (int i = 1; i <= 5; i++) Add<LinkstoWebPages>(Obj("Link" + i)).selected = i;
        Add<CloseInstructions>(Obj("CloseInstructions")).instructions = Obj("FirstRunInstructions");
    }

    /// <summary>
    /// The player's truck, tag player1, with the child the AI trucks find for their crash sound: driven
    /// from the axes, or from the canvas's on-screen buttons where TRUCKS_MOBILE is "on", and held by
    /// CarController's engine cut.
    /// </summary>
    static GameObject HumanCar()
    {
        // GameObject.Find returns only active objects, so the Canvas must already exist and be
        // active when this runs.
        GameObject canvas = GameObject.Find("Canvas");
        // ControlType in the checkpoint scene later finds three of these buttons by name.
        foreach (string b in new[] { "GasButton", "BrakeButton", "LeftTurnButton", "RightTurnButton" })
            Add<CheckInput>(Obj(b, canvas));
        // The tag player1 is the one CarController.OnCollisionEnter checks to count a hit from the
        // player.
        GameObject car = Truck("HumanCar", "player1", 0, 0);
        Add<AudioSource>(Obj("AIBigHitLoonAudio", car, 0, 1, 0));
        CarControllerFoneshale drive = Add<CarControllerFoneshale>(car);
        // Any value other than exactly "on", or no variable at all, gives axis input.
        drive.mobileInput = System.Environment.GetEnvironmentVariable("TRUCKS_MOBILE") == "on";
        drive.frontLeftWheel = Wheel(car, "frontLeftWheel");
        drive.frontRightWheel = Wheel(car, "frontRightWheel");
        drive.rearLeftWheel = Wheel(car, "rearLeftWheel");
        drive.rearRightWheel = Wheel(car, "rearRightWheel");
        // wheelCollider is the same collider as the rear-left wheel.
        drive.wheelCollider = drive.rearLeftWheel;
        drive.originalpower = 600;
        // WaitingFor is created by Build.Canvas, so it is found only because the canvas was built
        // first.
        drive.waiting = GameObject.Find("/Canvas/WaitingFor");
        Fill(drive);
        Hide(drive.skid, drive.greenflag);
        Add<CarController>(car);
        return car;
    }

    /// <summary>The stage timer on the truck: countdown, engine hold, sector laps and the reward.</summary>
    static void StageTimer(GameObject car)
    {
        // Fill returns the component it fills, so adding and filling happen in one step.
        TimerMonsterTruck timer = Fill(Add<TimerMonsterTruck>(car));
        Hide(timer.restartingame);
    }

    static PauseMenu Pause(bool policechase)
    {
        PauseMenu pause = Add<PauseMenu>(Obj("PauseMenu"));
        // Only the police chase passes true.
        pause.policechase = policechase;
        Fill(pause);
        Hide(pause.showmessage, pause.nointernet, pause.noskipmessage, pause.nocowdollars);
        return pause;
    }

    public static void CheckPointMaster()
    {
        Ground();
        Canvas();
        GameObject car = HumanCar();
        StageTimer(car);
        Add<BoxColliderSize>(car);
        EnableTruckBody bodies = Fill(Add<EnableTruckBody>(car));
        // All thirteen body objects start hidden.
        Hide(bodies.cowtruck, bodies.mtrucktruck, bodies.duke, bodies.rebelholgate, bodies.police, bodies.trucking, bodies.orrtruck,
             bodies.banger, bodies.taxi, bodies.monsterbus, bodies.van, bodies.nascar, bodies.rebeldicken);
        Add<ShadowFake>(car).shadow = Obj("Shadow").transform;
        foreach (WheelCollider wheel in car.GetComponentsInChildren<WheelCollider>())
            Add<TireToWheel>(Obj("Mesh", wheel.gameObject, wheel.transform.position.x, 0.5f, wheel.transform.position.z)).wheelCollider = wheel;
        // The arrow is a child of the car, 3 above it, so it moves with the truck.
        GameObject arrow = Obj("Arrow", car, 0, 3, 0);
        LookAtTargetController look = Add<LookAtTargetController>(arrow);

        GameManager manager = Add<GameManager>(Obj("GameManager"));
        manager.player = car.transform;
        manager.arrow = arrow;
        // Every public Transform field ending in "sp" gets its own point behind the start: the
        // first at z -100, the next at -200, and so on.
        FieldsFor(manager, "sp", (f, i) => Obj(f, null, 0, 1, -100 * (i + 1)).transform);
        Fill(manager);
        Hide(manager.race1objects, manager.race2objects, manager.freeRoamobjects, manager.timed1objects, manager.timed2objects,
             manager.timed3objects, manager.timed4objects, manager.timed5objects, manager.technical1objects, manager.technical2objects,
             manager.technical3objects, manager.technical4objects, manager.technical5objects);

        CheckpointController gates = Add<CheckpointController>(Obj("CheckpointController"));
        gates.CheckpointsList = new Checkpoint[9];
        // Nine gates, Gate1 to Gate9, at z 50 to 450 and all tagged Checkpoint. All start
        // inactive, and numberofcheckpoints below matches the array's 9 entries.
        for (int i = 0; i < 9; i++)
        {
            GameObject gate = Zone("Gate" + (i + 1), "Checkpoint", 0, 50 * (i + 1));
            gates.CheckpointsList[i] = Add<Checkpoint>(gate);
            gate.SetActive(false);
        }
        gates.numberofcheckpoints = 9;
        gates.checkpointtime = 30;
        gates.notfinished = true;
        gates.Arrow = look;
        gates.playerobj = car;
        Fill(gates);
        Hide(gates.gameover, gates.welldone, gates.mainmenu, gates.restart);

        // The start line is at z 5, the sectors at z 100, 200 and 300, and the finish at z 400,
        // all at x 20.
        Zone("StartLine", "startrace", 20, 5);
        for (int i = 1; i <= 3; i++) Zone("Sector" + i, "Sector" + i, 20, 100 * i);
        Zone("FinishLine", "finishline", 20, 400);

        ControlType controls = Add<ControlType>(Obj("Controls"));
        // Found by name among the buttons HumanCar put on the canvas; they must still be active
        // here, since GameObject.Find skips inactive objects.
        controls.left = GameObject.Find("LeftTurnButton");
        controls.right = GameObject.Find("RightTurnButton");
        controls.brake = GameObject.Find("BrakeButton").transform;
        Fill(controls);

        Pause(false);
        // One camera object serves both the follow script and ScreenRes, and FPSdrawdistance gets
        // the same Camera.
        GameObject camera = Obj("MainCamera", null, 0, 4, -8);
        Add<FollowTargetCamera>(camera).Target = car.transform;
        ScreenRes res = Add<ScreenRes>(Obj("ScreenRes"));
        res.gamecam1 = Add<Camera>(camera);
        Fill(res);
        FPSdrawdistance fps = Add<FPSdrawdistance>(Obj("FPS"));
        fps.drawdistance = res.gamecam1;
        Fill(fps);
        Add<ChecksDetailsAndRemovesBlobsShadows>(Obj("BlobRemover"));
        // Three objects tagged blobs, at x 10, 20 and 30.
        for (int i = 1; i <= 3; i++) Obj("Blob" + i, null, 10 * i, 0, 0, "blobs");
        Fill(Add<CheckInternet>(Obj("InternetIndicator")));
    }

    /// <summary>Sets every Transform field whose name ends with the suffix.</summary>
    static void FieldsFor(Component c, string suffix, System.Func<string, int, Transform> make)
    {
        // i counts only the matching fields, so the k-th match gets index k regardless of how many
        // other fields come before it.
        int i = 0;
        foreach (System.Reflection.FieldInfo f in c.GetType().GetFields())
            if (f.Name.EndsWith(suffix) && f.FieldType == typeof(Transform)) f.SetValue(c, make(f.Name, i++));
    }

    public static void RaceFullClimb()
    {
        Ground();
        Canvas();
        GameObject car = HumanCar();
        StageTimer(car);
        LapCounterFone laps = Add<LapCounterFone>(car);
        // Three laps in total.
        laps.totallaps = 3;
        laps.totallapstring = "laps";
        Fill(laps);
        Hide(laps.five, laps.four, laps.three, laps.two, laps.one, laps.finish);

        GameObject[] sectors = new GameObject[3];
        // Sector1 to Sector3 at z 100, 200 and 300, each tagged with its own name.
        for (int i = 0; i < 3; i++) sectors[i] = Zone("Sector" + (i + 1), "Sector" + (i + 1), 20, 100 * (i + 1));
        Zone("StartLine", "startrace", 20, 5);
        GameObject finish = Zone("FinishLine", "finishline", 20, 400);
        Add<Laps>(finish);
        ArrowRaceMode arrow = Add<ArrowRaceMode>(car);
        arrow.Sector1 = sectors[0].transform; arrow.Sector2 = sectors[1].transform; arrow.Sector3 = sectors[2].transform;
        arrow.fline = finish.transform;
        // The arrow begins by pointing at the first sector.
        arrow.sec1 = true;
        // The arrow's stage-11 targets: markers of the scene, where IfShortClimb moves them.
        arrow.Sector1movehere = Obj("Sector1movehere", null, 20, 2, 100).transform;
        arrow.Sector2movehere = Obj("Sector2movehere", null, 20, 2, 200).transform;
        arrow.Sector3movehere = Obj("Sector3movehere", null, 20, 2, 300).transform;
        arrow.flinemovehere = Obj("flinemovehere", null, 20, 2, 400).transform;
        Fill(arrow);

        GameObject path = Obj("Waypoints");
        IfShortClimb shortClimb = Add<IfShortClimb>(Obj("ShortClimb"));
        // For i = 1 to 7: Waypoint i at x 30, z 60·i (60 to 420); Way i at x -30, z 50·i (50 to
        // 350); and a Checkpoint zone 10 before each waypoint (z 50 to 410).
        for (int i = 1; i <= 7; i++)
        {
            typeof(IfShortClimb).GetField("waypoint" + i).SetValue(shortClimb, Obj("Waypoint" + i, path, 30, 0, 60 * i).transform);
            typeof(IfShortClimb).GetField("way" + i).SetValue(shortClimb, Obj("Way" + i, path, -30, 0, 50 * i).transform);
            Zone("Checkpoint" + i, "Checkpoint" + i, 30, 60 * i - 10);
        }
        // The short climb's sectors.
        shortClimb.sec1 = Obj("sec1", null, -30, 2, 80).transform;
        shortClimb.sec2 = Obj("sec2", null, -30, 2, 160).transform;
        shortClimb.sec3 = Obj("sec3", null, -30, 2, 240).transform;
        // These are the same Transform objects the arrow holds, not copies, so moving them moves
        // the arrow's stage targets.
        shortClimb.arrowsec1 = arrow.Sector1movehere; shortClimb.arrowsec2 = arrow.Sector2movehere; shortClimb.arrowsec3 = arrow.Sector3movehere;
        Fill(shortClimb);
        Zone("BrakeZone", "Brake", -20, 150);
        Zone("FollowIn", "FollowIn", -20, 250);

        GameObject trucks = Obj("Trucks");
        GameManager manager = Add<GameManager>(Obj("GameManager"));
        manager.player = car.transform;
        // The AI trucks are parented under this object below, so the manager reaches them all
        // through one transform.
        manager.trucks = trucks.transform;
        manager.arrow = Obj("ArrowMarker", car);
        FieldsFor(manager, "sp", (f, i) => Obj(f, null, 0, 1, -100 * (i + 1)).transform);
        Fill(manager);
        Hide(manager.race1objects, manager.race2objects, manager.freeRoamobjects);

        DisableTrucks disable = Add<DisableTrucks>(Obj("DisableTrucks"));
        // Nine AI trucks, Truck1 to Truck9, tagged car1 to car9 and placed at x 10 to 90, z -10.
        for (int i = 1; i <= 9; i++)
        {
            GameObject ai = Truck("Truck" + i, "car" + i, 10 * i, -10);
            ai.transform.parent = trucks.transform;
            AiCarControllerFone3shale driver = Add<AiCarControllerFone3shale>(ai);
            driver.frontLeftWheel = Wheel(ai, "frontLeftWheel");
            driver.frontRightWheel = Wheel(ai, "frontRightWheel");
            driver.rearLeftWheel = Wheel(ai, "rearLeftWheel");
            driver.rearRightWheel = Wheel(ai, "rearRightWheel");
            // Each truck gets its own target, 60 ahead on z.
            driver.target = Obj("Target" + i, null, 10 * i, 0, 60).transform;
            driver.bighitloonSounds = new[] { new AudioClip() };
            driver.Navigate = true;
            driver.originalpower = 600;
            driver.brakeskill = 5;
            driver.good = 5;
            driver.bad = 15;
            driver.temper = 10;
            Fill(driver);
            MonsterWaypointPath tracker = Add<MonsterWaypointPath>(ai);
            tracker.Target = driver.target;
            // The seven waypoints are looked up by name under the shared Waypoints object, so
            // every truck follows the same path.
            for (int w = 1; w <= 7; w++)
                typeof(MonsterWaypointPath).GetField("waypoint" + w).SetValue(tracker, path.transform.Find("Waypoint" + w));
            // The eighth waypoint is the first one again, so the path ends where it starts.
            tracker.waypoint8 = tracker.waypoint1;
            Add<LapCounterAIFone>(ai);
            // DisableTrucks has a field truck1 to truck9, each set by reflection to its truck.
            typeof(DisableTrucks).GetField("truck" + i).SetValue(disable, ai);
        }

        Fill(Add<IfRaceResult>(Obj("RaceResult")));
        Pause(false);
    }

    public static void CircuitRace()
    {
        Ground();
        Canvas();
        GameObject car = HumanCar();
        TimerCircuit timer = Fill(Add<TimerCircuit>(car));
        ArrowCircuit arrow = Add<ArrowCircuit>(car);
        arrow.check1 = true;
        // Ten zones, Checkpoint1 to Checkpoint10, at x 40 to 400 and z 40, each tagged with its
        // own name. Their transforms are the arrow's targets.
        for (int i = 1; i <= 10; i++)
            typeof(ArrowCircuit).GetField("checkpoint" + i).SetValue(arrow, Zone("Checkpoint" + i, "Checkpoint" + i, 40 * i, 40).transform);
        Fill(arrow);
        LapMonsterTruckHuman laps = Add<LapMonsterTruckHuman>(car);
        // Only the player's lap script has human set; the two AI trucks below keep the default.
        laps.human = true;
        Fill(laps);
        for (int i = 1; i <= 2; i++)
        {
            // These trucks get a lap script but no driving script.
            GameObject ai = Truck("Truck" + i, "car" + i, 10 * i, -10);
            Add<LapMonsterTruckHuman>(ai);
        }
        Zone("StartLine", "startrace", 20, 5);
        // The finish line here is at x 0, z 20, with LapsBanger on it.
        Add<LapsBanger>(Zone("FinishLine", "finishline", 0, 20));
        Pause(false);
    }

    public static void PoliceChase()
    {
        Ground();
        Canvas();
        GameObject car = HumanCar();
        Zone("StartLine", "startrace", 20, 5);
        // The runaway is left untagged, and its CarController counts the player's hits in catched
        // while timeleft is true.
        GameObject runaway = Truck("Runaway", "Untagged", 0, 100);
        Add<CarController>(runaway);
        Add<ConstantForce>(runaway);
        Add<RandomSpawn>(runaway);
        Add<DriveTowardsDuke>(runaway);

        ArrowRunaway chase = Add<ArrowRunaway>(car);
        chase.enemy = runaway.transform;
        chase.enemyobj = runaway;
        chase.player = car;
        // The chase begins held back, with 45 as its time.
        chase.dontstart = true;
        chase.time = 45;
        chase.Arrow = Add<LookAtTargetController>(Obj("Arrow", car, 0, 3, 0));
        GameObject lights = Obj("PoliceLights", car, 0, 2, 0);
        Add<Renderer>(lights);
        // FlashPoliceLights is filled before its materials are set; the materials array isn't a
        // component field, so Fill leaves it alone and it is assigned afterwards.
        Fill(Add<FlashPoliceLights>(lights)).materials = new[] { new Material { name = "Blue" }, new Material { name = "Red" } };
        chase.policelights = lights;
        chase.music = Obj("ChaseMusic");
        Add<AudioSource>(chase.music);
        Fill(chase);
        Hide(chase.gameover, chase.mainmenu, chase.restart);

        // A separate camera kept aimed at the runaway.
        Add<CameraLookAt>(Obj("ChaseCamera", null, 0, 10, -20)).target = runaway.transform;
        Fill(Add<ConnectToGoogleServicesDuke>(Obj("GoogleServices")));
        Add<FramerateSetter>(Obj("FramerateSetter")).fps = 60;
        // The pause menu in chase mode.
        Pause(true);
    }
}

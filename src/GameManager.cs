/*
 * Prepares the scene for the mode picked by the saved stage number. Start turns that number into
 * one mode flag, then checks each flag in turn: a set flag moves the player to its spawn point's
 * position and rotation and activates its object group, except race 2, which moves the trucks
 * instead. Flags ticked in the Inspector stay set alongside the saved one; if several hold, every
 * matching group is activated and the last block run decides the player's pose.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    /// <summary>
    /// Mode flags; Start sets at most one from the stage number and never clears any.
    /// </summary>
    public bool race1;
    public bool race2;
    /// <summary>
    /// No stage value sets freeRoam, so free roam runs only when it is set before Start.
    /// </summary>
    public bool freeRoam;
    public bool runaway;
    public bool timed1;
    public bool timed2;
    public bool timed3;
    public bool timed4;
    public bool timed5;
    public bool technical1;
    public bool technical2;
    public bool technical3;
    public bool technical4;
    public bool technical5;

    /// <summary>
    /// Start only activates these groups, so any already active in the scene stay active whatever
    /// the stage.
    /// </summary>
    public GameObject race1objects;
    public GameObject race2objects;
    public GameObject freeRoamobjects;
    public GameObject timed1objects;
    public GameObject timed2objects;
    public GameObject timed3objects;
    public GameObject timed4objects;
    public GameObject timed5objects;
    public GameObject technical1objects;
    public GameObject technical2objects;
    public GameObject technical3objects;
    public GameObject technical4objects;
    public GameObject technical5objects;

    /// <summary>
    /// Spawn points whose position and rotation are copied onto the player, or onto trucks for race
    /// 2.
    /// </summary>
    public Transform race1sp;
    public Transform race2sp;
    public Transform freeRoamsp;
    public Transform timed1sp;
    public Transform timed2sp;
    public Transform timed3sp;
    public Transform timed4sp;
    public Transform timed5sp;
    public Transform technical1sp;
    public Transform technical2sp;
    public Transform technical3sp;
    public Transform technical4sp;
    public Transform technical5sp;

    /// <summary>
    /// Moved only in race 2, where it takes the spawn pose in place of the player.
    /// </summary>
    public Transform trucks;

    public Transform player;
    public GameObject arrow;
    public int selected;
    public int race;
    /// <summary>
    /// Stage 0 is runaway, 1 to 5 timed, 6 to 10 technical, 11 race 2 and 12 race 1; any other
    /// value sets no flag.
    /// </summary>
    public int stage;

    void Start()
    {
        // A missing key reads as 1, so with nothing saved the scene starts timed stage 1.
        stage =  PlayerPrefs.GetInt("stage", 1);

        if (stage == 12)
            race1 = true;            

        if (stage == 11)
            race2 = true;

        if (stage == 0)
            runaway = true;

        if (stage == 1)
            timed1 = true;

        if (stage == 2)
            timed2 = true;

        if (stage == 3)
            timed3 = true;

        if (stage == 4)
            timed4 = true;

        if (stage == 5)
            timed5 = true;

        if (stage == 6)
            technical1 = true;

        if (stage == 7)
            technical2 = true;

        if (stage == 8)
            technical3 = true;

        if (stage == 9)
            technical4 = true;

        if (stage == 10)
            technical5 = true;





        // Free Roam
        if (freeRoam == true)
        {
            // Free roam hides the arrow and activates no object group.
            arrow.SetActive(false);
            player.transform.position = freeRoamsp.transform.position;
            player.transform.rotation = freeRoamsp.transform.rotation;
        }

        // Timed 1
        if (timed1 == true)
        {
            // Each timed and technical block copies its spawn pose onto the player, then shows
            // that mode's objects; for example, stage 7 runs only the technical 2 block.
            player.transform.position = timed1sp.transform.position;
            player.transform.rotation = timed1sp.transform.rotation;
            timed1objects.SetActive(true);
        }

        // Timed 2
        if (timed2 == true)
        {
            player.transform.position = timed2sp.transform.position;
            player.transform.rotation = timed2sp.transform.rotation;
            timed2objects.SetActive(true);
        }

        // Timed 3
        if (timed3 == true)
        {
            player.transform.position = timed3sp.transform.position;
            player.transform.rotation = timed3sp.transform.rotation;
            timed3objects.SetActive(true);
        }

        // Timed 4
        if (timed4 == true)
        {
            player.transform.position = timed4sp.transform.position;
            player.transform.rotation = timed4sp.transform.rotation;
            timed4objects.SetActive(true);
        }

        // Timed 5
        if (timed5 == true)
        {
            player.transform.position = timed5sp.transform.position;
            player.transform.rotation = timed5sp.transform.rotation;
            timed5objects.SetActive(true);
        }

        // Technical 1
        if (technical1 == true)
        {
            player.transform.position = technical1sp.transform.position;
            player.transform.rotation = technical1sp.transform.rotation;
            technical1objects.SetActive(true);
        }

        // Technical 2
        if (technical2 == true)
        {
            player.transform.position = technical2sp.transform.position;
            player.transform.rotation = technical2sp.transform.rotation;
            technical2objects.SetActive(true);
        }

        // Technical 3
        if (technical3 == true)
        {
            player.transform.position = technical3sp.transform.position;
            player.transform.rotation = technical3sp.transform.rotation;
            technical3objects.SetActive(true);
        }

        // Technical 4
        if (technical4 == true)
        {
            player.transform.position = technical4sp.transform.position;
            player.transform.rotation = technical4sp.transform.rotation;
            technical4objects.SetActive(true);
        }

        // Technical 5
        if (technical5 == true)
        {
            player.transform.position = technical5sp.transform.position;
            player.transform.rotation = technical5sp.transform.rotation;
            technical5objects.SetActive(true);
        }
        // Race 1
        if (race1 == true)
        {
            player.transform.position = race1sp.transform.position;
            player.transform.rotation = race1sp.transform.rotation;
            race1objects.SetActive(true);
        }



        // Race 2
        if (race2 == true)
        {
            // Race 2 places the trucks rather than the player, so the player keeps its scene
            // position unless another flag also moved it.
            trucks.transform.position = race2sp.transform.position;
            trucks.transform.rotation = race2sp.transform.rotation;
            race2objects.SetActive(true);
        }
    }

    void Update()
    {
    }
}

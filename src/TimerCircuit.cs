/*
 * Runs a countdown, a per-lap clock and checkpoint tracking for one car on a circuit. Start reads
 * saved settings and starts the startrace coroutine, which holds the CarController on the same
 * object through the 3-2-1 count and starts the lap clock at GO. OnTriggerStay sets checkpoint
 * flags as the car passes tagged triggers, and Update turns a complete set into a finished lap,
 * stores up to three lap times and refreshes the fastest-lap text. Checkpoints count only once
 * raceStarted is true, eight seconds after the level loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerCircuit : MonoBehaviour
{
    
    public Text startcountdown;
    public Text laptime;
    public Text fastest;
    public Text lastlaptime;
    public AudioSource checkpointsound;

    public bool checkpoint1;
    public bool checkpoint2;
    public bool checkpoint3;
    public bool checkpoint4;
    public bool checkpoint5;
    public bool checkpoint6;
    public bool checkpoint7;
    public bool checkpoint8;
    public bool checkpoint9;
    public bool checkpoint10;

    public float startTime;
    public float fullTime;
    public float bestTime;
    public float lastFLTime;
    public float lastlap;
    public float finishRaceTime;

    string bestTimeString;
    string lastLapTimeString;

    public int lapCount;

    public bool selected;
    public bool lapcomplete;
    public bool finishline;
    public bool raceStarted;

    public bool timertt;
    public int totalTimett;
    float totalTimems;
    public int besttime;

    public float totallaps;
    public int lapsdone;

    public Text totaltime;

    public bool gettime;

    public GameObject startcountdownobj;
    public Text record;
    public int secs;
    /// <summary>
    /// Times of the first three laps in whole milliseconds; later laps raise lapsdone but are not
    /// stored.
    /// </summary>
    public int lap1;
    public int lap2;
    public int lap3;
    public bool workout;

    public bool updatefastest;
    public int stage;
    public int online;


    // Start is called before the first frame update
    void Start()
    {

        online = PlayerPrefs.GetInt("leaderboards", 0);
        stage = PlayerPrefs.GetInt ("stage", 1);
        secs = PlayerPrefs.GetInt("secs", 4);
        StartCoroutine(startrace());
        startTime = 0;
        fullTime = 0;
        lastFLTime = 0;
        lapCount = 1;

        bestTimeString = "00:00:000";
    }

    IEnumerator startrace()
    {
        // Online play from stage 13 adds a wait of secs minus 3 seconds before the count; with the
        // default secs of 4 that is 1 second.
        if(stage >= 13 && online == 1)
        {
            startcountdown.fontSize = 96;
            startcountdown.text = "Wait";
            yield return new WaitForSeconds(secs-3);
            startcountdown.fontSize = 247;
        }
        // cardead stays true from the start of the count until half a second after GO, while
        // timertt starts the lap clock at GO itself.
        GetComponent<CarController>().engine.cardead = true;
        startcountdown.text = "3";
        checkpointsound.Play();
        yield return new WaitForSeconds(1);
        startcountdown.text = "2";
        checkpointsound.Play();
        yield return new WaitForSeconds(1);
        startcountdown.text = "1";
        checkpointsound.Play();
        yield return new WaitForSeconds(1);
        checkpointsound.Play();
        startcountdown.text = "GO";
        timertt = true;
        yield return new WaitForSeconds(0.5f);
        GetComponent<CarController>().engine.cardead = false;
        yield return new WaitForSeconds(0.5f);
        startcountdown.text = string.Empty;
        startcountdownobj.SetActive(false);
    }

    void Update()
    {
        if(updatefastest == true)
        {
            if(besttime == 0)
            {
                fastest.text = "Fastest " + "0:00.0";
            }

            // Lap 1 sets the best outright; laps 2 and 3 replace it only when strictly faster, so
            // an equal later lap keeps the earlier one.
            if(lapsdone == 1)
            {
                besttime = lap1;
            }

            if(lapsdone == 2 && lap2 < besttime)
            {
                besttime = lap2;
            }

            if(lapsdone == 3 && lap3 < besttime)
            {
                besttime = lap3;
            }


            // Formats milliseconds as m:ss.t, e.g. 83450 -> 1:23.4.
            int minutes = (besttime / 60000) % 60;
            int seconds = (besttime / 1000) % 60;
            int tenths = (besttime / 100) % 10;
            fastest.text = "Fastest " + string.Format("{0:0}:{1:00}.{2:0}",minutes, seconds, tenths);
            updatefastest = false;
        }

        // A lap counts once Checkpoint1 is touched after Checkpoint2: Checkpoint2 sets lapcomplete
        // but clears workout, and Checkpoint1 sets workout again. Checkpoints 4 and 8 must also be
        // set; the others are cleared but not required.
        if(lapcomplete == true && workout == true && checkpoint1 == true && checkpoint4 == true && checkpoint8 == true)
        { 
            lapsdone ++;

            if(lapsdone == 1)
            {
                lap1 = totalTimett;
            }

            if(lapsdone == 2)
            {
                lap2 = totalTimett;
            }

            if(lapsdone == 3)
            {
                lap3 = totalTimett;
            }

            // Clearing the flags and the clock starts the next lap from zero, and updatefastest
            // makes the next frame recompute the fastest text.
            totalTimett = 0;
            totalTimems = 0;

            workout = false;
            checkpoint1 = false;
            checkpoint2 = false;
            checkpoint3 = false;
            checkpoint4 = false;
            checkpoint5 = false;
            checkpoint6 = false;
            checkpoint7 = false;
            checkpoint8 = false;
            checkpoint9 = false;
            checkpoint10 = false;
            updatefastest = true;
            lapcomplete = false;
        }

        // Until eight seconds have passed startTime follows Time.time, so fullTime stays 0 and
        // afterwards counts from that moment.
        if(Time.timeSinceLevelLoad > 8)
        {
            raceStarted = true;
        }

        if(timertt == true)
        {
            // The frames' milliseconds are summed with their fractions, and the lap clock shows
            // whole milliseconds.
            totalTimems += Time.deltaTime * 1000;
            totalTimett = Mathf.FloorToInt(totalTimems);
            int minutes = (totalTimett / 60000) % 60;
            int seconds = (totalTimett / 1000) % 60;
            int tenths = (totalTimett / 100) % 10;
            totaltime.text = string.Format("{0:0}:{1:00}.{2:0}",minutes, seconds, tenths);
        }

        if(raceStarted == false)
        {
            startTime = Time.time;
        }

        fullTime = Time.time - startTime;
        gettime = true;

        float lastFL = PlayerPrefs.GetFloat("FastestLap");

        // Formats the saved FastestLap seconds as mm:ss:mmm, e.g. 75.5 gives 01:15:500; with no
        // saved value it reads 0 and gives 00:00:000.
        lastLapTimeString = string.Format ("{0:00}:{1:00}:{2:000}", (int)(lastFL/60), (int)(lastFL%60), (int)(lastFL*1000) % 1000);
    }


    void OnTriggerStay(Collider other)
    {
        // OnTriggerStay fires every physics step while inside a trigger, so each flag is set true
        // again repeatedly; checkpoint order matters only through workout, lapcomplete and the
        // Checkpoint10 condition.
        if(other.GetComponent<Collider>().tag == "Checkpoint1" && raceStarted == true)
        {
            workout = true;
            checkpoint1 = true;
        }

        if(other.GetComponent<Collider>().tag == "Checkpoint2" && raceStarted == true)
        {
            checkpoint2 = true;
            lapcomplete = true;
            workout = false;
        }

        if(other.GetComponent<Collider>().tag == "Checkpoint3" && raceStarted == true)
        {
            checkpoint3 = true;
        }

        if(other.GetComponent<Collider>().tag == "Checkpoint4" && raceStarted == true)
        {
            checkpoint4 = true;
        }

        if(other.GetComponent<Collider>().tag == "Checkpoint5" && raceStarted == true)
        {
            checkpoint5 = true;
        }

        if(other.GetComponent<Collider>().tag == "Checkpoint6" && raceStarted == true)
        {
            checkpoint6 = true;
        }

        if(other.GetComponent<Collider>().tag == "Checkpoint7" && raceStarted == true)
        {
            checkpoint7 = true;
        }

        if(other.GetComponent<Collider>().tag == "Checkpoint8" && raceStarted == true)
        {
            checkpoint8 = true;
        }

        if(other.GetComponent<Collider>().tag == "Checkpoint9" && raceStarted == true)
        {
            checkpoint9 = true;
        }

        // Checkpoint10 is set only when checkpoints 1 to 9 are all set for the current lap.
        if(other.GetComponent<Collider>().tag == "Checkpoint10" && raceStarted == true && checkpoint1 == true && checkpoint2 == true && checkpoint3 == true && checkpoint4 == true && checkpoint5 == true && checkpoint6 == true && checkpoint7 == true && checkpoint8 == true && checkpoint9 == true)
        {
            checkpoint10 = true;
        }
    }
}

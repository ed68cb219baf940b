/*
 * Turns on the one truck body whose index matches the saved "humantruck" value, 0 through 12, at
 * scene start; the other bodies are left as they were in the scene.
 */
using UnityEngine;

public class EnableTruckBody : MonoBehaviour {

    public int trucknumber;
    public GameObject cowtruck;
    public GameObject mtrucktruck;
    public GameObject duke;
    public GameObject rebelholgate;
    public GameObject police;
    public GameObject trucking;
    public GameObject orrtruck;
    public GameObject banger;
    public GameObject taxi;
    public GameObject monsterbus;
    public GameObject van;
    public GameObject nascar;
    public GameObject rebeldicken;

    void Start()
    {
        // No default is passed, so a missing key reads as 0 and shows cowtruck; values outside 0
        // to 12 activate nothing.
        trucknumber = PlayerPrefs.GetInt("humantruck");

        // The checks are separate ifs, but only one value can match, so at most one body is
        // activated here.
        if (trucknumber == 0)
        cowtruck.SetActive(true);

        if (trucknumber == 1)
            mtrucktruck.SetActive(true);

        if (trucknumber == 2)
            duke.SetActive(true);

        if (trucknumber == 3)
            rebelholgate.SetActive(true);

        if (trucknumber == 4)
            police.SetActive(true);

        if (trucknumber == 5)
            trucking.SetActive(true);

        if (trucknumber == 6)
            orrtruck.SetActive(true);

        if (trucknumber == 7)
            banger.SetActive(true);

        if (trucknumber == 8)
            taxi.SetActive(true);

        if (trucknumber == 9)
            monsterbus.SetActive(true);

        if (trucknumber == 10)
            van.SetActive(true);

        if (trucknumber == 11)
            nascar.SetActive(true);
        if (trucknumber == 12)
            rebeldicken.SetActive(true);
    }
}

/*
 * Shows the player's money, unlocks a chain of event buttons from completion flags saved in
 * PlayerPrefs, and records which reward was picked. OnEnable loads the saved values once; Update
 * then turns on the button after each completed event every frame, and the twelve picker methods
 * write RewardPicked and show the star object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpendMoney : MonoBehaviour
{

    public Text costtxt;
    public int cost;

    public GameObject star;
    public GameObject r1;
    public GameObject r2;
    public GameObject sp1;
    public GameObject sp2;
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;
    public GameObject online1b;
    public GameObject online2b;
    public GameObject online3b;
    public GameObject online4b;
    public GameObject onlinechallenges;
    public GameObject gamecompleted;


    public int rookie1a;
    public int rookie2a;
    public int semipro1a;
    public int semipro2a;
    public int pro1a;
    public int pro2a;
    public int pro3a;
    public int pro4a;
    public int online1a;
    public int online2a;
    public int online3a;
    public int online4a;
    
    public int money;
    public Text moneytxt;
    public int levelcompleted;

    public void Start()
    {
        
    }

    /// <summary>
    /// Values are read only when the object is enabled, so flags saved elsewhere while it stays
    /// enabled show up after it is disabled and enabled again. Defaults are 500 money, level 1 and
    /// 0 for every event flag.
    /// </summary>
    private void OnEnable()
    {
        money = PlayerPrefs.GetInt("Money", 500);
        levelcompleted = PlayerPrefs.GetInt("LevelCompleted", 1);

        rookie1a = PlayerPrefs.GetInt ("rookie1", 0);
        rookie2a = PlayerPrefs.GetInt ("rookie2", 0);
        semipro1a = PlayerPrefs.GetInt ("semipro1", 0);
        semipro2a = PlayerPrefs.GetInt ("semipro2", 0);
        pro1a = PlayerPrefs.GetInt ("pro1", 0);
        pro2a = PlayerPrefs.GetInt ("pro2", 0);
        pro3a = PlayerPrefs.GetInt ("pro3", 0);
        pro4a = PlayerPrefs.GetInt ("pro4", 0);

        online1a = PlayerPrefs.GetInt ("onlinepack1", 0);
        online2a = PlayerPrefs.GetInt ("onlinepack2", 0);
        online3a = PlayerPrefs.GetInt ("onlinepack3", 0);
        online4a = PlayerPrefs.GetInt ("onlinepack4", 0);
    }

    // Update is called once per frame
    void Update()
    {
        moneytxt.text = "Money $ " + money;

        // Each flag equal to 1 unlocks the next event, rookie1 opening rookie2 through pro3
        // opening pro4; nothing here hides a button, so unlocks only accumulate.
        if(rookie1a == 1)
        {
            r2.SetActive(true);
        }

        if(rookie2a == 1)
        {
            sp1.SetActive(true);
        }

        if(semipro1a == 1)
        {
            sp2.SetActive(true);
        }

        if(semipro2a == 1)
        {
            p1.SetActive(true);
        }

        if(pro1a == 1)
        {
            p2.SetActive(true);
        }

        if(pro2a == 1)
        {
            p3.SetActive(true);
        }

        if(pro3a == 1)
        {
            p4.SetActive(true);
        }

        // Finishing pro4 opens the online challenges panel and its first pack; each online pack
        // then opens the next.
        if(pro4a == 1)
        {
            onlinechallenges.SetActive(true);
            online1b.SetActive(true);
        }

        if(online1a == 1)
        {
            online2b.SetActive(true);
        }

        if(online2a == 1)
        {
            online3b.SetActive(true);
        }

        if(online3a == 1)
        {
            online4b.SetActive(true);
        }

        // The completion screen needs both the last online pack and a saved LevelCompleted of
        // exactly 31; 30 or 32 does not show it.
        if(online4a == 1 && levelcompleted == 31)
        {
            gamecompleted.SetActive(true);
        }

    }

    /// <summary>
    /// Picker methods write 1 to 12 in event order, rookie1 through online4, to RewardPicked; they
    /// check no unlock flag and leave money unchanged.
    /// </summary>
    public void rookie1()
    {
        PlayerPrefs.SetInt("RewardPicked", 1 );
        star.SetActive(true);
    }

    public void rookie2()
    {
        PlayerPrefs.SetInt("RewardPicked", 2 );
        star.SetActive(true);
    }

    public void semipro1()
    {
        PlayerPrefs.SetInt("RewardPicked", 3 );
        star.SetActive(true);
    }

    public void semipro2()
    {
        PlayerPrefs.SetInt("RewardPicked", 4 );
        star.SetActive(true);
    }

    public void pro1()
    {
        PlayerPrefs.SetInt("RewardPicked", 5 );
        star.SetActive(true);
    }

    public void pro2()
    {
        PlayerPrefs.SetInt("RewardPicked", 6 );
        star.SetActive(true);
    }

    public void pro3()
    {
        PlayerPrefs.SetInt("RewardPicked", 7 );
        star.SetActive(true);
    }

    public void pro4()
    {
        PlayerPrefs.SetInt("RewardPicked", 8 );
        star.SetActive(true);
    }

    public void online1()
    {
        PlayerPrefs.SetInt("RewardPicked", 9 );
        star.SetActive(true);
    }

    public void online2()
    {
        PlayerPrefs.SetInt("RewardPicked", 10 );
        star.SetActive(true);
    }

    public void online3()
    {
        PlayerPrefs.SetInt("RewardPicked", 11 );
        star.SetActive(true);
    }

    public void online4()
    {
        PlayerPrefs.SetInt("RewardPicked", 12 );
        star.SetActive(true);
    }


}

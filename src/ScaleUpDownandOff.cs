/*
 * Drives a pop-up panel for one picked event, numbered 1 to 12. On each enable it reads the event
 * number, the saved money and one ownership flag per event from PlayerPrefs. It then fills the
 * texts and shows either the buy view or the entry view. FixedUpdate grows the panel from zero
 * while scaleup is true and shrinks it while false; once scale drops below zero it unmutes the
 * music and deactivates the panel. The public methods either buy the event, deducting its cost
 * from the saved Money, or pay the entry fee, store the race settings and load a race scene. scale
 * and scaleup are the state shared by the enable, the coroutines, these methods and the per-step
 * animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScaleUpDownandOff : MonoBehaviour
{

    /// <summary>
    /// Equals scale after every FixedUpdate and is written to all three axes of localScale.
    /// </summary>
    public float size;
    /// <summary>
    /// Animation progress, where 0 is hidden and about 1 is full size. It can pass 1 by one step,
    /// and it must go strictly below 0 for the panel to switch itself off.
    /// </summary>
    public float scale;
    public float reset;
    /// <summary>
    /// Direction of the animation: true grows and false shrinks. award sets it true; startreward,
    /// quit and nomoneyroutine set it false.
    /// </summary>
    public bool scaleup;
    public GameObject music;
    public GameObject nomoney;
    public Text infotxt;

    /// <summary>
    /// Event number read from the RewardPicked key. 1 to 8 store leaderboards 0 and 9 to 12 store
    /// leaderboards 1 when a race starts; any other value matches no branch in OnEnable,
    /// startsrewardrace or buywithcowdollars.
    /// </summary>
    public int rewardpicked;
    public GameObject rewards;
    /// <summary>
    /// Price to unlock the picked event, copied from the matching price field in OnEnable and
    /// compared with money in buywithcowdollars.
    /// </summary>
    public int cost;
    public Text costtxt;

    /// <summary>
    /// Local copy of the saved Money key. PlayerPrefs writes do not change it, so buywithcowdollars
    /// re-reads it afterwards.
    /// </summary>
    public int money;
    public Text moneytxt;
    /// <summary>
    /// Unlock prices, not assigned anywhere in this class; events 9 to 12 all share
    /// onlinepackprice.
    /// </summary>
    public int rookie1price;
    public int rookie2price;
    public int semipro1price;
    public int semipro2price;
    public int pro1price;
    public int pro2price;
    public int pro3price;
    public int pro4price;
    public int onlinepackprice;
    /// <summary>
    /// Ownership flags, one per event, each loaded from the key of the same name. 1 shows the entry
    /// view, 0 shows the buy view, and any other value matches neither view.
    /// </summary>
    public int rookie1;
    public int rookie2;
    public int semipro1;
    public int semipro2;
    public int pro1;
    public int pro2;
    public int pro3;
    public int pro4;
    public int onlinepack1;
    public int onlinepack2;
    public int onlinepack3;
    public int onlinepack4;
    public GameObject startbutton;
    public GameObject carselect;
    public GameObject selecting;

    public GameObject startrewardraces;
    public GameObject buybutton;
    public GameObject purchase;
    public GameObject racetime;
    public GameObject circuithandi;
    public GameObject weighthandi;
    /// <summary>
    /// Entry fee and win reward for the picked event. They are only set when the event is owned, so
    /// for an unowned event they keep whatever they held before.
    /// </summary>
    public int entry;
    public int reward;
    public Text nomoneytxt;
    public int test;

    void OnEnable()
    {
        selecting.SetActive(false);
        rookie1 = PlayerPrefs.GetInt("rookie1", 0);
        rookie2 = PlayerPrefs.GetInt("rookie2", 0);
        semipro1 = PlayerPrefs.GetInt("semipro1", 0);
        semipro2 = PlayerPrefs.GetInt("semipro2", 0);
        pro1 = PlayerPrefs.GetInt("pro1", 0);
        pro2 = PlayerPrefs.GetInt("pro2", 0);
        pro3 = PlayerPrefs.GetInt("pro3", 0);
        pro4 = PlayerPrefs.GetInt("pro4", 0);
        onlinepack1 = PlayerPrefs.GetInt("onlinepack1", 0);
        onlinepack2 = PlayerPrefs.GetInt("onlinepack2", 0);
        onlinepack3 = PlayerPrefs.GetInt("onlinepack3", 0);
        onlinepack4 = PlayerPrefs.GetInt("onlinepack4", 0);
        // The panel starts collapsed on every enable; award later sets scaleup so FixedUpdate
        // grows it back from this zero.
        transform.localScale = new Vector3(0, 0, 0);
        money = PlayerPrefs.GetInt("Money", 0);
        rewards.SetActive(false);
        scale = 0;
        size = 0;
        // Each block below has the same two branches. Flag 1 shows the entry fee and reward, hides
        // purchase, and shows racetime and the start button. Flag 0 shows the balance and the cost
        // and shows only the buy button.
        rewardpicked = PlayerPrefs.GetInt("RewardPicked", 0);
        
        //ROOKIE 1
        if(rewardpicked == 1){ 
            infotxt.text = "Info, Rookie, Short Fun Race, 1 Lap"; 
            if (rewardpicked == 1 && rookie1 == 1){
                entry = 1000;
                reward = 2000;
                moneytxt.text = "Entry $" + entry;
                // With reward 2000 this reads "Reward for winning $2000 ($4000)"; the bracketed
                // figure is reward times two.
                costtxt.text="Reward for winning $"+reward+" ($"+reward*2+")";
                purchase.SetActive(false);
                racetime.SetActive(true);
                startbutton.SetActive(true);
                buybutton.SetActive(false);
            }
            if (rewardpicked == 1 && rookie1 == 0){
                cost = rookie1price;
                moneytxt.text="$ "+money;
                costtxt.text = "This will cost Cow Dollars      $ "+cost;
                racetime.SetActive(false);

                startbutton.SetActive(false);
                buybutton.SetActive(true); 
            }
        
        }     
         //ROOKIE 2
        if(rewardpicked == 2){ cost = rookie2price;
            infotxt.text = "Info, Rookie, South Circuit, South Circuit, 1 Lap";
             if (rewardpicked == 2 && rookie2 == 1){
                entry = 1000;
                reward = 2000;
                moneytxt.text = "Entry $" + entry;
                costtxt.text="Reward for winning $"+reward+" ($"+reward*2+")";
                purchase.SetActive(false);
                racetime.SetActive(true);
                startbutton.SetActive(true);
                buybutton.SetActive(false);
            }
            if (rewardpicked == 2 && rookie2 == 0){
                moneytxt.text="$ "+money;
                costtxt.text = "This will cost Cow Dollars      $ "+cost;
                racetime.SetActive(false);

                startbutton.SetActive(false);
                buybutton.SetActive(true); 
            }
        
        }
        
        //SEMIPRO 1
        if(rewardpicked == 3){
            infotxt.text = "Info, Semi Pro, Long Fun Race with 7 others, 2 Laps";            
            cost = semipro1price;
            if (rewardpicked == 3 && semipro1 == 1){
                // Entry and reward rise by tier: rookie 1000/2000, semi pro 3000/4000, and pro
                // plus event 9 at 4000/5000. Events 10 to 12 use 1000/2000.
                entry = 3000;
                reward = 4000;
                moneytxt.text = "Entry $" + entry;
                costtxt.text="Reward for winning $"+reward+" ($"+reward*2+")";
                purchase.SetActive(false);
                racetime.SetActive(true);
                startbutton.SetActive(true);
                buybutton.SetActive(false);
            }
            if (rewardpicked == 3 && semipro1 == 0){
                moneytxt.text="$ "+money;
                costtxt.text = "This will cost Cow Dollars      $ "+cost;
                racetime.SetActive(false);

                startbutton.SetActive(false);
                buybutton.SetActive(true); 
            }
        
        }
        
        //SEMIPRO 2
        if(rewardpicked == 4){ 
            infotxt.text = "Info, Semi Pro, North Circuit with 7 others, 2 Laps";
            cost = semipro2price;
            if (rewardpicked == 4 && semipro2 == 1){
                entry = 3000;
                reward = 4000;
                moneytxt.text = "Entry $" + entry;
                costtxt.text="Reward for winning $"+reward+" ($"+reward*2+")";
                purchase.SetActive(false);
                racetime.SetActive(true);
                startbutton.SetActive(true);
                buybutton.SetActive(false);
            }
            if (rewardpicked == 4 && semipro2 == 0){
                moneytxt.text="$ "+money;
                costtxt.text = "This will cost Cow Dollars      $ "+cost;
                racetime.SetActive(false);

                startbutton.SetActive(false);
                buybutton.SetActive(true); 
            }
        
        }       
        
        //PRO 1
        if(rewardpicked == 5){ 
            infotxt.text = "Info, Pro, Short Fun Race, with 12 others, 3 Laps";            
            cost = pro1price;
            if (rewardpicked == 5 && pro1 == 1){
                entry = 4000;
                reward = 5000;
                moneytxt.text = "Entry $" + entry;
                costtxt.text="Reward for winning $"+reward+" ($"+reward*2+")";
                purchase.SetActive(false);
                racetime.SetActive(true);
                startbutton.SetActive(true);
                buybutton.SetActive(false);
            }
            if (rewardpicked == 5 && pro1 == 0){
                moneytxt.text="$ "+money;
                costtxt.text = "This will cost Cow Dollars      $ "+cost;
                racetime.SetActive(false);

                startbutton.SetActive(false);
                buybutton.SetActive(true); 
            }
        
        }
        
        //PRO 2
        if(rewardpicked == 6){ 
            infotxt.text = "Info, Pro, Long Fun Race, with 12 others, 3 Laps";
            cost = pro2price;
             if (rewardpicked == 6 && pro2 == 1){
                entry = 4000;
                reward = 5000;
                moneytxt.text = "Entry $" + entry;
                costtxt.text="Reward for winning $"+reward+" ($"+reward*2+")";
                purchase.SetActive(false);
                racetime.SetActive(true);
                startbutton.SetActive(true);
                buybutton.SetActive(false);
            }
            if (rewardpicked == 6 && pro2 == 0){
                moneytxt.text="$ "+money;
                costtxt.text = "This will cost Cow Dollars      $ "+cost;
                racetime.SetActive(false);

                startbutton.SetActive(false);
                buybutton.SetActive(true); 
            }
        
        }       
        
        //PRO 3
        if(rewardpicked == 7){ 
            infotxt.text = "Info, Pro, North Circuit, with 12 others, 3 Laps";
            cost = pro3price;
            if (rewardpicked == 7 && pro3 == 1){
                entry = 4000;
                reward = 5000;
                moneytxt.text = "Entry $" + entry;
                costtxt.text="Reward for winning $"+reward+" ($"+reward*2+")";
                purchase.SetActive(false);
                racetime.SetActive(true);
                startbutton.SetActive(true);
                buybutton.SetActive(false);
            }
            if (rewardpicked == 7 && pro3 == 0){
                moneytxt.text="Cow Dollars $ "+money;
                costtxt.text = "This will cost Cow Dollars      $ "+cost;
                racetime.SetActive(false);

                startbutton.SetActive(false);
                buybutton.SetActive(true); 
            }
        
        }        
        
        //PRO 4
        if(rewardpicked == 8){ 
            infotxt.text = "Info, Pro, South Circuit, with 12 others, 3 Laps";            
            cost = pro4price;
            if (rewardpicked == 8 && pro4 == 1){
                entry = 4000;
                reward = 5000;
                moneytxt.text = "Entry $" + entry;
                costtxt.text="Reward for winning $"+reward+" ($"+reward*2+")";
                purchase.SetActive(false);
                racetime.SetActive(true);
                startbutton.SetActive(true);
                buybutton.SetActive(false);
            }
            if (rewardpicked == 8 && pro4 == 0){
                moneytxt.text="$ "+money;
                costtxt.text = "This will cost Cow Dollars      $ "+cost;
                racetime.SetActive(false);

                startbutton.SetActive(false);
                buybutton.SetActive(true); 
            }
        
        }        
        
        //ONLINE 1
        if(rewardpicked == 9 ){ 
            // Events 9 and 10 show the circuit handicap panel and 11 and 12 the weight handicap
            // panel, owned or not. OnEnable never hides either one, so they stay up until quit or
            // nomoneyroutine turns them off.
            circuithandi.SetActive(true);            
            infotxt.text = "Online Handicap race, the one who wins with the biggest handicap will be number 1";
            cost = onlinepackprice;
            if (rewardpicked == 9 && onlinepack1 == 1){
                entry = 4000;
                reward = 5000;
                moneytxt.text = "Entry $" + entry;
                costtxt.text="Reward for winning $"+reward+" ($"+reward*2+")";
                purchase.SetActive(false);
                racetime.SetActive(true);
                startbutton.SetActive(true);
                buybutton.SetActive(false);
            }
            if (rewardpicked == 9 && onlinepack1 == 0){
                moneytxt.text="$ "+money;
                costtxt.text = "This will cost Cow Dollars      $ "+cost;
                racetime.SetActive(false);

                startbutton.SetActive(false);
                buybutton.SetActive(true); 
                circuithandi.SetActive(true);    
            }
        
        }
        
        //ONLINE 2
        if(rewardpicked == 10){
            circuithandi.SetActive(true);            
            infotxt.text = "Online Handicap race, the one who wins with the biggest handicap will be number 1";
            cost = onlinepackprice;
            if (rewardpicked == 10 && onlinepack2 == 1){
                entry = 1000;
                reward = 2000;
                moneytxt.text = "Entry $" + entry;
                costtxt.text="Reward for winning $"+reward+" ($"+reward*2+")";
                purchase.SetActive(false);
                racetime.SetActive(true);
                startbutton.SetActive(true);
                buybutton.SetActive(false);
                circuithandi.SetActive(true);    
            }
            if (rewardpicked == 10 && onlinepack2 == 0){
                moneytxt.text="$ "+money;
                costtxt.text = "This will cost Cow Dollars      $ "+cost;
                racetime.SetActive(false);

                startbutton.SetActive(false);
                buybutton.SetActive(true); 
            }
        
        }
        
        //ONLINE 3
        if(rewardpicked == 11){  
            weighthandi.SetActive(true);
            infotxt.text = "Online Handicap race, the one who wins with the most weight will be number 1";
            cost = onlinepackprice;
              if (rewardpicked == 11 && onlinepack3 == 1){
                entry = 1000;
                reward = 2000;
                moneytxt.text = "Entry $" + entry;
                costtxt.text="Reward for winning $"+reward+" ($"+reward*2+")";
                purchase.SetActive(false);
                racetime.SetActive(true);
                startbutton.SetActive(true);
                buybutton.SetActive(false);
                weighthandi.SetActive(true);
            }
            if (rewardpicked == 11 && onlinepack3 == 0){
                moneytxt.text="$ "+money;
                costtxt.text = "This will cost Cow Dollars      $ "+cost;
                racetime.SetActive(false);

                startbutton.SetActive(false);
                buybutton.SetActive(true); 
            }
        
        }        
        
        //ONLINE 4
        if(rewardpicked == 12){
            weighthandi.SetActive(true);
            infotxt.text = "Online Handicap race, the one who wins with the most weight will be number 1";
            cost = onlinepackprice;
            if (rewardpicked == 12 && onlinepack4 == 1){
                entry = 1000;
                reward = 2000;
                moneytxt.text = "Entry $" + entry;
                costtxt.text="Reward for winning $"+reward+" ($"+reward*2+")";
                purchase.SetActive(false);
                racetime.SetActive(true);
                startbutton.SetActive(true);
                buybutton.SetActive(false);
                weighthandi.SetActive(true);    
            }
            if (rewardpicked == 12 && onlinepack4 == 0){
                moneytxt.text="$ "+money;
                costtxt.text = "This will cost Cow Dollars      $ "+cost;
                racetime.SetActive(false);

                startbutton.SetActive(false);
                buybutton.SetActive(true); 
            }
        
        }
        
        
        // Runs after the texts are filled; award sets scaleup, which starts the grow from the
        // zeroed scale.
        StartCoroutine("award",0);
    }

	/// <summary>
	/// Mutes the music while the panel is open; FixedUpdate unmutes it once the panel has shrunk
	/// below zero.
	/// </summary>
	IEnumerator award()
	{
		music.GetComponent<AudioSource>().mute = true;
        scaleup = true;
        yield return new WaitForSeconds(1);
	}
    
     /// <summary>
     /// Shows the no-money notice for 2 seconds, then hides both handicap panels, shrinks this panel
     /// and brings the reward list back.
     /// </summary>
     IEnumerator nomoneyroutine()
	{
		// buywithcowdollars starts this when money is below cost and then re-calls OnEnable, whose
		// award sets scaleup true. The panel therefore stays open for the 2 seconds and is closed
		// by the scaleup false below.
		nomoney.SetActive(true);
        yield return new WaitForSeconds(2);
        nomoney.SetActive(false);
        circuithandi.SetActive(false);
        weighthandi.SetActive(false);
        scaleup = false;
        rewards.SetActive(true);
	}

    /// <summary>
    /// Moves scale toward 1 or 0 by the elapsed time, so a full grow or shrink takes about one
    /// second. Inside FixedUpdate, Time.deltaTime gives the fixed step.
    /// </summary>
    void FixedUpdate()
    {

        if (scale < 1 && scaleup == true)
        {
            // Growth stops once scale reaches 1, so the last step can leave it slightly above 1.
            scale = scale + Time.deltaTime * 1.0f;
        }
        if (scale > 0 && scaleup == false)
        {
            scale = scale - Time.deltaTime * 1.0f;
        }
        // Only a scale strictly below zero ends the shrink. This also undoes the mute set by
        // award, and the next enable runs OnEnable again from scratch.
        if (scale < 0)
        {
            music.GetComponent<AudioSource>().mute = false;
            gameObject.SetActive(false);
        }
        // Both ends of the Lerp are scale, so size equals scale whatever the third argument is.
        size = Mathf.Lerp(scale, scale, scale);
        transform.localScale = new Vector3(size, size, size); 

    }
    
    /// <summary>
    /// Closes this panel through the shrink and hands over to car picking: it sets picking on the
    /// PickTruck component of carselect and shows startrewardraces. Unlike quit, it hides the
    /// rewards list instead of showing it.
    /// </summary>
    public void startreward(){
        scaleup = false;
        nomoney.SetActive(false);
        rewards.SetActive(false);
        carselect.GetComponent<PickTruck>().picking = true;
        startrewardraces.SetActive(true);
    }
    
    /// <summary>
    /// Pays the entry fee and loads the race scene for the picked event. The race settings travel
    /// through PlayerPrefs because the race runs in another scene: Reward, SkillLevel, Divide,
    /// leaderboards, the reduced Money and, per event, stage or SouthRace.
    /// </summary>
    public void startsrewardrace(){
        // Money must be strictly above the entry fee, so money 1000 with entry 1000 takes the else
        // branch. With money 5000 and entry 1000, Money 4000 is stored before the load.
        if (money > entry)
            {
                //short rook
                if (rewardpicked == 1)
                {
                    // Settings per tier: SkillLevel 1, 2, 3 and Divide 3, 2, 1 go with rookie,
                    // semi pro, and pro or online events.
                    PlayerPrefs.SetInt("leaderboards", 0);
                    // On RaceFullClimb, stage 11 goes with the short events (1, 5, 11) and stage
                    // 12 with the long ones (3, 6, 12).
                    PlayerPrefs.SetInt("stage", 11);
                    PlayerPrefs.SetInt("Reward", reward);
                    PlayerPrefs.SetInt("SkillLevel", 1);
                    PlayerPrefs.SetInt("Money", money - entry);
                                        
                    PlayerPrefs.SetInt("Divide", 3);
                    Application.LoadLevel("RaceFullClimb");
                }
                //south circuit rook 
                if (rewardpicked == 2)
                {
                    PlayerPrefs.SetInt("leaderboards", 0);
                    PlayerPrefs.SetInt("SkillLevel", 1);
                    PlayerPrefs.SetInt("Reward", reward);
                    PlayerPrefs.SetInt("Money", money-entry);
                    PlayerPrefs.SetInt("Divide", 3);

                    // SouthRace is 1 before loading SouthRace and 0 before loading NorthRace, and
                    // events 4, 7, 8, 9 and 10 follow the same pairing.
                    PlayerPrefs.SetInt("SouthRace", 1);
                    Application.LoadLevel("SouthRace");
                }
                //long sempipro 1
                if (rewardpicked == 3)
                {
                    PlayerPrefs.SetInt("leaderboards", 0);
                    PlayerPrefs.SetInt("stage", 12);
                    PlayerPrefs.SetInt("Reward", reward);
                    PlayerPrefs.SetInt("SkillLevel", 2);
                    PlayerPrefs.SetInt("Money", money - entry);
                    
                    PlayerPrefs.SetInt("Divide", 2);
                    Application.LoadLevel("RaceFullClimb");
                }
                //north circuit semipro 2
                if (rewardpicked == 4)
                {
                    PlayerPrefs.SetInt("leaderboards", 0);
                    PlayerPrefs.SetInt("SkillLevel", 2);
                    PlayerPrefs.SetInt("Reward", reward);
                    PlayerPrefs.SetInt("Money", money - entry);
                                        
                    PlayerPrefs.SetInt("Divide", 2);
                    PlayerPrefs.SetInt("SouthRace", 0);
                    Application.LoadLevel("NorthRace");
                }
                //pro short1
                if (rewardpicked == 5)
                {
                    PlayerPrefs.SetInt("leaderboards", 0);
                    PlayerPrefs.SetInt("stage", 11);
                    PlayerPrefs.SetInt("Reward", reward);
                    PlayerPrefs.SetInt("SkillLevel", 3);
                    PlayerPrefs.SetInt("Money", money - entry);
                    
                    PlayerPrefs.SetInt("Divide", 1);
                    Application.LoadLevel("RaceFullClimb");
                }
                //pro long2
                if (rewardpicked == 6)
                {
                    PlayerPrefs.SetInt("leaderboards", 0);
                    PlayerPrefs.SetInt("stage", 12);
                    PlayerPrefs.SetInt("Reward", reward);
                    PlayerPrefs.SetInt("SkillLevel", 3);
                    PlayerPrefs.SetInt("Money", money - entry);
                    
                    PlayerPrefs.SetInt("Divide", 1);
                    Application.LoadLevel("RaceFullClimb");
                }
                //pro north circuit 3
                if (rewardpicked == 7)
                {
                    PlayerPrefs.SetInt("leaderboards", 0);
                    PlayerPrefs.SetInt("SkillLevel", 3);
                    PlayerPrefs.SetInt("Reward", reward);
                    PlayerPrefs.SetInt("Money", money - entry);
                    
                    PlayerPrefs.SetInt("Divide", 1);
                    PlayerPrefs.SetInt("SouthRace", 0);
                    Application.LoadLevel("NorthRace");
                }
                //pro south circuit 4
                if (rewardpicked == 8)
                {
                    PlayerPrefs.SetInt("leaderboards", 0);
                    PlayerPrefs.SetInt("SkillLevel", 3);
                    PlayerPrefs.SetInt("Reward", reward);
                    PlayerPrefs.SetInt("Money", money - entry);
                    
                    PlayerPrefs.SetInt("Divide", 1);
                    PlayerPrefs.SetInt("SouthRace", 1);
                    Application.LoadLevel("SouthRace");
                }
                //streetkings online 1
                if (rewardpicked == 9)
                {
                    PlayerPrefs.SetInt("leaderboards", 1);
                    PlayerPrefs.SetInt("SkillLevel", 3);
                    PlayerPrefs.SetInt("Reward", reward);
                    PlayerPrefs.SetInt("Money", money - entry);
                    
                    PlayerPrefs.SetInt("Divide", 1);
                    PlayerPrefs.SetInt("SouthRace", 1);
                    // The online events on the circuit scenes also store stage 13 for event 9 and
                    // stage 14 for event 10.
                    PlayerPrefs.SetInt("stage", 13);
                    Application.LoadLevel("SouthRace");
                }
                //streetkings online 2
                if (rewardpicked == 10)
                {
                    PlayerPrefs.SetInt("leaderboards", 1);
                    PlayerPrefs.SetInt("SkillLevel", 3);
                    PlayerPrefs.SetInt("Reward", reward);
                    PlayerPrefs.SetInt("Money", money - entry);
                    
                    PlayerPrefs.SetInt("Divide", 1);
                    PlayerPrefs.SetInt("SouthRace", 0);
                    PlayerPrefs.SetInt("stage", 14);
                    Application.LoadLevel("NorthRace");
                }
                //streetkingsonline short 3
                if (rewardpicked == 11)
                {
                    PlayerPrefs.SetInt("leaderboards", 1);
                    PlayerPrefs.SetInt("stage", 11);
                    PlayerPrefs.SetInt("Reward", reward);
                    PlayerPrefs.SetInt("SkillLevel", 3);
                    PlayerPrefs.SetInt("Money", money - entry);
                    
                    PlayerPrefs.SetInt("Divide", 1);
                    Application.LoadLevel("RaceFullClimb");
                }
                //streetkingsonline long 4
                if (rewardpicked == 12)
                {
                    PlayerPrefs.SetInt("leaderboards", 1);
                    PlayerPrefs.SetInt("stage", 12);
                    PlayerPrefs.SetInt("Reward", reward);
                    PlayerPrefs.SetInt("SkillLevel", 3);
                    PlayerPrefs.SetInt("Money", money - entry);
                    
                    PlayerPrefs.SetInt("Divide", 1);
                    Application.LoadLevel("RaceFullClimb");
                }
            }
            else
            {
                // Only the text changes; no money is taken and no scene is loaded.
                nomoneytxt.text = "Sorry you dont have enough money to enter this event.";
            }
    }
    
     /// <summary>
     /// Leaves without racing. It hides both handicap panels and the notice and shows the rewards
     /// list again, and scaleup false makes FixedUpdate shrink and then deactivate the panel.
     /// </summary>
     public void quit()
    {
        circuithandi.SetActive(false);
        weighthandi.SetActive(false);
        scaleup = false;
        nomoney.SetActive(false);
        rewards.SetActive(true);
    }
    
    /// <summary>
    /// Unlocks the picked event. When money is above cost, it stores the reduced Money, sets that
    /// event's key to 1 and swaps the buy button for the start button. When money is below cost, it
    /// starts nomoneyroutine instead. For example, money 3000 with cost 2500 stores Money 500 and
    /// flag 1.
    /// </summary>
    public void buywithcowdollars(){
        if(rewardpicked == 1 && money > cost){
            // Only the saved value changes here; the money field keeps the old balance until the
            // re-read at the end of this method.
            PlayerPrefs.SetInt("Money", money - cost);
            PlayerPrefs.SetInt("rookie1", 1);
            buybutton.SetActive(false);
            startbutton.SetActive(true);
        }
        if(rewardpicked == 1 && money < cost){
            StartCoroutine("nomoneyroutine",0);
        }
        if(rewardpicked == 2 && money > cost){
            PlayerPrefs.SetInt("Money", money - cost);
            PlayerPrefs.SetInt("rookie2", 1);
            buybutton.SetActive(false);
            startbutton.SetActive(true);
        }
        if(rewardpicked == 2 && money < cost){
            StartCoroutine("nomoneyroutine",0);
        }
        if(rewardpicked == 3 && money > cost){
            PlayerPrefs.SetInt("Money", money - cost);
            PlayerPrefs.SetInt("semipro1", 1);
            buybutton.SetActive(false);
            startbutton.SetActive(true);
        }
        if(rewardpicked == 3 && money < cost){
            StartCoroutine("nomoneyroutine",0);
        }        
        if(rewardpicked == 4 && money > cost){
            PlayerPrefs.SetInt("Money", money - cost);
            PlayerPrefs.SetInt("semipro2", 1);
            buybutton.SetActive(false);
            startbutton.SetActive(true);
        }
        if(rewardpicked == 4 && money < cost){
            StartCoroutine("nomoneyroutine",0);
        }
        if(rewardpicked == 5 && money > cost){
            PlayerPrefs.SetInt("Money", money - cost);
            PlayerPrefs.SetInt("pro1", 1);
            buybutton.SetActive(false);
            startbutton.SetActive(true);
        }
        if(rewardpicked == 5 && money < cost){
            StartCoroutine("nomoneyroutine",0);
        }
        if(rewardpicked == 6 && money > cost){
            PlayerPrefs.SetInt("Money", money - cost);
            PlayerPrefs.SetInt("pro2", 1);
            buybutton.SetActive(false);
            startbutton.SetActive(true);
        }
        if(rewardpicked == 6 && money < cost){
            StartCoroutine("nomoneyroutine",0);
        }
        if(rewardpicked == 7 && money > cost){
            PlayerPrefs.SetInt("Money", money - cost);
            PlayerPrefs.SetInt("pro3", 1);
            buybutton.SetActive(false);
            startbutton.SetActive(true);
        }
        if(rewardpicked == 7 && money < cost){
            StartCoroutine("nomoneyroutine",0);
        }
        if(rewardpicked == 8 && money > cost){
            PlayerPrefs.SetInt("Money", money - cost);
            PlayerPrefs.SetInt("pro4", 1);
            buybutton.SetActive(false);
            startbutton.SetActive(true);
        }
        if(rewardpicked == 8 && money < cost){
            StartCoroutine("nomoneyroutine",0);
        }
        if(rewardpicked == 9 && money > cost){
            PlayerPrefs.SetInt("Money", money - cost);
            PlayerPrefs.SetInt("onlinepack1", 1);
            buybutton.SetActive(false);
            startbutton.SetActive(true);
        }
        if(rewardpicked == 9 && money < cost){
            StartCoroutine("nomoneyroutine",0);
        }
        if(rewardpicked == 10 && money > cost){
            PlayerPrefs.SetInt("Money", money - cost);
            PlayerPrefs.SetInt("onlinepack2", 1);
            buybutton.SetActive(false);
            startbutton.SetActive(true);
        }
        if(rewardpicked == 10 && money < cost){
            StartCoroutine("nomoneyroutine",0);
        }
        if(rewardpicked == 11 && money > cost){
            PlayerPrefs.SetInt("Money", money - cost);
            PlayerPrefs.SetInt("onlinepack3", 1);
            buybutton.SetActive(false);
            startbutton.SetActive(true);
        }
        if(rewardpicked == 11 && money < cost){
            StartCoroutine("nomoneyroutine",0);
        }
        if(rewardpicked == 12 && money > cost){
            PlayerPrefs.SetInt("Money", money - cost);
            
            PlayerPrefs.SetInt("onlinepack4", 1);
            
            buybutton.SetActive(false);
            startbutton.SetActive(true);
        }   
        if(rewardpicked == 12 && money < cost){
            StartCoroutine("nomoneyroutine",0);
        }
            //Refresh number
            money = PlayerPrefs.GetInt("Money", 0);
            // The panel is rebuilt at its present size, so a bought event shows its entry and reward.
            float grown = scale;
            Vector3 shown = transform.localScale;
            // OnEnable zeroes scale and localScale, hides the rewards list and restarts award, so
            // scaleup becomes true again. The saved values put the panel back at its current size
            // instead of regrowing it from zero.
            OnEnable();
            scale = grown;
            transform.localScale = shown;
    }  
}

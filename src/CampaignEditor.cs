/*
 * Drives the level-select screen. It loads money, progress and best times from PlayerPrefs and
 * lets the player step through levels 1 to 30 by swipe or button. Each frame it recomputes tier,
 * stage, skill level, entry fee and reward for the shown level and refreshes every label from
 * them. The start button is enabled only when the level is unlocked and affordable. StartGame then
 * saves the race settings and the reduced balance to PlayerPrefs and switches to truck picking,
 * after which StartRacebt loads the scene for the game mode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CampaignEditor : MonoBehaviour
{
  /// <summary>
  /// Set by Update from levelnumber: 1 for levels 1–10, 2 for 11–20, 3 for 21–30.
  /// </summary>
  public int tier;
  public Text tiertxt;
  public Text levelnumbertxt;
  public Text levelnumberlefttxt;
  public Text levelnumberrighttxt;
  public Text instructiontxt;
  public Text gamemodetxt;
  public Text funnytxt;
  public int funnytxtnumber;
  /// <summary>
  /// Level currently shown. Every swipe or button change saves it to the LevelNumber pref, and
  /// Update clamps it to at most 30.
  /// </summary>
  public int levelnumber;
  public int levelnumberleft; 
  public int levelnumberright;
  public int gamemode;
  public int location;
  /// <summary>
  /// Highest unlocked level, read from LevelCompleted. Levels above it can't be started, and levels
  /// below it pay half the reward.
  /// </summary>
  public int levelcompleted;
  public int entryfee;
  public int money;   
  public int reward;
  public GameObject instructionsbox1;
  public GameObject instructionsbox2;
  public GameObject funnybox;
   public GameObject watchvideo;  
  public Button startgame;  
  public Text starttxt;  
  public Text entryfeetxt;
  public Text moneytxt;
  public Text rewardtxt;
  public bool moneyadded;
  public AudioSource moneysound;
  /// <summary>
  /// True for the two seconds that moneychanged runs; while it is set, FixedUpdate shows a
  /// jittering figure instead of money.
  /// </summary>
  public bool randommoney;
  public int moneyrandom;
  public int moneychange;
  public bool notstarted;
  /// <summary>
  /// When set, Update starts moneychanged once and clears the flag.
  /// </summary>
  public bool updatemoney;
  public Text adswatchedtxt;
  public int adswatched;
  /// <summary>
  /// When set, the next FixedUpdate reloads money from the Money pref and clears the flag.
  /// </summary>
  public bool carbought;
   public int moneycollect;
	public float recordlevel13;
	public float recordlevel14;
	public float recordlevel27;
	public float recordlevel28;
	public float recordlevel41;
	public float recordlevel42;
	public float recordlevel55;
	public float recordlevel56;
   public Text warning;
   public int stagenumber;
   public int skilllevel;
   public Text skillleveltxt;
   public int justcompleted;
   public int reward2tier1 = 500;
   public int reward2tier2 = 1000;
   public int reward2tier3 = 2000;
   public int reward2tier4 = 4000;
   public GameObject carselect;
   public GameObject StartRace;
   public GameObject StartButton;
   public GameObject topleftinfo;
   /// <summary>
   /// Set by StartGame. While it is true, Update stops re-enabling the start button and info boxes,
   /// so the truck picking view keeps them hidden.
   /// </summary>
   public bool carselectbool;
   public GameObject startrewardraces;
   
   
   /// <summary>
   /// Runs each time the object is enabled: reads the balance (500 for a new player) and the best
   /// times for levels 13, 14, 27, 28, 41, 42, 55 and 56.
   /// </summary>
   void OnEnable()
   {
	   money = PlayerPrefs.GetInt("Money",500);
	   recordlevel13 = PlayerPrefs.GetFloat("RecordLevel13",0);
           recordlevel14 = PlayerPrefs.GetFloat("RecordLevel14", 0);
           recordlevel27 = PlayerPrefs.GetFloat("RecordLevel27", 0);
           recordlevel28 = PlayerPrefs.GetFloat("RecordLevel28", 0);
         
	   recordlevel13 = PlayerPrefs.GetFloat("RecordLevel13",0);
           recordlevel14 = PlayerPrefs.GetFloat("RecordLevel14", 0);
           recordlevel27 = PlayerPrefs.GetFloat("RecordLevel27", 0);
           recordlevel28 = PlayerPrefs.GetFloat("RecordLevel28", 0);
           recordlevel41 = PlayerPrefs.GetFloat("RecordLevel41", 0);
           recordlevel42 = PlayerPrefs.GetFloat("RecordLevel42", 0);
           recordlevel55 = PlayerPrefs.GetFloat("RecordLevel55", 0);
           recordlevel56 = PlayerPrefs.GetFloat("RecordLevel56", 0);
   }
  // Use this for initialization
  void Start()
  {
  	  location=PlayerPrefs.GetInt("Location",0);
  	   levelnumber=PlayerPrefs.GetInt("LevelNumber",1);
       levelcompleted=PlayerPrefs.GetInt("LevelCompleted",1);
       adswatched=PlayerPrefs.GetInt("VideosWatched",0);
       adswatchedtxt.text="Ads Watched "+adswatched;
       money=PlayerPrefs.GetInt("Money",500);
       moneychange=PlayerPrefs.GetInt("ChangeMoney",0);
       justcompleted=PlayerPrefs.GetInt("JustCompleted",0);
       // After a level was just completed, the screen opens on the furthest unlocked level instead
       // of the last one viewed.
       if (justcompleted==1)
       {
       levelnumber=levelcompleted;
       }
      // A ChangeMoney pref of 1 means the balance changed since this screen last showed it, so the
      // change is animated.
      if (moneychange==1)
      {
      StartCoroutine("moneychanged",0);
      }
      
      
      
  }
   
   /// <summary>
   /// Clears the ChangeMoney flag, reloads the balance (with a default of 0 here, not 500) and
   /// holds randommoney true for two seconds. FixedUpdate does the drawing while the flag is set.
   /// </summary>
   IEnumerator moneychanged()
   {
   PlayerPrefs.SetInt("ChangeMoney",0);
   money=PlayerPrefs.GetInt("Money",0);
   notstarted=true;
   randommoney=true;
 
  
   yield return new WaitForSeconds(2);
   randommoney=false;
   }
   
   public void FixedUpdate()
   {
   // Replaying an already passed level pays 150 instead of 300 per level number, so the player is
   // warned.
   if (levelnumber < levelcompleted)
       {
       warning.text="As you have completed this level already. The reward will be less.";
       }
       
       else {warning.text=string.Empty;}
     
       if (carbought==true)
       {
       money = PlayerPrefs.GetInt("Money",500);
       carbought=false;
       }
 
   	if (randommoney==true)
       {
       moneysound.Play();
        // Random.Range on ints excludes its upper bound, so with money 500 the shown figure is
        // anything from -500 to 1499. The sound is started again on every physics step.
        moneyrandom=Random.Range(money-1000, money+1000);
        moneytxt.text="Cow Dollars "+moneyrandom;
        
       
        }
	
	else {moneytxt.text="Cow Dollars "+money; moneysound.Stop();}
   }
  // Update is called once per frame
  void Update()
  { 
      // LevelRight allows values up to 99, so this pulls the shown level back to the last level,
      // 30, every frame.
      if (levelnumber>30)
      {
      levelnumber=30;
      }
      
      // Maps skill level 1, 2 and 3 to Rookie (white), Semi-Pro (yellow) and Pro (red); any other
      // value leaves the label unchanged.
      if (skilllevel==1)
      {
      skillleveltxt.text="Rookie";
      skillleveltxt.color=Color.white;
      }
      
      if (skilllevel==2)
      {
      skillleveltxt.text="Semi-Pro";
      skillleveltxt.color=Color.yellow;
      }
      
      if (skilllevel==3)
      {
      skillleveltxt.text="Pro";
      skillleveltxt.color=Color.red;
      }
      
      if (updatemoney==true)
      {
      StartCoroutine("moneychanged",0);
      updatemoney=false;
      }
      
      tiertxt.text="Tier "+tier.ToString("F0");
      // SwipeManager.swipeDirection is read every frame. A left swipe moves to the next level and
      // a right swipe to the previous one; each picks a new tip number from 1 to 10 and saves the
      // level.
      if (SwipeManager.swipeDirection == Swipe.Left && levelnumber<30)
        {
        funnytxtnumber=Random.Range(1,11);
        levelnumber+=1;
        PlayerPrefs.SetInt("LevelNumber",levelnumber);
        PlayerPrefs.Save();
        }
        
       if (SwipeManager.swipeDirection == Swipe.Right && levelnumber>1)
        {
        funnytxtnumber=Random.Range(1,11);
        levelnumber-=1;
        PlayerPrefs.SetInt("LevelNumber",levelnumber);
        PlayerPrefs.Save();
        }
        
        
        
      // Neighbour labels go blank outside 1–30. For example, at level 1 the left label is empty
      // and the right one shows 2.
      levelnumberleft = levelnumber-1;
      levelnumberright=levelnumber+1;
      
      if (levelnumberleft>0)
      {
      levelnumberlefttxt.text=levelnumberleft.ToString("F0");
      }
        else {levelnumberlefttxt.text=string.Empty; }
        
      if (levelnumberright<=30)
      {
       levelnumberrighttxt.text=levelnumberright.ToString("F0");
      }
      else {levelnumberrighttxt.text=string.Empty;}
       levelnumbertxt.text=levelnumber.ToString("F0");
        
        // These texts, and the start gate below, use the reward and entryfee from the previous
        // frame, because the tier blocks further down recompute them later in this method. The
        // bracketed figure is double the reward.
        if (levelnumber>=levelcompleted){rewardtxt.text="You will win "+reward+" ("+reward*2+") Cow Dollars";}
        if (levelnumber<levelcompleted){rewardtxt.text="You will win "+reward+" ("+reward*2+") Cow Dollars";}
        entryfeetxt.text="Entry Fee "+entryfee+" Cow Dollars";
         // Start is blocked when the level is locked or the fee exceeds money. If both hold, the
         // money message is shown because it is assigned last. The video offer appears only when
         // money is short.
         if (levelnumber>levelcompleted || entryfee>money)
        {
        startgame.interactable=false;
        
        if (levelnumber>levelcompleted)
        {starttxt.text="You haven't completed the previous level.";}
        
        if (entryfee>money)
        {starttxt.text="You haven't got enough Cow Dollars, watch a video or spend some real money :)";
        }
         instructionsbox1.SetActive(false);
         instructionsbox2.SetActive(false);
         funnybox.SetActive(false);
        
            if(entryfee>money)
            {
            watchvideo.SetActive(true);
            }
            else {watchvideo.SetActive(false);}
        }
        else
        {
        
        // Skipped once StartGame has run, so the picking view isn't covered by the instruction
        // boxes again.
        if (carselectbool==false)
        {
        startgame.interactable=true;
        instructionsbox1.SetActive(true);
         instructionsbox2.SetActive(true);
         funnybox.SetActive(true);
            watchvideo.SetActive(false);
       }
        starttxt.text="Nail it!";
        }
        
        
        
        // Shows the tip picked at the last swipe. The initial value 0 matches no branch, so the
        // text is left as it was.
        if (funnytxtnumber==1)
        {
        funnytxt.text="If you don't like the adverts spend 99p.";
        }
         if (funnytxtnumber==2)
        {
        funnytxt.text="Going flatout everywhere might be fun but you wont get very far in the game!";
        }
        if (funnytxtnumber==3)
        {
        funnytxt.text="If you get stuck on specific section please feel free to ask and I will make you a short video on how to do it.";
        }
        if (funnytxtnumber==4)
        {
        funnytxt.text="Alter how the game looks in options.";
        }
          if (funnytxtnumber==5)
        {
        funnytxt.text="Check out options to improve how your game looks";
        }
        if (funnytxtnumber==6)
        {
        funnytxt.text="If you get stuck on specific section please feel free to ask and I will make you a short video on how to do it.";
        }
        if (funnytxtnumber==7)
        {
        funnytxt.text="Please review and rate the game!";
        }
        if (funnytxtnumber==8)
        {
        funnytxt.text="Thanks for your support and SHOUT about this game!";
        }
        if (funnytxtnumber==9)
        {
        funnytxt.text="Please review and rate the game!";
        }
        if (funnytxtnumber==10)
        {
        funnytxt.text="Join us on Facebook in the Fennetec Productions group.";
        }
        
        
        
        // Mode 0 is the only mode labelled here; every level block below sets gamemode to 0.
        if (gamemode==0)
        {
        gamemodetxt.text="Check Point Stage";
        gamemodetxt.color=Color.white;
        }
      

       // Levels 1–10: the fee is 100 per level, and the reward is 300 per level or 150 per level
       // for replays below levelcompleted. For example, level 7 costs 700 and pays 2100 when
       // levelcompleted is 7, but pays 1050 when levelcompleted is 9.
       if(levelnumber>0 && levelnumber<11)
        {   
 tier=1;
stagenumber=levelnumber;
gamemode=0;
skilllevel=1;
tier=1; 
entryfee=100*levelnumber;
                
              if (levelnumber==1){reward=300;}
            if (levelnumber>0 && levelnumber>=levelcompleted){reward=300*levelnumber;}
        if (levelnumber>0 && levelnumber<levelcompleted){reward=150*levelnumber;}  
        }
        
        // Levels 11–20 use the same fee and reward formulas, but the stage number restarts, e.g.
        // level 14 is stage 4 and costs 1400.
        if (levelnumber>10 && levelnumber<21)
     {
     tier=2;
skilllevel=2;
entryfee=100*levelnumber;
 stagenumber=levelnumber-10;
  if (levelnumber>=levelcompleted){reward=300*levelnumber;}
        if (levelnumber<levelcompleted){reward=150*levelnumber;}  
        gamemode=0; 
        }
        
        // Levels 21–30 count stages from level 21, e.g. level 23 is stage 3, costs 2300 and pays
        // 6900 on first completion.
        if (levelnumber>20 && levelnumber<31)
     {
     
     tier=3;
skilllevel=3;

stagenumber=levelnumber-20;
entryfee=100*levelnumber;
  if (levelnumber>=levelcompleted){reward=300*levelnumber;}
        
        if (levelnumber<levelcompleted){reward=150*levelnumber;}  
        gamemode=0; 
        }
        
// One briefing per level; a level outside 1–30 keeps the previous text.
if (levelnumber==1){instructiontxt.text="Welcome to MTL. Okay so I am going to start you off with rookie truck physics. If you are any good you will blitz these levels. This is a checkpoint stage.";}  

if (levelnumber==2){instructiontxt.text="Told you it was easy! On to the next! Try to learn as you go through these levels how the trucks centre of gravity works";}

if (levelnumber==3){instructiontxt.text="Little bit longer this stage. Remember the truck has brakes! Those orange fences are just a guide. You can go through them, just make sure you go through the checkpoints.";}

if (levelnumber==4){instructiontxt.text="Mostly downhill this stage. Sometimes being cautious helps. Those orange fences are just a guide. You can go through them, just make sure you go through the checkpoints.";}

if (levelnumber==5){instructiontxt.text="This stage will teach you a lesson if you are not cautious!";}

if (levelnumber==6){instructiontxt.text="The shortest stage in the game this one! Just a teaser really as you enter your first of the technical stages.";}

if (levelnumber==7){instructiontxt.text="Hit that first gate as straight as possible, if you make the top of the hill a gentle approach to the end of the stage will get it done.";}

if (levelnumber==8){instructiontxt.text="Caution required as you approach the last gate. I bet you dont read this and end up restarting :)";}

if (levelnumber==9){instructiontxt.text="A long climb to the last gate. You need to carry good speed before you hit the climb.";}

if (levelnumber==10){instructiontxt.text="Gate 2 is going to be the one where you struggle here. Make sure you get a good run up. Will open some prizes for you when you create this level.";}

if (levelnumber==11){instructiontxt.text="Your first go on Semi - Pro physics. You wont find out much here as this stage is flat and longer than stage 1.";}

if (levelnumber==12){instructiontxt.text="The truck is less stable on Semi-Pro and more likely to roll over if you drive like a maniac. Look after it and it will look after you.";}

if (levelnumber==13){instructiontxt.text="A longer stage here with plenty of ups n downs. Keep it belly side down.";}

if (levelnumber==14){instructiontxt.text="Just after Gate 5 is the problem gate for this stage. Other than that a cautious approach will get you to the finish";}

if (levelnumber==15){instructiontxt.text="A good run at Gate 3 and a wide line just after Gate 4 will get you to the finish.";}

if (levelnumber==16){instructiontxt.text="Its just a two gate challenge. Get to gate 1 and then get back to Gate 2 as quick as you can.";}

if (levelnumber==17){instructiontxt.text="Gate 5 is the problem gate. Approach at a slight angle and the truck will climb the bank to the gate.";}

if (levelnumber==18){instructiontxt.text="Crawl down the hill to Gate 4 and a slow approach off the drop will keep you in shape for Gate 5.";}

if (levelnumber==19){instructiontxt.text="From Gate 5 to Gate 6 your going to need keep it as straight as possible. Having fun?";}

if (levelnumber==20){instructiontxt.text="It's the last of the Semi-Pro stages. Prizes are waiting for you when you complete this stage. Gate 4 to 5 is the tricky one! Keep to the left after Gate 3 and keep it pinned until you start going back downhill!";}

if (levelnumber==21){instructiontxt.text="HERE WE GO! Its PRO time physics. Full length stages here onwards! You know the drill, blitz it!";}

if (levelnumber==22){instructiontxt.text="With PRO physics the truck becomes alot more realistic and wants to fall over. Also from level 21 we are sending your fastest times to the online leaderboards.";}

if (levelnumber==23){instructiontxt.text="This was the first stage I designed for the game. Takes you from the bottom of the mountain to the top. Not a particular hard stage but over the period of 2 1/2 minutes plenty of places to make a silly mistake.";}

if (levelnumber==24){instructiontxt.text="Same as the last one all but in reverse. Its easier going downhill isn't it? Time will tell. Its more fun if nothing else.";}

if (levelnumber==25){instructiontxt.text="Its that tricky climb again to the top of the hill before you make the tricky decent to the finish.";}

if (levelnumber==26){instructiontxt.text="Its only 4 gates! You did two of them earlier. Gate 4 is the pain in the rear gate! If at first you dont succeed try again!";}

if (levelnumber==27){instructiontxt.text="Not too bad this stage, you did half of it earlier and the second half is the easier half. Just becareful on the last but one gate.";}

if (levelnumber==28){instructiontxt.text="Ehhh ohh its that crawl down the hill stage again, Gate 6 to 7 is also tricky one, keep it lit!";}

if (levelnumber==29){instructiontxt.text="You need to keep it straight for Gate 6. A smooth line through the dip is needed for a good run to Gate 7. A careful approach should see you home.";}

if (levelnumber==30){instructiontxt.text="This is it! The final stage and the big daddy of them all. Your not going to complete this stage on your first attempt but if you use everything you have learnt so far it will help.";}
        
  }
  
 
  
  /// <summary>
  /// Button counterpart of the left swipe. Its cap of 99 is cut back to 30 by Update on the next
  /// frame, and unlike the swipe it doesn't pick a new tip.
  /// </summary>
  public void LevelRight()
  {
  
  if (levelnumber<99)
  {
  levelnumber+=1;
  PlayerPrefs.SetInt("LevelNumber",levelnumber);
  PlayerPrefs.Save();
  }
  
  }
  
  /// <summary>
  /// Button counterpart of the right swipe; the level never goes below 1.
  /// </summary>
  public void LevelLeft()
  {
  
  if(levelnumber>1)
  {
  levelnumber-=1;
   PlayerPrefs.SetInt("LevelNumber",levelnumber);
   PlayerPrefs.Save();
  }
  }
 
  /// <summary>
  /// Writes the chosen level, stage, skill level, fee and reward to PlayerPrefs. The saved Money is
  /// already reduced by the entry fee, while the money field here keeps the old balance.
  /// </summary>
  public void StartGame()
  {
   PlayerPrefs.SetInt("JustCompleted",0);
   PlayerPrefs.SetInt("LevelNumber",levelnumber);
   PlayerPrefs.SetInt("stage",stagenumber);
   PlayerPrefs.SetInt("SkillLevel",skilllevel);
   
  
    PlayerPrefs.SetInt("Returntolevelscreen",1);
   
  
   PlayerPrefs.SetInt("Money",money-entryfee);
   PlayerPrefs.SetInt("EntryFee",entryfee);
   PlayerPrefs.SetInt("Reward",reward);
   
   PlayerPrefs.SetInt("MoneyCollect",moneycollect);
   
   
   
   
   PlayerPrefs.Save();
   
   // Hands over to truck picking. Setting carselectbool stops Update from re-enabling the start UI
   // that is hidden here.
   carselect.GetComponent<PickTruck>().picking=true;
   carselectbool=true;
   topleftinfo.SetActive(false);
   StartButton.SetActive(false);
   StartRace.SetActive(true);
   instructionsbox1.SetActive(false);
   instructionsbox2.SetActive(false);
   funnybox.SetActive(false);
   
   
   startrewardraces.SetActive(false);
   
  }
  
  /// <summary>
  /// Loads the scene for gamemode. Update sets gamemode to 0 for levels 1–30, so CheckPointMaster
  /// is loaded from this screen; values outside 0–3 load nothing.
  /// </summary>
  public void StartRacebt()
  {
   if (gamemode==0)
   {
   Application.LoadLevel("CheckPointMaster");
   }
  
   if (gamemode==1)
   {
   Application.LoadLevel("RaceFullClimb");
   }
   if (gamemode==2)
   {
   Application.LoadLevel("SouthRace");
   }
   if (gamemode==3)
   {
   Application.LoadLevel("NorthRace");
   }
  
  
  
  
  }
  
  
}

using UnityEngine;


/// <summary>
/// Reads saved best times, stores them as integer milliseconds for leaderboards, signs in to Play
/// Games and reports scores once per scene load.
/// </summary>
public class ConnectToGoogleServices : MonoBehaviour {
	public bool sendscores=true;
    public bool IsConnectedToGoogleServices;
	
	public float stage1;
	public float stage2;
	public float stage3;
	public float stage4;
	public float stage5;
	public float stage6;
	
	
	public int stage1int;
	public int stage2int;
	public int stage3int;
	public int stage4int;
	public int stage5int;
	public int stage6int;
	
	public float overalltime;
	public int overalltimeint;
	
	public int test;
	public bool connecttoleaderboard;
	
	public int allstages;
	
	public int south;
	
	public int north;
	public int shortfun;
	public int longfun;
	
	public bool testint;
	public int consecutiverecord;
	public int numberoflaps;
	
	// Use this for initialization
	void Start () {
	
	
	numberoflaps=PlayerPrefs.GetInt("numberoflaps");
	consecutiverecord=PlayerPrefs.GetInt("conrecord");

	
	
	// hillclimb and downhill are in seconds; the three totals are BestTimes' milliseconds. Missing
	// times default to a very large value rather than 0: 1000000000 ms, which still fits an int.
	stage1=PlayerPrefs.GetFloat("hillclimb",1000000);
	stage2=PlayerPrefs.GetFloat("downhill",1000000);
	stage3int=PlayerPrefs.GetInt("total21to25",1000000000);
	stage4int=PlayerPrefs.GetInt("total26to30",1000000000);
	stage5int=PlayerPrefs.GetInt("total21to30",1000000000);
	south=PlayerPrefs.GetInt("southcircuithandicap",0);
	north=PlayerPrefs.GetInt("northcircuithandicap",0);
	shortfun=PlayerPrefs.GetInt("shortweight",0);
	longfun=PlayerPrefs.GetInt("longweight",0);
	




// Seconds are scaled to milliseconds and floored: 83.4567 s becomes 83456.
stage1int=Mathf.FloorToInt(stage1*1000);
stage2int=Mathf.FloorToInt(stage2*1000);


PlayerPrefs.SetInt("FastestStage1",stage1int);
PlayerPrefs.SetInt("FastestStage2",stage2int);
PlayerPrefs.SetInt("FastestStage3",stage3int);
PlayerPrefs.SetInt("FastestStage4",stage4int);
PlayerPrefs.SetInt("FastestStage5",stage5int);





	// Activate comes before any Social call so that Social routes through Play Games.
	GooglePlayGames.PlayGamesPlatform.Activate();
	
    GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		connecttoleaderboard=true;
		
		
		// The sign-in result is ignored. ToLeaderboard checks authentication again before it opens
		// the UI.
		if (!Social.localUser.authenticated)
		{
		Social.localUser.Authenticate((bool success) => {
        return;});
        }
        

	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
	
	// sendscores starts true and is cleared at the end, so every report goes out once, on the
	// first frame after the sign-in has completed.
	if (sendscores==true && Social.localUser.authenticated)

	{

//Stage 3 Leaderboard
Social.ReportScore(PlayerPrefs.GetInt("stage3time"),"YOUR_LEADERBOARD_ID_STAGE3" , (bool success) => {return;});

//Stage 4 Leaderboard
Social.ReportScore(PlayerPrefs.GetInt("stage4time"),"YOUR_LEADERBOARD_ID_STAGE4" , (bool success) => {return;});

//Fastest Time Stage 3
Social.ReportScore(PlayerPrefs.GetInt("FastestStage3"),"YOUR_LEADERBOARD_ID_FASTEST_STAGE3" , (bool success) => {return;});

//Fastest Time Stage 4
Social.ReportScore(PlayerPrefs.GetInt("FastestStage4"),"YOUR_LEADERBOARD_ID_FASTEST_STAGE4" , (bool success) => {return;});

//Fastest Time Stage 5
Social.ReportScore(PlayerPrefs.GetInt("FastestStage5"),"YOUR_LEADERBOARD_ID_FASTEST_STAGE5" , (bool success) => {return;});

//Female South Circuit
Social.ReportScore(PlayerPrefs.GetInt("secsouthpenalty"),"YOUR_LEADERBOARD_ID_SOUTH_CIRCUIT" , (bool success) => {return;});

//Female North Circuit
Social.ReportScore(PlayerPrefs.GetInt("secnorthpenalty"),"YOUR_LEADERBOARD_ID_NORTH_CIRCUIT" , (bool success) => {return;});

//Unfair Advantage Short Circuit
Social.ReportScore(PlayerPrefs.GetInt("weightfunshort"),"YOUR_LEADERBOARD_ID_SHORT_CIRCUIT" , (bool success) => {return;});

//Unfair Advantage Long Circuit
Social.ReportScore(PlayerPrefs.GetInt("weightfunlong"),"YOUR_LEADERBOARD_ID_LONG_CIRCUIT" , (bool success) => {return;});

//fewest consecutive laps off series
Social.ReportScore(PlayerPrefs.GetInt("conrecord"),"YOUR_LEADERBOARD_ID_CONSECUTIVE_RECORD" , (bool success) => {return;});

//most laps in the circuit
Social.ReportScore(PlayerPrefs.GetInt("numberoflaps"),"YOUR_LEADERBOARD_ID_NUMBER_OF_LAPS" , (bool success) => {return;});

 
 // The total for stages 21-30 is sent only once stage10time holds a positive value.
 if(PlayerPrefs.GetInt("stage10time")>0)
 {
 testint=true;
 Social.ReportScore(PlayerPrefs.GetInt("total21to30"),"YOUR_LEADERBOARD_ID_TOTAL_21_TO_30" , (bool success) => {return;}); 

 }
 
 sendscores=false;
 }
	
	}
	
	/// <summary>
	/// When not signed in, connecttoleaderboard is cleared, so later taps do nothing until Start
	/// runs again on the next scene load.
	/// </summary>
	public void ToLeaderboard()
	{
	if (Social.localUser.authenticated && connecttoleaderboard)
	{
	Social.ShowLeaderboardUI();
	} 
	else { connecttoleaderboard=false;}
	
	}
	
}

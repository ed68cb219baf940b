/*
 * Runs the in-game pause menu and the ways out of a round: toggling pause, restarting with an
 * advert, a stored skip or a fee, and returning to a menu scene with an optional reward. Start
 * caches counters from PlayerPrefs, while writes go straight back to PlayerPrefs. Buttons mostly
 * set flags such as showadvert, restartbool and doublemoney, and Update acts on them each frame in
 * the order reward, advert, volume fade, reload.
 */
using System.Collections;
using System.Net;
using System.Linq;
using System.IO;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;


public class PauseMenu : MonoBehaviour {

public GameObject MainMenu;
	public GameObject restart;
	public GameObject canvas;
	public bool Paused;
	public int menunumber;
	public bool restartbool;
	public bool volumeup;
	public int skilllevel;
    public GameObject showmessage;
    public bool sent;
    public bool policechase;
    public bool showadvert;
    public int adverts;
    public bool dukes;
    public GameObject nointernet;
    public int money;
    public int entryfee;
    public int advertskip;
    public GameObject noskipmessage;
    public GameObject nocowdollars;
    public int reward;
    public bool doublemoney;

   /// <summary>
   /// Shows the notice twice, 3 s on, 1 s off, 3 s on, then hides it; WaitForSeconds counts scaled
   /// time, so it stalls while Time.timeScale is 0.
   /// </summary>
   IEnumerator FlashNoInternet()
		{
        nointernet.SetActive(true);
        yield return new WaitForSeconds(3f);
		nointernet.SetActive(false);
        yield return new WaitForSeconds(1f);
        nointernet.SetActive(true);
        yield return new WaitForSeconds(3f);
        nointernet.SetActive(false);
}

/// <summary>
/// Returns at most the first 80 characters of the page, or empty when the request throws or the
/// status is outside 200–298; a shorter read still yields 80 characters padded with '\0'.
/// </summary>
public string GetHtmlFromUri(string resource)
{
    string html = string.Empty;
    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);

    
    try
    {
      using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
      {
        bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
        if (isSuccess)
        {
          using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
          {
            char[] buffer = new char[80];
            reader.Read(buffer, 0, buffer.Length);
            foreach (char c in buffer) 
			{
  html = html + c;
}
          }
        }
      }
    }
    catch
    {
      // No network
        return string.Empty;
    }
    return html;
}
	
	void Start () {
	// Read once; the pay and skip buttons compare against these cached values.
	reward = PlayerPrefs.GetInt("Reward", 0);
	advertskip = PlayerPrefs.GetInt("advertskip", 0);
		entryfee = PlayerPrefs.GetInt("EntryFee", 0);
		money = PlayerPrefs.GetInt("Money", 0);
		adverts = PlayerPrefs.GetInt("paidadverts03_04_17", 0);
	MainMenu.SetActive(false);
  restart.SetActive(false);
  
  // Time scale is global and survives scene loads, so a scene left while paused would otherwise
  // stay frozen.
  Time.timeScale = 1;
  StartCoroutine("AtStart");
  
  // Read after the coroutine starts, which works because AtStart checks it only after its first
  // one-second wait.
  skilllevel = PlayerPrefs.GetInt("SkillLevel", 1);
  
  
}


  
  /// <summary>
  /// The fade in Update uses time since load, so at 1 s volume starts near 0.33, not 0.
  /// </summary>
  IEnumerator AtStart () {
  AudioListener.volume = 0; 
    
        yield return new WaitForSeconds(1);
		volumeup = true;
        if (skilllevel < 3 && sent == false && policechase == false) {
        showmessage.SetActive(true);
        sent = true;
        MainMenu.SetActive(false);
  restart.SetActive(false);
        yield return new WaitForSeconds(2);
        showmessage.SetActive(false);
		}
}



	// Update is called once per frame
	void Update () {
	// Re-reads Money so the reward adds to the saved total, then clears the flag so it is paid
	// once.
	if (doublemoney == true) {
	money = PlayerPrefs.GetInt("Money", 0);
	PlayerPrefs.SetInt("Money",  money + reward);
	doublemoney = false;
		}
    if (showadvert == true) {
	if (adverts == 0) {
	if (Advertisement.IsReady()) {
    Advertisement.Show();
    }
    // Cleared even when no advert is ready or adverts is not 0, so it is not retried every frame.
    showadvert = false;
}
    }
    
    if (volumeup == true) {
		// Lerp clamps its factor, so volume reaches 1 3 s after the scene loaded and stays there.
		// For example, at 1.5 s it is 0.5.
		AudioListener.volume = Mathf.Lerp(0f, 1f, Time.timeSinceLevelLoad / 3);
		// Exact comparison works because Lerp returns exactly 1 once its factor reaches 1.
		if (AudioListener.volume == 1f) {
			volumeup = false;
		}
	}
    // Reloading resets the fields, which is what clears restartbool.
    if (restartbool==true) {
             menunumber = 0;
	    Paused = false;
						Time.timeScale = 1;
		AudioListener.volume = 1;
		  Application.LoadLevel(Application.loadedLevel);
      
    }
    


  }  



   


	public void Pause ()  
	{
		
		// Counts presses: 1 pauses, 2 resumes and resets to 0, so calls alternate.
		menunumber = menunumber + 1;

      if(menunumber == 1)
      {
      Paused = true;
	  MainMenu.SetActive(true);
  restart.SetActive(true);
  Time.timeScale = 0;
		AudioListener.volume = 0;
      }


      if(menunumber == 2)
      {
	  showmessage.SetActive(false);
	  	  	    Paused = false;
						Time.timeScale = 1;
		AudioListener.volume = 1;
      MainMenu.SetActive(false);
  restart.SetActive(false);
      
      menunumber = 0;
}

}


     public void Restart ()  
	{
			// An empty response flashes the notice; only a response containing the marker queues
			// an advert and a reload, and other values of adverts do nothing.
			if (adverts == 0) {
string html = GetHtmlFromUri("http://google.com");
if (html == string.Empty)
{
          StartCoroutine("FlashNoInternet");
}
if (html.Contains("schema.org/WebPage"))
{
		
       showadvert = true;
	   restartbool=true;
}

			}
			if (adverts == 1) {
			restartbool=true;
			}


}
    public void RestartAndPay () {
		// Strictly greater, so money 100 with fee 100 is refused; money 150 stores 50.
		if (money > entryfee) {
		menunumber = 0;
	    Paused = false;
						Time.timeScale = 1;
		AudioListener.volume = 1;
		PlayerPrefs.SetInt("Money", money - entryfee);
		  Application.LoadLevel(Application.loadedLevel);
	    }
		else {
		nocowdollars.SetActive(true);
		}
        }
    public void RestartAndSkip () {
		// Spends one stored skip, e.g. 3 becomes 2; at 0 the message shows instead.
		if (advertskip > 0) {
		menunumber = 0;
	    Paused = false;
						Time.timeScale = 1;
		AudioListener.volume = 1;
		PlayerPrefs.SetInt("advertskip", advertskip - 1);
		  Application.LoadLevel(Application.loadedLevel);
	    }
		else {
		noskipmessage.SetActive(true);
		}
        }
    public void MainMenubt () {
		Paused = false;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		if (dukes==false) {
		Application.LoadLevel("MainMenu");
		}
		if (dukes==true) {
		Application.LoadLevel("MainMenuDukes");
		}
        }
	
    /// <summary>
    /// Like RestartAndSkip, but marks the reward for Update and loads the menu scene instead of
    /// reloading.
    /// </summary>
    public void SkipAndReward () {
		if (advertskip > 0) {
		menunumber = 0;
	    Paused = false;
						Time.timeScale = 1;
		AudioListener.volume = 1;
		PlayerPrefs.SetInt("advertskip", advertskip - 1);
		doublemoney = true;
		  Application.LoadLevel("MainMenu");
	    }
		else {
		noskipmessage.SetActive(true);
		}
        }
        
	public void WatchAndReward () {
	doublemoney = true;
		showadvert = true;
		  Application.LoadLevel("MainMenu");
        }
        
        
/// <summary>
/// Only resets the counter and flag; time scale, volume and panels are left as they are.
/// </summary>
public void Continue ()  
	{
		menunumber = 0;
	    Paused = false;
}
}

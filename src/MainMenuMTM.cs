/*
 * Drives a menu scene: Awake loads saved settings, records and unlocks from PlayerPrefs into
 * public fields and shows only the main panel, and Update redraws labels and toggle icons from
 * those fields every frame. Button handlers change the fields, write them back to PlayerPrefs and
 * swap which panel GameObjects are active. A race starts in two steps: a selection button stores a
 * numeric "stage" key and opens the truck menu, then starting() sets startprocedure so Update
 * reads "stage" and loads the matching scene. Some changes are deferred to Update: a pending
 * advert, a progress wipe, and wrapping of the on/off toggles.
 */
using System.IO;
using System.Net;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// MonoBehaviour whose public methods are button handlers; it shares a PickTruck component on
/// carselect and flips its looking1, looking2 and picking flags as panels change.
/// </summary>
public class MainMenuMTM : MonoBehaviour
{
    public GameObject mainmenu;
    public GameObject store;
    public GameObject options;
    public GameObject instructions;
    public GameObject campaign;
    public GameObject rewards;
    public GameObject shop;
    public GameObject back1;
    public int track;
    public int championshipnumber;
    public int champ1;
    public GameObject singleraceopt;
    public int racenumber;
    public bool deletestats;
    public bool startchampionshipbool;
    /// <summary>
    /// stop has no use in this class.
    /// </summary>
    public bool stop;
    public int goldp;
    public bool gamecomplete;
    public bool test;
    public float level;
    /// <summary>
    /// Guards the racenumber reset in Update so the scene is reloaded once per instance; the
    /// reloaded scene gets a fresh instance with done false.
    /// </summary>
    public bool done;
    public int newchamp;
    public int smoke;
    public GameObject musicon;
    public GameObject musicoff;
    public GameObject crashcamon;
    public GameObject crashcamoff;
    public float difficulty;
    public Text black;
    public Text orange;
    public float stage1;
    public float stage2;
    public float stage3;
    public float stage4;
    public float stage5;
    public float stage6;
    public float total;
    public Text totaltxt;
    public GameObject helpmessage;
    public int customize;
    public int liveries;
    public int noads;
    public int boosts;
    public GameObject customizebuttons;
    public GameObject liverybuttons;
    public GameObject boostbuttons;
    /// <summary>
    /// Toggle value: 0 shows musicon, 1 shows musicoff, and Update wraps anything above 1 back to
    /// 0.
    /// </summary>
    public int music;
    public int crashcam;
    public GameObject carselect;
    public GameObject carmenu;
    public int stage;
    /// <summary>
    /// While true, Update calls Application.LoadLevel on every frame until the scene changes.
    /// </summary>
    public bool startprocedure;
    public int weight;
    public int secs;
    public Text secstext;
    public Text weighttext;
    public Text smoketxt;
    public float fov;
    public Text fovtxt;
    public int skilllevel;
    public Text skillleveltxt;
    public Text skillinstructiontxt;
    public Text longweight;
    public Text shortweight;
    public Text northsec;
    public Text southsec;
    public Text arreststxt;
    public Text arreststxtsp;
    public Text arreststxtr;
    public int arrests;
    public int arrestssemipro;
    public int arrestsrookie;
    public bool showadvert;
    /// <summary>
    /// Adverts play only when this is 0; PoliceDukesChase also treats 1 as a separate case, and any
    /// other value makes it do nothing.
    /// </summary>
    public int adverts;
    public int advertskip;
    public Text advertskiptxt;
    public bool testshit;
    /// <summary>
    /// Selects the shorter branch of mainmenubt, which keeps money and several panels as they are.
    /// </summary>
    public bool duke;
    public GameObject nointernet;
    public int controls;
    public int fps;
    public Text fpstxt;
    public int money;
    public Text moneytxt;
	/// <summary>
	/// Makes Update read "advertskip" from PlayerPrefs once only; later changes to that key are not
	/// picked up until a new instance.
	/// </summary>
	public bool lookforinapps = true;

    /// <summary>
    /// Coroutine that flashes the no-internet notice: visible 3 s, hidden 1 s, visible 3 s, then
    /// hidden, about 7 s in all.
    /// </summary>
    private IEnumerator FlashNoInternet()
    {
        nointernet.SetActive(true);
        yield return new WaitForSeconds(3f);
        nointernet.SetActive(false);
        yield return new WaitForSeconds(1f);
        nointernet.SetActive(true);
        yield return new WaitForSeconds(3f);
        nointernet.SetActive(false);
    }

    void Awake()
    {
        // Defaults apply only when a key has never been saved, e.g. a first run starts with 500
        // money, 30 fps and control type 0.
        money = PlayerPrefs.GetInt("Money", 500);
        fps = PlayerPrefs.GetInt("fps", 30);
        controls = PlayerPrefs.GetInt("ControlType", 0);
        // GetInt without a default returns 0 for a missing key; a negative stored value matches
        // neither branch and leaves the label's text as it is. The same pattern repeats for the
        // other three record labels.
        if (PlayerPrefs.GetInt("weightfunlong") > 0)
        {
            longweight.text = "You won with " + PlayerPrefs.GetInt("weightfunlong", 0) + " kg Penalty";
        }
        if (PlayerPrefs.GetInt("weightfunlong") == 0)
        {
            longweight.text = "You haven't won yet on Pro";
        }
        if (PlayerPrefs.GetInt("weightfunshort") > 0)
        {
            shortweight.text = "You won with " + PlayerPrefs.GetInt("weightfunshort", 0) + " kg Penalty";
        }
        if (PlayerPrefs.GetInt("weightfunshort") == 0)
        {
            shortweight.text = "You haven't won yet on Pro";
        }
        if (PlayerPrefs.GetInt("secnorthpenalty") > 0)
        {
            northsec.text = "You won with " + PlayerPrefs.GetInt("secnorthpenalty", 0) + " Seconds handicap";
        }
        if (PlayerPrefs.GetInt("secnorthpenalty") == 0)
        {
            northsec.text = "You haven't won yet on Pro";
        }
        if (PlayerPrefs.GetInt("secsouthpenalty") > 0)
        {
            southsec.text = "You won with " + PlayerPrefs.GetInt("secsouthpenalty", 0) + " Seconds handicap";
        }
        if (PlayerPrefs.GetInt("secsouthpenalty") == 0)
        {
            southsec.text = "You haven't won yet on Pro";
        }
        skilllevel = PlayerPrefs.GetInt("SkillLevel", 1);
        fov = PlayerPrefs.GetFloat("fov", 60.0f);
        weight = PlayerPrefs.GetInt("weight", 1400);
        secs = PlayerPrefs.GetInt("secs", 4);
        customize = PlayerPrefs.GetInt("customizeon0252", 0);
        liveries = PlayerPrefs.GetInt("liveries0253", 0);
        noads = PlayerPrefs.GetInt("noads0254", 0);
        boosts = PlayerPrefs.GetInt("boosts", 0);
        // Each missing lap time defaults to 99, so with no records total is 6 × 99 = 594.
        stage1 = PlayerPrefs.GetFloat("FastestLap", 99.0f);
        stage2 = PlayerPrefs.GetFloat("FastestLap2", 99.0f);
        stage3 = PlayerPrefs.GetFloat("FastestLap3", 99.0f);
        stage4 = PlayerPrefs.GetFloat("FastestLap4", 99.0f);
        stage5 = PlayerPrefs.GetFloat("FastestLap5", 99.0f);
        stage6 = PlayerPrefs.GetFloat("FastestLap6", 99.0f);
        total = stage1+stage2+stage3+stage4+stage5+stage6;
        PlayerPrefs.GetFloat("Overall", total);
        smoke = PlayerPrefs.GetInt("smokedetail", 25);
        music = PlayerPrefs.GetInt("music", 0);
        crashcam = PlayerPrefs.GetInt("crashcam", 0);
        difficulty = PlayerPrefs.GetFloat("difficulty", 0.5f);
        racenumber = PlayerPrefs.GetInt("racenumber1", 0);
        // Restores normal time and volume, which a previous scene may have left paused or muted.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        level = PlayerPrefs.GetFloat("level", 0.3f);
        // The frame-rate cap is applied only here, so changes made by upfps and downfps take
        // effect the next time this object wakes.
        Application.targetFrameRate = fps;
        mainmenu.SetActive(true);
        options.SetActive(false);
        singleraceopt.SetActive(false);
        campaign.SetActive(false);
        rewards.SetActive(false);
        shop.SetActive(false);
    }

    /// <summary>
    /// Performs a blocking GET on the calling thread and returns at most the first 80 characters of
    /// the body. It returns an empty string for any exception, including no connection or a 4xx/5xx
    /// status that GetResponse throws on.
    /// </summary>
    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                // Accepts statuses 200 to 298 inclusive; any other status leaves html empty.
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        char[] buffer = new char[80];
                        // A single Read may fill fewer than 80 slots; the unfilled slots stay '\0'
                        // and are still appended, so a short body yields a string padded with NUL
                        // characters.
                        reader.Read(buffer, 0, buffer.Length);
                        foreach (char ch in buffer)
                        {
                            html += ch;
                        }
                    }
                }
            }
        }
        catch
        {
            return string.Empty;
        }
        return html;
    }

    void Update()
    {
		// Money is shown from the field, which is refreshed from PlayerPrefs only in Awake and
		// mainmenubt.
		moneytxt.text = "Cow Dollars $ "+money;
		if (lookforinapps) {
			advertskip = PlayerPrefs.GetInt("advertskip",0);
			lookforinapps = false;
		}
		advertskiptxt.text = "Advert Skips "+advertskip;
        // The request flag is cleared whether or not an advert was ready, so a request that finds
        // nothing ready is dropped rather than retried.
        if (showadvert && adverts == 0)
        {
			if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
				UnityEngine.Advertisements.Advertisement.Show ();
			}
            showadvert = false;
        }
        // The "F0" format shows whole numbers, e.g. fov 72.0 shows as "FOV 72".
        fovtxt.text = "FOV " + fov.ToString("F0");
        fpstxt.text = "FPS " + fps.ToString("F0");
        smoketxt.text = "Dust " + smoke.ToString("F0");
        weighttext.text = weight.ToString("F0")+"kg";
        secstext.text = secs.ToString("F0")+" secs";
        if (startprocedure == true)
        {
            // The stage code decides the scene: 13 loads SouthRace, 14 NorthRace, 11 or 12
            // RaceFullClimb, and anything below 11, including 0, CheckPointMaster. A code above 14
            // loads nothing while startprocedure stays true.
            stage = PlayerPrefs.GetInt("stage", 0);
            if (stage == 13)
            {
                Application.LoadLevel("SouthRace");
            }
            if (stage == 14)
            {
                Application.LoadLevel("NorthRace");
            }
            if (stage == 11 || stage == 12)
            {
                Application.LoadLevel("RaceFullClimb");
            }
            if (stage < 11)
            {
                Application.LoadLevel("CheckPointMaster");
            }
        }
        if (skilllevel == 1)
        {
            skillleveltxt.text = "Rookie";
            skillinstructiontxt.text = "Rookie - Lets face it Monster Trucks are not stable in real life but with this setting your truck will be 3 times more stable. When you get use to it come back and up the skill level for more enjoyment and alot more Crash Cam scenes!";
        }
        if (skilllevel == 2)
        {
            skillleveltxt.text = "Semi - Pro";
            skillinstructiontxt.text = "Semi - Pro - Now your starting to get somewhere! With this level your truck will be twice as stable compared to Pro. But for the ultimate enjoyment from this game you need to become a Pro!";
        }
        if (skilllevel == 3)
        {
            skillleveltxt.text = "Pro";
            skillinstructiontxt.text = "Pro - This is where its at! But beware! You cant drive everywhere flat out! Monster Trucks in real life are far from stable and neither is this one! But you have my word its possible! Get ready for lots of Crash Cam scenes and cartwheeling!";
        }
        if (music == 0)
        {
            musicon.SetActive(true);
            musicoff.SetActive(false);
        }
        if (music == 1)
        {
            musicon.SetActive(false);
            musicoff.SetActive(true);
        }
        // Wrap for musiconoff's increment: pressing from 1 stores 2 in PlayerPrefs, and this sets
        // the field back to 0 on the next frame, so the icons show on again.
        if (music > 1)
        {
            music = 0;
        }
        if (crashcam == 0)
        {
            crashcamon.SetActive(true);
            crashcamoff.SetActive(false);
        }
        if (crashcam == 1)
        {
            crashcamon.SetActive(false);
            crashcamoff.SetActive(true);
        }
        if (crashcam > 1)
        {
            crashcam = 0;
        }

        if (controls == 0)
        {
            crashcamon.SetActive(true);
            crashcamoff.SetActive(false);
        }
        if (controls == 1)
        {
            crashcamon.SetActive(false);
            crashcamoff.SetActive(true);
        }
        if (controls > 1)
        {
            controls = 0;
        }

        // Once racenumber reaches 9, the saved counter is zeroed and the scene reloaded; the new
        // instance reads 0 in Awake, so the reset does not repeat.
        if (racenumber >= 9 && done == false)
        {
            PlayerPrefs.SetInt("racenumber1", 0);
            done = true;
            Application.LoadLevel(Application.loadedLevel);
        }

        // The wipe runs on the frame after deleteprogress is pressed; the fields already loaded
        // keep their old values until a new Awake reads the now-empty prefs.
        if (deletestats == true)
        {
            PlayerPrefs.DeleteAll();
            deletestats = false;
        }
        championshipnumber = PlayerPrefs.GetInt("championshipnumber", 0);
    }

    /// <summary>
    /// Cycles 1 → 2 → 3 → 1 and saves straight away; Update maps the value to the Rookie, Semi -
    /// Pro and Pro texts.
    /// </summary>
    public void skilllevelchange()
    {
        skilllevel = skilllevel + 1;
        if (skilllevel > 3)
        {
            skilllevel = 1;
        }
        PlayerPrefs.SetInt("SkillLevel", skilllevel);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Steps by 1 and stops at 80; from the 60 default it takes 20 presses to reach the top.
    /// </summary>
    public void upfov()
    {
        if (fov < 80)
        {
            fov = fov + 1.0f;
            PlayerPrefs.SetFloat("fov", fov);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Stops at 10, the lowest value a press can reach from a whole-number start.
    /// </summary>
    public void downfov()
    {
        if (fov > 10.0f)
        {
            fov = fov - 1.0f;
            PlayerPrefs.SetFloat("fov", fov);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The saved frame-rate cap stays within 30 to 60 in steps of 1.
    /// </summary>
    public void upfps()
    {
        if (fps < 60)
        {
            fps = fps + 1;
            PlayerPrefs.SetInt("fps", fps);
            PlayerPrefs.Save();
        }
    }
    public void downfps()
    {
        if (fps > 30)
        {
            fps = fps -1;
            PlayerPrefs.SetInt("fps", fps);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Both branches clear the PickTruck flags and return to the main panel. Only the non-duke
    /// branch reloads money from PlayerPrefs, closes campaign, rewards, single-race and shop, and
    /// clears startchampionshipbool.
    /// </summary>
    public void mainmenubt()
    {
        if (duke == false)
        {
            money = PlayerPrefs.GetInt("Money", 500);
            campaign.SetActive(false);
            rewards.SetActive(false);
            carselect.GetComponent<PickTruck>().looking1 = false;
            carselect.GetComponent<PickTruck>().looking2 = false;
            carselect.GetComponent<PickTruck>().picking = false;
            carmenu.SetActive(false);
            store.SetActive(false);
            mainmenu.SetActive(true);
            options.SetActive(false);
            singleraceopt.SetActive(false);
            startchampionshipbool = false;
            instructions.SetActive(false);
            shop.SetActive(false);
        }
        if (duke == true)
        {
            carselect.GetComponent<PickTruck>().looking1 = false;
            carselect.GetComponent<PickTruck>().looking2 = false;
            carselect.GetComponent<PickTruck>().picking = false;
            carmenu.SetActive(false);
            store.SetActive(false);
            mainmenu.SetActive(true);
            options.SetActive(false);
            instructions.SetActive(false);
        }
    }
    public void storebt()
    {
        mainmenu.SetActive(false);
        store.SetActive(true);
    }
    public void shopbt()
    {
        mainmenu.SetActive(false);
        shop.SetActive(true);
    }
    /// <summary>
    /// Sets looking2 on PickTruck while options is shown; mainmenubt clears it again.
    /// </summary>
    public void optionsbt()
    {
        carselect.GetComponent<PickTruck>().looking2 = true;
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(true);
    }
    public void instructionsbt()
    {
        carselect.GetComponent<PickTruck>().looking2 = true;
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        instructions.SetActive(true);
        options.SetActive(false);
    }

    public void campaignbt()
    {
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        campaign.SetActive(true);
        options.SetActive(false);
    }

    public void rewardbt()
    {
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        campaign.SetActive(false);
        rewards.SetActive(true);
        options.SetActive(false);
    }

     /// <summary>
     /// Queues an advert for Update, sets looking1 on PickTruck and hides the menu panels;
     /// circuitmtm does the same steps.
     /// </summary>
     public void stagesmtm()
    {
        showadvert = true;
        carselect.GetComponent<PickTruck>().looking1 = true;
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        startchampionshipbool = false;
    }

    public void circuitmtm()
    {
        showadvert = true;
        carselect.GetComponent<PickTruck>().looking1 = true;
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        startchampionshipbool = false;
    }
    /// <summary>
    /// Queues an advert and opens the single-race panel.
    /// </summary>
    public void singleracesmenu()
    {
        showadvert = true;
        mainmenu.SetActive(false);
        singleraceopt.SetActive(true);
        options.SetActive(false);
    }
    public void startchampionships()
    {
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
    }

    /// <summary>
    /// Stage 0 is saved before the load; the scene loads only if no advert is playing at that
    /// moment, otherwise this press does nothing further.
    /// </summary>
    public void PoliceChase()
    {
        showadvert = true;
        PlayerPrefs.SetInt("stage", 0);
        if (UnityEngine.Advertisements.Advertisement.isShowing == false)
        {
            Application.LoadLevel("PoliceChase");
        }
    }
    /// <summary>
    /// With adverts 0, the scene loads only after a connectivity probe. An empty reply flashes the
    /// no-internet notice, and a reply whose first 80 characters lack the expected marker does
    /// nothing. With adverts 1, the scene loads at once without the probe.
    /// </summary>
    public void PoliceDukesChase()
    {
        if (adverts == 0)
        {
            string html = GetHtmlFromUri("http://google.com");
            if (html == string.Empty)
            {
                StartCoroutine("FlashNoInternet", 0);
            }
            else
            {
                if (html.Contains("schema.org/WebPage"))
                {
                    showadvert = true;
                    PlayerPrefs.SetInt("stage", 0);
                    if (UnityEngine.Advertisements.Advertisement.isShowing == false)
                    {
                        Application.LoadLevel("PoliceDukesChase");
                    }
                }
            }
        }
        if (adverts == 1)
        {
            PlayerPrefs.SetInt("stage", 0);
            Application.LoadLevel("PoliceDukesChase");
        }
    }
    /// <summary>
    /// Stores code 13 and opens the truck picker; Update loads SouthRace only after starting() is
    /// called. The following race and stage handlers differ only in the code stored: 14 north, 11
    /// short, 12 long, and 1 to 10 for the stages.
    /// </summary>
    public void RaceSouth()
    {
        PlayerPrefs.SetInt("stage", 13);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    public void NorthRace()
    {
        PlayerPrefs.SetInt("stage", 14);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    public void RaceTrucksShort()
    {
        PlayerPrefs.SetInt("stage", 11);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    public void RaceTrucksLong()
    {
        PlayerPrefs.SetInt("stage", 12);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    public void stage1load()
    {
        PlayerPrefs.SetInt("stage", 1);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    public void stage2load()
    {
        PlayerPrefs.SetInt("stage", 2);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    public void stage3load()
    {
        PlayerPrefs.SetInt("stage", 3);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    public void stage4load()
    {
        PlayerPrefs.SetInt("stage", 4);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    public void stage5load()
    {
        PlayerPrefs.SetInt("stage", 5);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    public void stage6load()
    {
        PlayerPrefs.SetInt("stage", 6);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    public void stage7load()
    {
        PlayerPrefs.SetInt("stage", 7);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    public void stage8load()
    {
        PlayerPrefs.SetInt("stage", 8);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    public void stage9load()
    {
        PlayerPrefs.SetInt("stage", 9);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    public void stage10load()
    {
        PlayerPrefs.SetInt("stage", 10);
        mainmenu.SetActive(false);
        singleraceopt.SetActive(false);
        options.SetActive(false);
        carmenu.SetActive(true);
        carselect.GetComponent<PickTruck>().picking = true;
    }
    /// <summary>
    /// Second step of a race start; it needs a "stage" code already saved, or it uses whatever code
    /// was stored last.
    /// </summary>
    public void starting()
    {
        startprocedure = true;
    }
    /// <summary>
    /// Opens an external web page in the system browser; the three handlers after this one do the
    /// same for other pages.
    /// </summary>
    public void loadfacebook()
    {
        Application.OpenURL("https://www.facebook.com/groups/example-group/");
    }
    public void loadtwitter()
    {
        Application.OpenURL("https://twitter.com/examplestudio/");
    }
    public void loadstore()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.arenaworldtour");
    }
    public void loadfennetec()
    {
        Application.OpenURL("http://www.studio.example/");
    }
    /// <summary>
    /// Only sets a flag; Update performs PlayerPrefs.DeleteAll on its next frame.
    /// </summary>
    public void deleteprogress()
    {
        deletestats = true;
    }
    public void exit()
    {
        Application.Quit();
    }
    /// <summary>
    /// Raises dust detail by 5 with no upper limit.
    /// </summary>
    public void smokechangeplus()
    {
        smoke = smoke + 5;
        PlayerPrefs.SetInt("smokedetail", smoke);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Steps down by 5 while above 0, e.g. from the default 25 it reaches 0 after five presses. A
    /// value that is not a multiple of 5, such as 3, ends at -2.
    /// </summary>
    public void smokechangeminus()
    {
        if (smoke > 0)
        {
            smoke = smoke - 5;
            PlayerPrefs.SetInt("smokedetail", smoke);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Only increments and saves; the wrap back to 0 happens in Update, so the stored value can be
    /// 2 until the next press.
    /// </summary>
    public void musiconoff()
    {
        music = music +1;
        PlayerPrefs.SetInt("music", music);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Same increment-then-wrap scheme as musiconoff, for the crash camera toggle.
    /// </summary>
    public void crashcamonoff()
    {
        crashcam = crashcam + 1;
        PlayerPrefs.SetInt("crashcam", crashcam);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Same increment-then-wrap scheme for the control type; the saved value can be 2 until the
    /// next press.
    /// </summary>
    public void controlschange()
    {
        controls = controls + 1;
        PlayerPrefs.SetInt("ControlType", controls);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Moves in 50 kg steps within 650 to 4000; from the 1400 default both ends are reached
    /// exactly. Unlike the fov and fps handlers, it writes to PlayerPrefs without calling Save.
    /// </summary>
    public void upweight()
    {
        if (weight < 4000)
        {
            weight = weight + 50;
            PlayerPrefs.SetInt("weight", weight);
        }
    }
    public void downweight()
    {
        if (weight > 650)
        {
            weight = weight - 50;
            PlayerPrefs.SetInt("weight", weight);
        }
    }
    /// <summary>
    /// Seconds move by 1 within 0 to 180 and, like weight, are written without calling Save.
    /// </summary>
    public void upsecs()
    {
        if (secs < 180)
        {
            secs = secs + 1;
            PlayerPrefs.SetInt("secs", secs);
        }
    }
    public void downsecs()
    {
        if (secs > 0)
        {
            secs = secs - 1;
            PlayerPrefs.SetInt("secs", secs);
        }
    }
    /// <summary>
    /// Loads the FoneDemo scene directly, without setting a stage code or queuing an advert.
    /// </summary>
    public void fonedemoload()
    {
        Application.LoadLevel("FoneDemo");
    }
}

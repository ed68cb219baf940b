/*
 * Starts a championship run: loadBritish saves championship settings in PlayerPrefs, sets track to
 * 1 and hands off to loadChampionshipTrack, which maps the track number to a scene name and loads
 * it. DeleteAll erases every saved preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuSU2 : MonoBehaviour
{
	public int track;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	public void DeleteAll(){
		PlayerPrefs.DeleteAll();
	}
	
	public void loadBritish(){
		PlayerPrefs.SetInt("championshipnumber", 10);
		PlayerPrefs.SetInt("mode", 1);
		PlayerPrefs.SetInt("wf", 0);
		PlayerPrefs.SetInt("raceclass", 0);
		// track must be set before the call below, which reads it to pick the scene.
		track = 1;
		PlayerPrefs.SetInt("britishtrack", 1);
		
		loadChampionshipTrack();
	}
	
	/// <summary>
	/// Each recognised track value loads one scene; any other value, such as 4 or 0, loads nothing
	/// and only logs an error.
	/// </summary>
	void loadChampionshipTrack(){
		if(track == 1){
			Application.LoadLevel ("BirminghamMaster");
		}
		else if(track == 2){
			Application.LoadLevel ("LoonMildenhall");
		}
		else if(track == 3){
			Application.LoadLevel ("LoonTaunton");
		}
		//NZ
		else if(track == 13){
			Application.LoadLevel ("NZrotura");
		}
		else if(track == 14){
			Application.LoadLevel ("NZpalmerston");
		}
		else if(track == 15){
			Application.LoadLevel ("NZpalmerston");
		}
		else if(track == 6){
			Application.LoadLevel ("LoonMildenhall");
		}
		else if(track == 7){
			Application.LoadLevel ("LoonLynn");
		}
		else {
			Debug.LogError("Trying to load a Championship Track but no valid 'track' set currently");
		}
	}
}

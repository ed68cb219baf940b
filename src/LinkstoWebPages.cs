/*
 * Opens one of five fixed web addresses in the browser when this object's collider is clicked,
 * chosen by the inspector-set selected value from 1 to 5. Any other value, including the default
 * 0, opens nothing.
 */
using UnityEngine;

public class LinkstoWebPages : MonoBehaviour {
	public int selected = 0;

	void OnMouseDown(){
		if (selected == 1){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.FennetecProductions.SpaceParty&hl=en_GB");
		}
		if (selected == 2){
			Application.OpenURL("https://www.facebook.com/groups/example-league-group/");
		}
		if (selected == 3){
			Application.OpenURL("http://www.dirt-racing.example/");
		}
		if (selected == 4){
			Application.OpenURL("http://www.sim-racing.example/Portal/news.php");
		}
		if (selected == 5){
			Application.OpenURL("https://www.facebook.com/groups/example-racing-group/");
		}


	}
}

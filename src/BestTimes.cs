/*
 * On start, reads ten per-stage best times stored in PlayerPrefs as milliseconds and shows each
 * one as m:ss.t. It then shows sums for stages 1–5, stages 6–10 and all ten. The bool flags chain
 * the blocks inside Start: each block sets the next flag and clears the previous one, so every
 * block runs once, in order. Each half-sum is recomputed and written back only when the last stage
 * of that half has a time, and the grand total adds the stored half-sums.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BestTimes : MonoBehaviour {
	public Text totaltimestage1, totaltimestage2, totaltimestage3, totaltimestage4, totaltimestage5, totaltimestage6, totaltimestage7, totaltimestage8, totaltimestage9, totaltimestage10, times1to5, times6to10, times1to10;
	public int totalTimett, minutes, secconds, hSecconds;
	public bool one,two,three,four,five,six,seven,eight,nine,ten,half,otherhalf, total10,check5,check10;
	public int test;

	void Start () {
		test = PlayerPrefs.GetInt ("total26to30");
		// Setting one first makes the whole chain run unconditionally.
		one = true;
		if (one) {
						totalTimett = PlayerPrefs.GetInt ("stage1time");				
						// Example: 83450 ms gives 83450/60000 % 60 = 1 minute and 83450/1000 % 60
						// = 23 seconds. Because of % 60, minutes wrap, so 3600000 ms shows 0
						// minutes.
						minutes = totalTimett / 60000 % 60;
						secconds = totalTimett / 1000 % 60;
						// Dividing by 100 then taking % 10 keeps the tenths digit, shown after
						// the point.
						hSecconds = totalTimett / 100 % 10;
						// With the values above, this gives "1:23.4", since 83450/100 % 10 = 4.
						totaltimestage1.text = string.Format ("{0:0}:{1:00}.{2:0}", minutes, secconds, hSecconds);
						two = true;
				}
		if (two) {
			one=false;
						totalTimett = PlayerPrefs.GetInt ("stage2time");				
						minutes = totalTimett / 60000 % 60;
						secconds = totalTimett / 1000 % 60;
						hSecconds = totalTimett / 100 % 10;
						totaltimestage2.text = string.Format ("{0:0}:{1:00}.{2:0}", minutes, secconds, hSecconds);
						three = true;
				}
		if (three) {
			two=false;
						totalTimett = PlayerPrefs.GetInt ("stage3time");
						minutes = totalTimett / 60000 % 60;
						secconds = totalTimett / 1000 % 60;
						hSecconds = totalTimett / 100 % 10;
						totaltimestage3.text = string.Format ("{0:0}:{1:00}.{2:0}", minutes, secconds, hSecconds);
						four = true;
				}
		if (four) {
			three=false;
						totalTimett = PlayerPrefs.GetInt ("stage4time");				
						minutes = totalTimett / 60000 % 60;
						secconds = totalTimett / 1000 % 60;
						hSecconds = totalTimett / 100 % 10;
						totaltimestage4.text = string.Format ("{0:0}:{1:00}.{2:0}", minutes, secconds, hSecconds);
						five = true;
				}
		if (five) {
			four=false;
						totalTimett = PlayerPrefs.GetInt ("stage5time");				
						minutes = totalTimett / 60000 % 60;
						secconds = totalTimett / 1000 % 60;
						hSecconds = totalTimett / 100 % 10;
						totaltimestage5.text = string.Format ("{0:0}:{1:00}.{2:0}", minutes, secconds, hSecconds);
			// check5 is set only when stage 5 has a positive stored time.
			if (totalTimett > 0) {
				check5 = true;
			}
						six = true;

				}
		if (six) {
			five=false;
			totalTimett = PlayerPrefs.GetInt ("stage6time");				
						minutes = totalTimett / 60000 % 60;
						secconds = totalTimett / 1000 % 60;
						hSecconds = totalTimett / 100 % 10;
						totaltimestage6.text = string.Format ("{0:0}:{1:00}.{2:0}", minutes, secconds, hSecconds);
						seven = true;

				}
		if (seven) {
			six=false;
						totalTimett = PlayerPrefs.GetInt ("stage7time");				
						minutes = totalTimett / 60000 % 60;
						secconds = totalTimett / 1000 % 60;
						hSecconds = totalTimett / 100 % 10;
						totaltimestage7.text = string.Format ("{0:0}:{1:00}.{2:0}", minutes, secconds, hSecconds);
						eight = true;

				}
		if (eight) {
			seven=false;
						totalTimett = PlayerPrefs.GetInt ("stage8time");				
						minutes = totalTimett / 60000 % 60;
						secconds = totalTimett / 1000 % 60;
						hSecconds = totalTimett / 100 % 10;
						totaltimestage8.text = string.Format ("{0:0}:{1:00}.{2:0}", minutes, secconds, hSecconds);
						nine = true;

				}
		if (nine) {
			eight=false;
						totalTimett = PlayerPrefs.GetInt ("stage9time");				
						minutes = totalTimett / 60000 % 60;
						secconds = totalTimett / 1000 % 60;
						hSecconds = totalTimett / 100 % 10;
						totaltimestage9.text = string.Format ("{0:0}:{1:00}.{2:0}", minutes, secconds, hSecconds);
						ten = true;

				}
		if (ten) {
			nine=false;
						totalTimett = PlayerPrefs.GetInt ("stage10time");				
						minutes = totalTimett / 60000 % 60;
						secconds = totalTimett / 1000 % 60;
						hSecconds = totalTimett / 100 % 10;
						totaltimestage10.text = string.Format ("{0:0}:{1:00}.{2:0}", minutes, secconds, hSecconds);
			// total10 is set here too, but the block after the half-sums sets it again
			// unconditionally, so the grand total always runs.
			if (totalTimett > 0) {
				check10= true;
				total10 = true;
			}
						half = true;

				}
		if (half) {
			ten=false;
			// Only when stage 5 has a time is the half-sum shown and stored; otherwise the label
			// keeps its text and the stored "total21to25" stays as it was.
			if (PlayerPrefs.GetInt ("stage5time") > 0) {
				// The sum is of stored ints; an absent key reads as 0.
				totalTimett = PlayerPrefs.GetInt ("stage1time") + PlayerPrefs.GetInt ("stage2time") + PlayerPrefs.GetInt ("stage3time") + PlayerPrefs.GetInt ("stage4time") + PlayerPrefs.GetInt ("stage5time");				
				minutes = totalTimett / 60000 % 60;
				secconds = totalTimett / 1000 % 60;
				hSecconds = totalTimett / 100 % 10;
				times1to5.text = string.Format ("{0:0}:{1:00}.{2:0}", minutes, secconds, hSecconds);
				PlayerPrefs.SetInt ("total21to25",totalTimett);
			}
						otherhalf = true;

				}
		if (otherhalf) {
			half=false;
			if (PlayerPrefs.GetInt ("stage10time") > 0) {
				totalTimett = PlayerPrefs.GetInt ("stage6time") + PlayerPrefs.GetInt ("stage7time") + PlayerPrefs.GetInt ("stage8time") + PlayerPrefs.GetInt ("stage9time") + PlayerPrefs.GetInt ("stage10time");				
				minutes = totalTimett / 60000 % 60;
				secconds = totalTimett / 1000 % 60;
				hSecconds = totalTimett / 100 % 10;
				times6to10.text = string.Format ("{0:0}:{1:00}.{2:0}", minutes, secconds, hSecconds);
				PlayerPrefs.SetInt ("total26to30",totalTimett);
				
			}
				total10 = true;
				}
		if (total10) {
			otherhalf=false;
			// Both halves come from storage, and an absent key reads as 0. For example, 300000 +
			// 310000 = 610000 shows as "10:10.0".
			totalTimett = PlayerPrefs.GetInt ("total21to25") + PlayerPrefs.GetInt ("total26to30");				
						minutes = totalTimett / 60000 % 60;
						secconds = totalTimett / 1000 % 60;
						hSecconds = totalTimett / 100 % 10;
						times1to10.text = string.Format ("{0:0}:{1:00}.{2:0}", minutes, secconds, hSecconds);
			// The grand total is stored only when stage 10 has a time.
			if (PlayerPrefs.GetInt ("stage10time") > 0) {
				PlayerPrefs.SetInt ("total21to30",totalTimett);
			}
			total10=false;
				}
	
	}

	void Update () {
		
	}
	IEnumerator startprocedure(){
		yield return new WaitForSeconds (0.1f);
		yield return new WaitForSeconds (0.1f);
		
	}
	/// <summary>
	/// Sets both stored half-sums to 10000 ms each. Unless a half is recomputed, the next Start
	/// shows the grand total as 20000 ms, or "0:20.0".
	/// </summary>
	public void deletetime(){
		PlayerPrefs.SetInt ("total21to25",10000);
		PlayerPrefs.SetInt ("total26to30",10000);
	}
}

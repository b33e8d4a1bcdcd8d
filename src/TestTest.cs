/*
 * On start, reads the clock as a two-digit year, month and day, logs them, then logs the day minus
 * one, which is 0 on the first of a month.
 */
using System;
using UnityEngine;

public class TestTest : MonoBehaviour {

	string YMD;
	string TimeFrame = "yyMMdd";

	// Use this for initialization
	void Start () {

		YMD = DateTime.Now.ToString ("yyMMdd");

		int year = int.Parse(DateTime.Now.ToString ("yy"));
		int month = int.Parse( DateTime.Now.ToString ("MM"));
		int day = int.Parse( DateTime.Now.ToString ("dd"));

		Debug.Log ("年" + year + "月" + month + "日" + day);

		int PrevDay = day - 1;

		Debug.Log (PrevDay);

	}
	
	// Update is called once per frame
	void Update () {
	
	}


}

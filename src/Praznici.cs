/*
 * Reads the local date at startup and tests it against two chained conditions, both with empty
 * bodies. The first is a list of November days, each tied to a year from 2014 to 2020. The second
 * covers recurring month-day windows and year-specific spring ranges.
 */
using UnityEngine;

public class Praznici : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int godina = System.DateTime.Now.Year;
		int mesec = System.DateTime.Now.Month;
		int dan = System.DateTime.Now.Day;
		
		
		// Because the branches are chained, a day in this list is never tested against the later
		// windows. Among those, mesec 10 with dan > 27 admits days 28 to 31, and the mesec 12 and
		// mesec 1 tests together span the turn of the year.
		if((godina==2020 && mesec==11 && dan==26)||(godina==2019 && mesec==11 && dan==28)||(godina==2018 && mesec==11 && dan==22)
		   ||(godina==2017 && mesec==11 && dan==23)||(godina==2016 && mesec==11 && dan==24)||(godina==2015 && mesec==11 && dan==26)||(godina==2014 && mesec==11 && dan==27)) 
		{
		}
		
		else if(
			(mesec==3 && dan == 15) || (mesec==3 && dan == 16) ||(mesec==3 && dan == 17) || (mesec==3 && dan == 18) || (mesec==3 && dan == 19)
			|| (mesec==2 && dan == 13) || (mesec==2 && dan == 14) ||(mesec==2 && dan == 15) 
			//Halloween
			|| (mesec==10 && dan > 27) || (mesec==11 && dan == 1) 
			|| (mesec==7 && dan == 4) 
			//Zimski Raspust
			|| (mesec==12 && dan > 23) || (mesec==1 && dan < 3)
			//Cvetni
			|| (godina==2020 && mesec==4 && (dan>8 && dan<15))   
			|| (godina==2019 && mesec==4 && (dan>17 && dan<24))   
			|| (godina==2018 && ((mesec==3 && dan > 28) || (mesec==4 && dan<4))) 
			|| (godina==2017 && mesec==4 && (dan>12 && dan<19)) 
			|| (godina==2016 && mesec==3 && (dan>23 && dan<30)) 
			|| (godina==2015 && mesec==4 && dan < 8) 
			|| (godina==2014 && mesec==4 && (dan>16 && dan<23))
			)
		{
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

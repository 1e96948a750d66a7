/*
 * Runs a shop menu with four tabs: themes, upgrades, poodles, and a bank of free bone offers.
 * Unlocks, levels and selections are kept in PlayerPrefs. Update turns touches into object names
 * with a raycast; a press records the name and time and may start dragging one of three scrolling
 * lists, and a release on the same object within 0.2 seconds runs that object's action. Paid items
 * go through PokreniKupovinu, which stores a price and a purchase code and opens a confirmation
 * dialog; the DugmeYes tap spends the bones and hands the code to KupioNesto. OnEnable and Start
 * reload all saved state, and PodesiFreeStuff lays out the free offers again on a timer, on resume
 * and after each reward.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ShopCeo : MonoBehaviour {
    public GameObject Rate1Ekran;

	public SpriteRenderer GornjiGradijent;
	public SpriteRenderer DonjiGradijent;
	public SpriteRenderer GornjiGradijentPudle;
	public SpriteRenderer DonjiGradijentPudle;
	public SpriteRenderer GornjiGradijentBank;
	public SpriteRenderer DonjiGradijentBank;


	
	/// <summary>
	/// IzaberiTemu loops over four entries of TemePoz and TemePozZZZ and activates only the one at
	/// the chosen theme index, so both arrays need at least four entries.
	/// </summary>
	public GameObject[] TemePoz;
	public GameObject[] TemePozZZZ;




	public GameObject ConfirmationDialog;
	public TextMesh TextCena;
	/// <summary>
	/// TrenutnaCena and TrenutnaKupovina hold what PokreniKupovinu set until a DugmeYes tap reads
	/// them; the codes 0 to 12 are decoded in KupioNesto.
	/// </summary>
	private int TrenutnaCena;
	private int TrenutnaKupovina;
	/// <summary>
	/// When true, OnEnable opens the bank tab and BackDugme tries a paid revival instead of
	/// returning to screen "0".
	/// </summary>
	public bool DrugaScena;
	public TextMesh CenaText;

	public GameObject KrajEkran;
	
	/// <summary>
	/// Count of free offers placed so far; PodesiFreeStuff resets it to 0 on every call, so the
	/// starting value of 1 is not used.
	/// </summary>
	private int polja=1;

	/// <summary>
	/// Bones granted per free offer, indexed like FreeOpcije and read by DodajKoskePosle: index 0
	/// gives 300 and indexes 1 to 6 give 100 each.
	/// </summary>
	private int[] freeStuffKoske=new int[]{300, 100,100,100,100,100,100};

	/// <summary>
	/// Local y positions of the free offer slots, filled from index 0 upward; with all seven offers
	/// shown, indexes 0 to 6 are read.
	/// </summary>
	public float[] VisineFree;
	

	
	/// <summary>
	/// Each flag mirrors whether its PlayerPrefs key exists; this class only checks for the key,
	/// never its stored value.
	/// </summary>
	private bool LajkovaoFBApp;
	private bool lajkovaoFBDev;
	private bool SherovaoFB;
	private bool Tvitovao;
	private bool FollowaoVK;
	private bool SherovaoVK;
	
	public GameObject[] FreeOpcije;
	
	public TextMesh[] CeneUpgradesText;
		
	
	public KontrolaKoski KoskeControll;
	
	
	public GameObject[] KupovinaTeme;
	
	/// <summary>
	/// Confirmation template; PokreniKupovinu swaps the "100" for the real price before showing it.
	/// </summary>
	public static string text2="Are you sure you want\nto spend 100 bones?";
	
	/// <summary>
	/// For each theme, either the highlighted frame or the plain frame is active, never both;
	/// IzaberiTemu keeps that pairing.
	/// </summary>
	public GameObject[] OkvirObeleziTemu;
	public GameObject[] OkvirObicanTema;
	private int OdabranaTema;
	
	/// <summary>
	/// Prices of themes 1, 2 and 3; theme 0 has no price and can always be selected.
	/// </summary>
	private int[] CeneTema=new int[]{600,1200,2000};

	private bool Tema2Otkljucana;
	private bool Tema3Otkljucana;
	private bool Tema4Otkljucana;
	
	
	
	
	public GameObject[] KupovinaUpgrades;
	
	/// <summary>
	/// Upgrade levels run from 0 to 3; at 3 the buy button is hidden and taps on that upgrade do
	/// nothing.
	/// </summary>
	private int NivoMagnet;
	public GameObject[] LeveliMagnet;
	private int NivoDoubleScore;
	public GameObject[] LeveliDoubleScore;
	private int NivoElisa;
	public GameObject[] LeveliElisa;
	private int NivoStit;
	public GameObject[] LeveliStit;
	private int NivoRaketa;
	public GameObject[] LeveliRaketa;
	private int NivoMega;
	public GameObject[] LeveliMega;
	


	
	/// <summary>
	/// Price of the next level, indexed by the current level: level 0 costs 200 and level 2 costs
	/// 600. Index 3 is only shown as text once an upgrade is maxed.
	/// </summary>
	private int[] CeneUpgrades=new int[]{200,400,600,800};
	
	
	

	
	


	
	public GameObject[] KupovinaPudla;
	
	public GameObject[] OkvirObeleziPudla;
	public GameObject[] OkvirObicanPudla;
	private int OdabranaPudla;
	
	/// <summary>
	/// Prices of poodles 1 to 4; poodle 0 has no price.
	/// </summary>
	private int[] CenePudle=new int[]{1200,2000,5000,8000};
	
	private bool Pudla2Otkljucana;
	private bool Pudla3Otkljucana;
	private bool Pudla4Otkljucana;
	private bool Pudla5Otkljucana;
	
	
	/// <summary>
	/// Name of the object hit on press, kept until release so the two can be compared.
	/// </summary>
	private string rez ;
	
	
	/// <summary>
	/// Tab index: 0 themes, 1 upgrades, 2 poodles, 3 bank. It is static, so a value set before this
	/// object is re-enabled (by PlusDugme or DugmeGet) decides which tab OnEnable shows.
	/// </summary>
	public static int KojiEkran;
	/// <summary>
	/// Deca and DugmiciEkrani run parallel per tab; the tab loops index DugmiciEkrani using Deca's
	/// length.
	/// </summary>
	public GameObject[] Deca;
	
	public GameObject[] DugmiciEkrani;

	
	

	public Camera HudCamera;
	
	
	/// <summary>
	/// realtimeSinceStartup at the last press, used for the 0.2 second tap window; it is not
	/// affected by Time.timeScale.
	/// </summary>
	private float Vreme;
	
	
    
	/// <summary>
	/// Drag state per list: the slider's and the pointer's starting y, the allowed y range, and
	/// whether a drag is active. The granicaDole fields are never assigned in this class and stay
	/// at 0.
	/// </summary>
	public Transform HolderSliderUpdates;
	private float PocetnaMisUpdates;
	private float PocetnaSliderUpdates;
	private float granicaDoleUpdates;
	private float GranicaGoreUpdates=3.3f;
	private bool PoceoScrollUpdates;
	
	
	public Transform HolderSliderPoodles;
	private float PocetnaMisPoodles;
	private float PocetnaSliderPoodles;
	private float granicaDolePoodles;
	private float GranicaGorePoodles=1.7f;
	private bool PoceoScrollPoodles;
    
	public Transform HolderSliderBank;
	private float PocetnaMisBank;
	private float PocetnaSliderBank;
	private float granicaDoleBank;
	/// <summary>
	/// PodesiFreeStuff recomputes this limit from the number of offers shown.
	/// </summary>
	private float GranicaGoreBank=5.1f;
	private bool PoceoScrollBank;

	/// <summary>
	/// On resume (pauseStatus false), the free offers are laid out again so any keys saved while
	/// away are taken into account.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
     if (!pauseStatus) {
			PodesiFreeStuff ();
		}
    }

    private VideoReklame VR;
	/// <summary>
	/// PodesiFreeStuff starts at once and repeats every 3 seconds, so ad availability and finished
	/// offers stay current while the shop is open.
	/// </summary>
	void Start () {

		VR = GameObject.Find ("VideoReklame").GetComponent<VideoReklame>();




		InvokeRepeating ("PodesiFreeStuff", 0f, 3f);
		ProveriTemePocetak ();
		ProveriUpdatesPocetak ();
		ProveriPudlePocetak ();

		Debug.Log (text2);
	}

    public GameObject DialogGet;
    
    public void PrikaziDialogGet() {
    	DialogGet.SetActive(true);
    }
	
	/// <summary>
	/// Reads six PlayerPrefs keys and places each unfinished offer at the next free slot, so shown
	/// offers stack with no gaps. Example: an ad is available, the app is liked, the rest are not
	/// done. Offer 0 goes to VisineFree[0], offer 1 is hidden, offers 2 to 6 fill VisineFree[1] to
	/// [5], and polja ends at 6.
	/// </summary>
	public void PodesiFreeStuff()
	{
        polja=0;

		//proveravaj da li si lajkovao
		if (PlayerPrefs.HasKey ("LajkovaoFBApp")) {
			LajkovaoFBApp=true;
		}
		else {
			LajkovaoFBApp=false;
		}
		
		if (PlayerPrefs.HasKey ("lajkovaoFBDev")) {
			lajkovaoFBDev=true;
		}
		else {
			lajkovaoFBDev=false;
		}
		
		if (PlayerPrefs.HasKey ("SherovaoFB")) {
			SherovaoFB=true;
		}
		else {
			SherovaoFB=false;
		}
		
		if (PlayerPrefs.HasKey ("Tvitovao")) {
			Tvitovao=true;
		}
		else {
			Tvitovao=false;
		}
		
		if (PlayerPrefs.HasKey ("FollowaoVK")) {
			FollowaoVK=true;
		}
		else {
			FollowaoVK=false;
		}
		
		if (PlayerPrefs.HasKey ("SherovaoVK")) {
			SherovaoVK=true;
		}
		else {
			SherovaoVK=false;
		}

		
		// The ad offer is shown only while VR reports an ad ready; it is the only offer this
		// method switches on rather than just moving.
		if(VR.ProveriReklame())
		{
			FreeOpcije[0].transform.localPosition=new Vector3(0,VisineFree[polja],0);
			FreeOpcije[0].SetActive(true);
            polja++;
		}
		else
		{
			FreeOpcije[0].SetActive(false);
		}

		
		if(!LajkovaoFBApp)
		{
			FreeOpcije[1].transform.localPosition=new Vector3(0,VisineFree[polja],0);
            polja++;
		}
		else{FreeOpcije[1].SetActive(false);}
		
		if(!lajkovaoFBDev)
		{
			FreeOpcije[2].transform.localPosition=new Vector3(0,VisineFree[polja],0);
            polja++;
		}
		else{FreeOpcije[2].SetActive(false);}
		
		if(!SherovaoFB)
		{
			FreeOpcije[3].transform.localPosition=new Vector3(0,VisineFree[polja],0);
            polja++;
		}
		else{FreeOpcije[3].SetActive(false);}
		
		if(!Tvitovao)
		{
			FreeOpcije[4].transform.localPosition=new Vector3(0,VisineFree[polja],0);
            polja++;
		}
		else{FreeOpcije[4].SetActive(false);}
		
		if(!FollowaoVK)
		{
			FreeOpcije[5].transform.localPosition=new Vector3(0,VisineFree[polja],0);
            polja++;
		}
		else{FreeOpcije[5].SetActive(false);}
		
		if(!SherovaoVK)
		{
			FreeOpcije[6].transform.localPosition=new Vector3(0,VisineFree[polja],0);
            polja++;
		}
		else{FreeOpcije[6].SetActive(false);}

        // The upper scroll limit drops by 1.6 for each hidden offer. Seven offers give 5.1 and
        // five give 1.9; three would give -1.3, which is clamped to 0 so the list cannot scroll.
        GranicaGoreBank = 5.1f - (7 - polja) * 1.6f;
        if (GranicaGoreBank < 0)
        {
            GranicaGoreBank = 0;
        }
	}
	
	/// <summary>
	/// Reloads the three sections from PlayerPrefs; none of the three calls depends on another.
	/// </summary>
	public void UcitajSvePonovo()
	{
		ProveriTemePocetak ();
		ProveriUpdatesPocetak ();
		ProveriPudlePocetak ();
	}
	
	
	
	
//	-----------------------------------------------------------------------------------
//----------------------------------TEME ----------------------------------
//-----------------------------------------------------------------------------------
	
	
	

	
	public void ProveriTemePocetak(){
		
		// A missing key gives 0, the free default theme.
		OdabranaTema=PlayerPrefs.GetInt ("OdabranaTema");
		
		IzaberiTemu (OdabranaTema);
		
		// Characters 0, 1 and 2 are 'o' when themes 1, 2 and 3 are unlocked; the stored string
		// must hold at least three characters or the indexing below throws.
		string otkljucaneTeme=PlayerPrefs.GetString ("OtkljucaneTeme");
		
		Debug.Log ("otkljucane teme: "+otkljucaneTeme);
		
		
		
		if(otkljucaneTeme[0]=='o')
		{
			Tema2Otkljucana=true;
		}
		
		if(otkljucaneTeme[1]=='o')
		{
			Tema3Otkljucana=true;
		}
		
		if(otkljucaneTeme[2]=='o')
		{
			Tema4Otkljucana=true;
		}
		
		// The flags here only ever become true, so a reload can unlock a theme but never lock one
		// again.
		if(Tema2Otkljucana)
		{
			KupovinaTeme[0].SetActive(false);
		}
		
		if(Tema3Otkljucana)
		{
			KupovinaTeme[1].SetActive(false);
		}
		
		if(Tema4Otkljucana)
		{
			KupovinaTeme[2].SetActive(false);
		}
		
	}
	
	
	//	-----------------------------------------------------------------------------------
	//----------------------------------UPGRADES ----------------------------------
	//-----------------------------------------------------------------------------------
	
	
	public void ProveriUpdatesPocetak()
	{
			// MAGNET
			NivoMagnet=PlayerPrefs.GetInt("NivoMagnet");
			
			// Level 3 is the cap, so the buy button is hidden; PodesiLevelMagnet then lights the
			// level markers and sets the price text.
			if(NivoMagnet==3)
			{
				KupovinaUpgrades[0].SetActive(false);
			}
			
			//update level za magnet
			PodesiLevelMagnet(NivoMagnet);
			
			// DOUBLE SCORE
			NivoDoubleScore=PlayerPrefs.GetInt("NivoDupli");
			
			if(NivoDoubleScore==3)
			{
				KupovinaUpgrades[1].SetActive(false);
			}
			
			//update level za double score
			PodesiLevelDoubleScore(NivoDoubleScore);
		
			// PROPELERI
			NivoElisa=PlayerPrefs.GetInt("NivoElisa");
			
			if(NivoElisa==3)
			{
				KupovinaUpgrades[2].SetActive(false);
			}
			
			//update level za PROPELERI
			PodesiLevelElisa(NivoElisa);
			
			// STIT
			NivoStit=PlayerPrefs.GetInt("NivoStit");
			
			if(NivoStit==3)
			{
				KupovinaUpgrades[3].SetActive(false);
			}
			
			//update level za STIT
			PodesiLevelStit(NivoStit);
			
			// RAKETA
			NivoRaketa=PlayerPrefs.GetInt("NivoRaketa");
			
			if(NivoRaketa==3)
			{
				KupovinaUpgrades[4].SetActive(false);
			}
			
			//update level za RAKETA
			PodesiLevelRaketa(NivoRaketa);
			
			// MEGA
			NivoMega=PlayerPrefs.GetInt("NivoMega");
			
			if(NivoMega==3)
			{
				KupovinaUpgrades[5].SetActive(false);
			}
			
			//update level za MEGA
			PodesiLevelMega(NivoMega);
	}
	
	

	
	
	//-----------------------------------------------------------------------------------
	//----------------------------------POODLES ----------------------------------
	//-----------------------------------------------------------------------------------
	
	
	public void ProveriPudlePocetak()
	{	
		
		// A missing key gives 0, the free default poodle.
		OdabranaPudla =	PlayerPrefs.GetInt ("OdabranaPudla");


		// Poodle 4 is last in the list, so the slider starts at its upper limit of 1.7. The top
		// fade is opaque and the bottom fade clear, the same state the drag code sets when
		// postotak is 1.
		if(OdabranaPudla==4)
		{
			HolderSliderPoodles.localPosition=new Vector3(HolderSliderPoodles.localPosition.x,GranicaGorePoodles,HolderSliderPoodles.localPosition.z);
			GornjiGradijentPudle.color=new Color(GornjiGradijentPudle.color.r,GornjiGradijentPudle.color.g,GornjiGradijentPudle.color.b,1f);
			DonjiGradijentPudle.color=new Color(DonjiGradijentPudle.color.r,DonjiGradijentPudle.color.g,DonjiGradijentPudle.color.b,0f);
		}

		IzaberiPudlu(OdabranaPudla);
		
		
		// Characters 0 to 3 are 'o' when poodles 1 to 4 are unlocked; the string needs at least
		// four characters.
		string otkljucanePudlice=PlayerPrefs.GetString ("OtkljucanePudlice");
		
		Debug.Log ("otkljucane pudle su: "+otkljucanePudlice);
		
		
		
		
		
		if(otkljucanePudlice[0]=='o')
		{
			Pudla2Otkljucana=true;
		}
		
		if(otkljucanePudlice[1]=='o')
		{
			Pudla3Otkljucana=true;
		}
		
		if(otkljucanePudlice[2]=='o')
		{
			Pudla4Otkljucana=true;
		}
		
		if(otkljucanePudlice[3]=='o')
		{
			Pudla5Otkljucana=true;
		}
		
		if(Pudla2Otkljucana)
		{
			KupovinaPudla[0].SetActive(false);
		}
		
		if(Pudla3Otkljucana)
		{
			KupovinaPudla[1].SetActive(false);
		}
		
		if(Pudla4Otkljucana)
		{
			KupovinaPudla[2].SetActive(false);
		}
		
		if(Pudla5Otkljucana)
		{
			KupovinaPudla[3].SetActive(false);
		}
	}
	
	/// <summary>
	/// Highlights the chosen poodle's frame and shows plain frames for the rest, then saves the
	/// choice. It also sends SacuvajStanje to the GooglePlay object, so every selection, including
	/// one made by a purchase, triggers that save.
	/// </summary>
	public void IzaberiPudlu(int pudla)
	{
		for(int i=0;i<OkvirObeleziPudla.Length;i++)
		{
			if(i==pudla)
			{
				OkvirObeleziPudla[i].SetActive(true);
				OkvirObicanPudla[i].SetActive(false);
			}
			else
			{
				OkvirObeleziPudla[i].SetActive(false);
				OkvirObicanPudla[i].SetActive(true);
			}
		}
		
		OdabranaPudla=pudla;
		
		PlayerPrefs.SetInt("OdabranaPudla",pudla);

        GameObject.Find("GooglePlay").SendMessage("SacuvajStanje");
	}
	
	/// <summary>
	/// Unlocks poodle 1 after KupioNesto has spent the bones. It writes 'o' into character 0, keeps
	/// characters 1 to 3, and selects the new poodle.
	/// </summary>
	public void KupioPudlu2()
	{
		Pudla2Otkljucana=true;
		
		KupovinaPudla[0].SetActive(false);
		
		string staSada=PlayerPrefs.GetString("OtkljucanePudlice");
		
		string zaSacuvati="o"+staSada.Substring(1,3);
		
		Debug.Log("kupio2: "+zaSacuvati);
		
		PlayerPrefs.SetString("OtkljucanePudlice",zaSacuvati);
		
		
		IzaberiPudlu(1);
		
		
	}
	
	public void KupioPudlu3()
	{
		Pudla3Otkljucana=true;
		
		KupovinaPudla[1].SetActive(false);
		
		
		
		string staSada=PlayerPrefs.GetString("OtkljucanePudlice");
		
		// Rebuilds the string as its first character, 'o', then its last two.
		string zaSacuvati=staSada.Substring(0,1)+"o"+staSada.Substring(2,2);
		Debug.Log("kupio3: "+zaSacuvati);
		
		PlayerPrefs.SetString("OtkljucanePudlice",zaSacuvati);
		
		IzaberiPudlu(2);
		
		
		
	}
	
	public void KupioPudlu4()
	{
		Pudla4Otkljucana=true;
		
		KupovinaPudla[2].SetActive(false);
		
		
		
		
		string staSada=PlayerPrefs.GetString("OtkljucanePudlice");
		
		// Rebuilds the string as its first two characters, 'o', then its last one.
		string zaSacuvati=staSada.Substring(0,2)+"o"+staSada.Substring(3,1);
		Debug.Log("kupio4: "+zaSacuvati);
		
		PlayerPrefs.SetString("OtkljucanePudlice",zaSacuvati);
		
		IzaberiPudlu(3);
	}
	
	public void KupioPudlu5()
	{
		Pudla5Otkljucana=true;
		
		KupovinaPudla[3].SetActive(false);
		
		
		
		
		string staSada=PlayerPrefs.GetString("OtkljucanePudlice");
		
		// Keeps the first three characters and sets the fourth to 'o'.
		string zaSacuvati=staSada.Substring(0,3)+"o";
		Debug.Log("kupio5: "+staSada);
		Debug.Log("kupio5: "+zaSacuvati);
		
		PlayerPrefs.SetString("OtkljucanePudlice",zaSacuvati);
		
		IzaberiPudlu(4);
		
		
	}
	
	
	
	//-----------------------------------------------------------------------------------
	//----------------------------------LEVELI-UPGRADES ----------------------------------
	//-----------------------------------------------------------------------------------
	
	
	public void PodesiLevelMagnet(int level)
	{
		// Lights markers 0 through level, so level 1 shows two of the four and level 3 shows all
		// of them. The price text becomes CeneUpgrades[level], 400 at level 1; level must be 0 to
		// 3 for both arrays.
		for(int i=0;i<4;i++)
		{
			if(i<=level)
			{
				LeveliMagnet[i].SetActive(true);
			}
			else
			{
				LeveliMagnet[i].SetActive(false);
			}
		}
		CeneUpgradesText[0].text=CeneUpgrades[level].ToString();
	}
	
	/// <summary>
	/// Called only through KupioNesto code 3, after Update has checked the level is below 3 and the
	/// dialog was confirmed.
	/// </summary>
	public void NabudziMagnet()
	{
		NivoMagnet++;
		
		if(NivoMagnet==3)
		{
			KupovinaUpgrades[0].SetActive(false);
		}
		
		PlayerPrefs.SetInt("NivoMagnet",NivoMagnet);
		
		PodesiLevelMagnet(NivoMagnet);
		
		
		SacuvajUpgrades();
		
		// ovde sacuvaj nivoe upgradeova
	}
	
	public void SacuvajUpgrades()
	{
		// Joins the six levels in the order magnet, double score, propeller, shield, rocket, mega;
		// levels 1,0,2,3,0,0 give "102300". It reads PlayerPrefs, so each caller must save its own
		// new level first, as every Nabudzi method does.
		string Upgradesi=PlayerPrefs.GetInt("NivoMagnet").ToString()+PlayerPrefs.GetInt("NivoDupli")+PlayerPrefs.GetInt("NivoElisa")+PlayerPrefs.GetInt("NivoStit")+PlayerPrefs.GetInt("NivoRaketa")+PlayerPrefs.GetInt("NivoMega");
		
		PlayerPrefs.SetString("nivoUpgrades",Upgradesi);

        GameObject.Find("GooglePlay").SendMessage("SacuvajStanje");
	}
	
	/// <summary>
	/// Same scheme as PodesiLevelMagnet for double score, using price text slot 1.
	/// </summary>
	public void PodesiLevelDoubleScore(int level)
	{
		for(int i=0;i<4;i++)
		{
			if(i<=level)
			{
				LeveliDoubleScore[i].SetActive(true);
			}
			else
			{
				LeveliDoubleScore[i].SetActive(false);
			}
		}
		CeneUpgradesText[1].text=CeneUpgrades[level].ToString();
	}
	
	/// <summary>
	/// The level is saved under "NivoDupli", which is also the key SacuvajUpgrades reads second.
	/// </summary>
	public void NabudziDoubleScore()
	{
		NivoDoubleScore++;
		
		if(NivoDoubleScore==3)
		{
			KupovinaUpgrades[1].SetActive(false);
		}
		
		PlayerPrefs.SetInt("NivoDupli",NivoDoubleScore);
		
		PodesiLevelDoubleScore(NivoDoubleScore);
		SacuvajUpgrades();
	}
	
	
	/// <summary>
	/// Same scheme for the propeller, using price text slot 2.
	/// </summary>
	public void PodesiLevelElisa(int level)
	{
		for(int i=0;i<4;i++)
		{
			if(i<=level)
			{
				LeveliElisa[i].SetActive(true);
			}
			else
			{
				LeveliElisa[i].SetActive(false);
			}
		}
		CeneUpgradesText[2].text=CeneUpgrades[level].ToString();
	}
	
	public void NabudziElisa()
	{
		NivoElisa++;
		
		if(NivoElisa==3)
		{
			KupovinaUpgrades[2].SetActive(false);
		}
		
		PlayerPrefs.SetInt("NivoElisa",NivoElisa);
		
		PodesiLevelElisa(NivoElisa);
		SacuvajUpgrades();
	}
	
	/// <summary>
	/// Same scheme for the shield, using price text slot 3.
	/// </summary>
	public void PodesiLevelStit(int level)
	{
		for(int i=0;i<4;i++)
		{
			if(i<=level)
			{
				LeveliStit[i].SetActive(true);
			}
			else
			{
				LeveliStit[i].SetActive(false);
			}
		}
		CeneUpgradesText[3].text=CeneUpgrades[level].ToString();
	}
	
	public void NabudziStit()
	{
		NivoStit++;
		
		if(NivoStit==3)
		{
			KupovinaUpgrades[3].SetActive(false);
		}
		
		PlayerPrefs.SetInt("NivoStit",NivoStit);
		
		PodesiLevelStit(NivoStit);
		SacuvajUpgrades();
	}
	
	/// <summary>
	/// Same scheme for the rocket, using price text slot 4.
	/// </summary>
	public void PodesiLevelRaketa(int level)
	{
		for(int i=0;i<4;i++)
		{
			if(i<=level)
			{
				LeveliRaketa[i].SetActive(true);
			}
			else
			{
				LeveliRaketa[i].SetActive(false);
			}
		}
		CeneUpgradesText[4].text=CeneUpgrades[level].ToString();
	}
	
	public void NabudziRaketa()
	{
		NivoRaketa++;
		
		if(NivoRaketa==3)
		{
			KupovinaUpgrades[4].SetActive(false);
		}
		PlayerPrefs.SetInt("NivoRaketa",NivoRaketa);
		
		PodesiLevelRaketa(NivoRaketa);
		SacuvajUpgrades();
	}
	
	/// <summary>
	/// Same scheme for mega size, using price text slot 5.
	/// </summary>
	public void PodesiLevelMega(int level)
	{
		for(int i=0;i<4;i++)
		{
			if(i<=level)
			{
				LeveliMega[i].SetActive(true);
			}
			else
			{
				LeveliMega[i].SetActive(false);
			}
		}
		CeneUpgradesText[5].text=CeneUpgrades[level].ToString();
	}
	
	public void NabudziMega()
	{
		NivoMega++;
		
		if(NivoMega==3)
		{
			KupovinaUpgrades[5].SetActive(false);
		}
		PlayerPrefs.SetInt("NivoMega",NivoMega);
		
		PodesiLevelMega(NivoMega);
		SacuvajUpgrades();
	}
	
	
	


	
		
	
	
	
	
	//-----------------------------------------------------------------------------------
	//----------------------------------TEME ----------------------------------
	//-----------------------------------------------------------------------------------
	
	// tema2
	public void KupioTemu2()
	{
		// Unlocks theme 1 by writing 'o' into character 0 and keeping characters 1 and 2, then
		// selects it.
		Tema2Otkljucana=true;
		
		KupovinaTeme[0].SetActive(false);
		
		string staSada=PlayerPrefs.GetString("OtkljucaneTeme");
		
		string zaSacuvati="o"+staSada.Substring(1,2);
		
		Debug.Log(staSada);
		Debug.Log(zaSacuvati);
		
		
		PlayerPrefs.SetString("OtkljucaneTeme",zaSacuvati);
		
		IzaberiTemu(1);
		
	}
	
	//tema3
	public void KupioTemu3()
	{
		Tema3Otkljucana=true;
		
		KupovinaTeme[1].SetActive(false);
		
		
		
		string staSada=PlayerPrefs.GetString("OtkljucaneTeme");
		
		// Rebuilds the string as its first character, 'o', then its last one.
		string zaSacuvati=staSada.Substring(0,1)+"o"+staSada.Substring(2,1);
		
		PlayerPrefs.SetString("OtkljucaneTeme",zaSacuvati);
		
		IzaberiTemu(2);
	}
	
	
	//tema 4
	public void KupioTemu4()
	{
		Tema4Otkljucana=true;
		
		KupovinaTeme[2].SetActive(false);
		
		
		
		
		string staSada=PlayerPrefs.GetString("OtkljucaneTeme");
		
		// Keeps the first two characters and sets the third to 'o'.
		string zaSacuvati=staSada.Substring(0,2)+"o";
		
		PlayerPrefs.SetString("OtkljucaneTeme",zaSacuvati);
		
		IzaberiTemu(3);
		
		
	}
	
	/// <summary>
	/// Highlights the chosen theme's frame, saves the index, and shows only that theme's two
	/// background objects.
	/// </summary>
	public void IzaberiTemu(int tema)
	{
		for(int i=0;i<OkvirObeleziTemu.Length;i++)
		{
			if(i==tema)
			{
				OkvirObeleziTemu[i].SetActive(true);
				OkvirObicanTema[i].SetActive(false);
			}
			else
			{
				OkvirObeleziTemu[i].SetActive(false);
				OkvirObicanTema[i].SetActive(true);
			}
		}
		
		OdabranaTema=tema;
		
		PlayerPrefs.SetInt("OdabranaTema",tema);
		
		// All four backgrounds of both arrays are cleared before the chosen one is shown, so tema
		// must be 0 to 3.
		for(int i=0;i<4; i++)
		{
			TemePoz[i].SetActive(false);
			TemePozZZZ[i].SetActive(false);
		}
		TemePoz[OdabranaTema].SetActive(true);
		TemePozZZZ[OdabranaTema].SetActive(true);
	}
	
	
	/// <summary>
	/// Unity calls OnEnable before Start, so VR is looked up here before PodesiFreeStuff uses it.
	/// </summary>
	void OnEnable()
	{
		
		
		UcitajSvePonovo ();
		VR = GameObject.Find("VideoReklame").GetComponent<VideoReklame>();
		PodesiFreeStuff ();

		
		
		
		
		// With DrugaScena set, the shop always opens on the bank tab.
		if (DrugaScena)
		{
			KojiEkran=3;
		}
		
		
		
		
		
		// Shows only the tab at KojiEkran and its button, as PromeniEkran does.
		for(int i=0;i<Deca.Length;i++)
		{
			if (i==KojiEkran)
			{
				Deca[i].SetActive(true);
				DugmiciEkrani[i].SetActive(true);
			}
			else
			{
				Deca[i].SetActive(false);
				
				
				DugmiciEkrani[i].SetActive(false);
				
				
			}
		}
		
	}
	
	
	/// <summary>
	/// Used by the tab buttons after they set KojiEkran.
	/// </summary>
	private void PromeniEkran()
	{
		for(int i=0;i<Deca.Length;i++)
		{
			if (i==KojiEkran)
			{
				Deca[i].SetActive(true);
				DugmiciEkrani[i].SetActive(true);
			}
			else
			{
				Deca[i].SetActive(false);
				
				
				DugmiciEkrani[i].SetActive(false);
				
			}
		}
	}
	
	
	
	
	
	
	void Update () {
		
		// Back closes the topmost layer first: the Chartboost overlay, then the confirmation
		// dialog, then the Get dialog. Only when none of these is open does it switch to screen
		// "0".
		if (Input.GetKeyUp(KeyCode.Escape)){
			if (Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else if (ConfirmationDialog.activeInHierarchy)
			{
				ConfirmationDialog.SetActive(false);
			}
			else if (DialogGet.activeInHierarchy)
			{
				DialogGet.SetActive(false);
			}
			else
			{
				GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran","0");
			}
			
		}
		
		
		
		if(Input.GetMouseButtonDown(0)){
			
			
			
			// A press on a list item or its "Iza" backing starts that list's drag; any name
			// containing "Free" counts as part of the bank list.
			rez=RaycastFunct(Input.mousePosition);
			Debug.Log(rez);
			if(rez!=string.Empty){
				//pali animaciju dugmeta
				AnimateButton(GameObject.Find(rez),1);
				
				if(rez=="0Magnet" || rez=="1DoubleScore"|| rez=="2PropellerHat" || rez=="3Shield" || rez=="4Rocket"|| rez=="5MegaSize" || rez=="UpgratesIza"){PocetnaSliderUpdates=HolderSliderUpdates.localPosition.y; PocetnaMisUpdates=HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10)).y; PoceoScrollUpdates=true;}
                else if (rez=="Poodle0" || rez=="Poodle1"|| rez=="Poodle2" || rez=="Poodle3" || rez=="Poodle4"|| rez=="PoodlesIza"){PocetnaSliderPoodles=HolderSliderPoodles.localPosition.y; PocetnaMisPoodles=HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10)).y; PoceoScrollPoodles=true;}
                else if (rez.Contains("Free") || rez=="BankIza") { PocetnaSliderBank = HolderSliderBank.localPosition.y; PocetnaMisBank = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)).y; PoceoScrollBank = true; }



                Vreme =Time.realtimeSinceStartup;
			}
			
			
			
		}
		else if(Input.GetMouseButton(0)){
			
			if(PoceoScrollUpdates)
			{
				


				// The new y is the slider's start y plus the pointer's world-space movement;
				// starting at 0.5 and moving the pointer up by 1.0 gives 1.5.
				float korekcija=PocetnaSliderUpdates -(PocetnaMisUpdates- HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10)).y);

				// The target is clamped to the list's range, and MoveTowards moves at most 0.4
				// units per frame, so a fast drag catches up over several frames.
				HolderSliderUpdates.localPosition=Vector3.MoveTowards(HolderSliderUpdates.localPosition,new Vector3(HolderSliderUpdates.localPosition.x,Mathf.Clamp(korekcija,granicaDoleUpdates, GranicaGoreUpdates),HolderSliderUpdates.localPosition.z),0.4f);
			
			
				// Fraction of the range covered: 1.5 within the updates range of 0 to 3.3 gives
				// about 0.45.
				float postotak=((Mathf.Clamp(korekcija,granicaDoleUpdates, GranicaGoreUpdates))-granicaDoleUpdates)/(GranicaGoreUpdates-granicaDoleUpdates);


				// Multiplying by 5 makes the top fade reach full alpha once postotak is 0.2, while
				// the bottom fade stays full until 0.8, so each fade only changes near its end of
				// the list.
				GornjiGradijent.color=new Color(GornjiGradijent.color.r,GornjiGradijent.color.g,GornjiGradijent.color.b,postotak*5f); 
				DonjiGradijent.color=new Color(DonjiGradijent.color.r,DonjiGradijent.color.g,DonjiGradijent.color.b,(1f-postotak)*5f);
			}
			else if(PoceoScrollPoodles)
			{
				
				
				
				// Same drag handling for the poodle list, whose range is 0 to 1.7.
				float korekcija=PocetnaSliderPoodles -(PocetnaMisPoodles- HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10)).y);
				
				HolderSliderPoodles.localPosition=Vector3.MoveTowards(HolderSliderPoodles.localPosition,new Vector3(HolderSliderPoodles.localPosition.x,Mathf.Clamp(korekcija,granicaDolePoodles, GranicaGorePoodles),HolderSliderPoodles.localPosition.z),0.4f);
				
				
				float postotak=((Mathf.Clamp(korekcija,granicaDolePoodles, GranicaGorePoodles))-granicaDolePoodles)/(GranicaGorePoodles-granicaDolePoodles);
				
				
				GornjiGradijentPudle.color=new Color(GornjiGradijentPudle.color.r,GornjiGradijentPudle.color.g,GornjiGradijentPudle.color.b,postotak*5f); 
				DonjiGradijentPudle.color=new Color(DonjiGradijentPudle.color.r,DonjiGradijentPudle.color.g,DonjiGradijentPudle.color.b,(1f-postotak)*5f);
			}
            else if (PoceoScrollBank)
            {



                // Same drag handling for the bank list, whose upper limit comes from
                // PodesiFreeStuff.
                float korekcija = PocetnaSliderBank - (PocetnaMisBank - HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)).y);

                HolderSliderBank.localPosition = Vector3.MoveTowards(HolderSliderBank.localPosition, new Vector3(HolderSliderBank.localPosition.x, Mathf.Clamp(korekcija, granicaDoleBank, GranicaGoreBank), HolderSliderBank.localPosition.z), 0.4f);


                // A list that can't scroll stays at its lower limit.
                float postotak = GranicaGoreBank > granicaDoleBank ? ((Mathf.Clamp(korekcija, granicaDoleBank, GranicaGoreBank)) - granicaDoleBank) / (GranicaGoreBank - granicaDoleBank) : 0f;


                GornjiGradijentBank.color = new Color(GornjiGradijentBank.color.r, GornjiGradijentBank.color.g, GornjiGradijentBank.color.b, postotak * 5f);
                DonjiGradijentBank.color = new Color(DonjiGradijentBank.color.r, DonjiGradijentBank.color.g, DonjiGradijentBank.color.b, (1f - postotak) * 5f);
            }



		}
		else if(Input.GetMouseButtonUp(0)){
			
			//da ne scrolluje ovde dole
			PoceoScrollUpdates=false;
			// Any release ends every drag.
			PoceoScrollPoodles=false;
            PoceoScrollBank = false;



            // Name under the pointer at release.
            string RezZaUp=RaycastFunct(Input.mousePosition);
            
            if(rez!=string.Empty){
                AnimateButton(GameObject.Find(rez),2);
            }
			
			
			// A tap counts only if the release lands on the object that was pressed and within 0.2
			// seconds, so a long hold or a drag that leaves the object does nothing.
			if(rez==RezZaUp && Time.realtimeSinceStartup-Vreme<0.2f){
				
				Debug.Log(RezZaUp);
				



				
				if(RezZaUp=="BackDugme")
				{
					
					if (DrugaScena){

                        

                        // A revival costs SaveYourselfEkran.CenaOzivljavanje, and each success
                        // raises it by 300 (300 becomes 600 for the next one) before the shop
                        // closes.
                        if (KoskeControll.ImaDovoljanBrojKoski(SaveYourselfEkran.CenaOzivljavanje))
                        {
                            
                            KoskeControll.PotroshiKoske(SaveYourselfEkran.CenaOzivljavanje);
							Debug.Log ("Ozivi");
							GameObject.Find("kobeGlavni").SendMessage("Ozivi");
							
						    SaveYourselfEkran.CenaOzivljavanje+=300;

							
								CenaText.text=SaveYourselfEkran.CenaOzivljavanje.ToString();
						
							
							this.gameObject.SetActive (false);
						


                            
                        }
						else{
							
							
							// Without enough bones, the rating screen appears only when the
							// "Rejtovano" key is missing and Komunikacija.Sesija is 4; otherwise
							// KrajEkran is shown.
							if (PlayerPrefs.HasKey("Rejtovano") ||  Komunikacija.Sesija !=4 )
							{KrajEkran.SetActive(true);}
							else
							{Rate1Ekran.SetActive(true);}
							this.gameObject.SetActive (false);
							
						}
						
					}
					else
					{
						
						GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran","0");
					}
				}
				
				else if(RezZaUp=="ThemesDugme")
				{
					KojiEkran=0;
					PromeniEkran();
				}
				else if(RezZaUp=="UpgradesDugme")
				{
					KojiEkran=1;
					PromeniEkran();
				}
				else if(RezZaUp=="PoodlesDugme")
				{
					KojiEkran=2;
					PromeniEkran();
				}
				else if(RezZaUp=="BankDugme")
				{
					KojiEkran=3;
					PromeniEkran();
				}
				else if(RezZaUp=="PlusDugme")
				{
					// Sets the bank tab before asking KontrolaEkrana for screen "3", so OnEnable
					// opens on the bank.
					KojiEkran=3;
					GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran","3");
				}
				//-------------OVDE SE POKRECU TEME-----------------
				
				else if(RezZaUp=="Tema0")
				{
					// Tapping the theme already selected plays sound 9 and loads the game scene;
					// tapping a different unlocked theme only selects it.
					if(OdabranaTema==0)
					{
						PustiZvuk(9);
						
						StartCoroutine("UcitajDruguScenu");
					}
					else
					{
						IzaberiTemu(0);
					}
				}
				else if(RezZaUp=="Tema1")
				{
					if(Tema2Otkljucana)
					{
						if(OdabranaTema==1)
						{
							PustiZvuk(9);
							
							StartCoroutine("UcitajDruguScenu");
						}
						else
						{
							IzaberiTemu(1);
						}
					}
					else
					{
						
						// For a locked theme, enough bones opens the confirmation with code 0
						// (codes 1 and 2 follow for the next themes); too few opens DialogGet.
						// Bones are spent only on DugmeYes.
						if(KoskeControll.ImaDovoljanBrojKoski(CeneTema[0]))
						{
							PokreniKupovinu(0,CeneTema[0]);
						}
						else
						{
							PrikaziDialogGet();
						}
						
						
						
					}
				}
				else if(RezZaUp=="Tema2")
				{
					if(Tema3Otkljucana)
					{
						// For this theme, sound 9 plays on both branches, not only when the scene
						// loads.
						PustiZvuk(9);
						if(OdabranaTema==2)
						{
							
							StartCoroutine("UcitajDruguScenu");
						}
						else
						{
							IzaberiTemu(2);
						}
					}
					else
					{
						
						if(KoskeControll.ImaDovoljanBrojKoski(CeneTema[1]))
						{
							PokreniKupovinu(1,CeneTema[1]);
						}
						else
						{
							PrikaziDialogGet();
						}
						
						
					}
				}
				else if(RezZaUp=="Tema3")
				{
					if(Tema4Otkljucana)
					{
						if(OdabranaTema==3)
						{
							PustiZvuk(9);
							
							StartCoroutine("UcitajDruguScenu");
						}
						else
						{
							IzaberiTemu(3);
						}
					}
					else
					{
						
						if(KoskeControll.ImaDovoljanBrojKoski(CeneTema[2]))
						{
							PokreniKupovinu(2,CeneTema[2]);
						}
						else
						{
							PrikaziDialogGet();
						}
						
						
					}
				}
				
				//-------------OVDE SE KUPUJU UPGRADEOVI-----------------
				
				else if(RezZaUp=="0Magnet")
				{
					// The price is indexed by the current level, and codes 3 to 8 follow the
					// upgrade order; a maxed upgrade ignores the tap.
					if(NivoMagnet<3)
					{
						if(KoskeControll.ImaDovoljanBrojKoski(CeneUpgrades[NivoMagnet]))
						{
							PokreniKupovinu(3,CeneUpgrades[NivoMagnet]);
						}
						else
						{
							PrikaziDialogGet();
						}
						
					}
					
				}
				
				else if(RezZaUp=="1DoubleScore")
				{
					if(NivoDoubleScore<3)
					{
						if(KoskeControll.ImaDovoljanBrojKoski(CeneUpgrades[NivoDoubleScore]))
						{
							PokreniKupovinu(4,CeneUpgrades[NivoDoubleScore]);
						}
						else
						{
							PrikaziDialogGet();
						}
						
					}
					
				}
				
				else if(RezZaUp=="2PropellerHat")
				{
					if(NivoElisa<3)
					{
						if(KoskeControll.ImaDovoljanBrojKoski(CeneUpgrades[NivoElisa]))
						{
							PokreniKupovinu(5,CeneUpgrades[NivoElisa]);
						}
						else
						{
							PrikaziDialogGet();
						}
						
					}
					
				}
				else if(RezZaUp=="3Shield")
				{
					if(NivoStit<3)
					{
						if(KoskeControll.ImaDovoljanBrojKoski(CeneUpgrades[NivoStit]))
						{
							PokreniKupovinu(6,CeneUpgrades[NivoStit]);
						}
						else
						{
							PrikaziDialogGet();
						}
						
					}
					
				}
				
				else if(RezZaUp=="4Rocket")
				{
					if(NivoRaketa<3)
					{
						if(KoskeControll.ImaDovoljanBrojKoski(CeneUpgrades[NivoRaketa]))
						{
							PokreniKupovinu(7,CeneUpgrades[NivoRaketa]);
						}
						else
						{
							PrikaziDialogGet();
						}
						
					}
					
				}
				
				else if(RezZaUp=="5MegaSize")
				{
					if(NivoMega<3)
					{
						if(KoskeControll.ImaDovoljanBrojKoski(CeneUpgrades[NivoMega]))
						{
							PokreniKupovinu(8,CeneUpgrades[NivoMega]);
						}
						else
						{
							PrikaziDialogGet();
						}
						
					}
					
				}
				
				
				//-----------------POODLES-------------------------
				
				
				else if(RezZaUp=="Poodle0")
				{
					// Poodle taps follow the theme pattern, with codes 9 to 12 for poodles 1 to 4
					// at 1200, 2000, 5000 and 8000 bones.
					if(OdabranaPudla==0)
					{
						PustiZvuk(9);
						StartCoroutine("UcitajDruguScenu");
					}
					else
					{
						IzaberiPudlu(0);
					}
				}
				else if(RezZaUp=="Poodle1")
				{
					if(Pudla2Otkljucana)
					{
						if(OdabranaPudla==1)
						{
							PustiZvuk(9);
							StartCoroutine("UcitajDruguScenu");
						}
						else
						{
							IzaberiPudlu(1);
						}
					}
					else
					{
						
						if(KoskeControll.ImaDovoljanBrojKoski(CenePudle[0]))
						{
							PokreniKupovinu(9,CenePudle[0]);
						}
						else
						{
							PrikaziDialogGet();
						}
						
						
					}
				}
				else if(RezZaUp=="Poodle2")
				{
					if(Pudla3Otkljucana)
					{
						if(OdabranaPudla==2)
						{
							PustiZvuk(9);
							StartCoroutine("UcitajDruguScenu");
						}
						else
						{
							IzaberiPudlu(2);
						}
					}
					else
					{
						
						if(KoskeControll.ImaDovoljanBrojKoski(CenePudle[1]))
						{
							PokreniKupovinu(10,CenePudle[1]);
						}
						else
						{
							PrikaziDialogGet();
						}
						
						
					}
				}
				else if(RezZaUp=="Poodle3")
				{
					if(Pudla4Otkljucana)
					{
						if(OdabranaPudla==3)
						{
							PustiZvuk(9);
							StartCoroutine("UcitajDruguScenu");
						}
						else
						{
							IzaberiPudlu(3);
						}
					}
					else
					{
						
						if(KoskeControll.ImaDovoljanBrojKoski(CenePudle[2]))
						{
							PokreniKupovinu(11,CenePudle[2]);
						}
						else
						{
							PrikaziDialogGet();
						}
						
						
					}
				}
				else if(RezZaUp=="Poodle4")
				{
					if(Pudla5Otkljucana)
					{
						if(OdabranaPudla==4)
						{
							PustiZvuk(9);
							StartCoroutine("UcitajDruguScenu");
						}
						else
						{
							IzaberiPudlu(4);
						}
					}
					else
					{
						
						if(KoskeControll.ImaDovoljanBrojKoski(CenePudle[3]))
						{
							PokreniKupovinu(12,CenePudle[3]);
						}
						else
						{
							PrikaziDialogGet();
						}
						
						
					}
				}
				
				//-----------------FREE STUFF-------------------------
				
				else if(RezZaUp=="Free0")
				{
					// Asks VR to play an ad; no bones are added here.
					VR.PustiReklame();
					
					
				}
				else if(RezZaUp=="Free1")
				{
					// The offer is marked done at once by saving its key; DodajKoskePosle then
					// adds 100 bones after 2 seconds and hides the offer.
					GameObject.Find("Komunikacija").SendMessage("FreeStuff","LikeApp");


					LajkovaoFBApp=true;
					PlayerPrefs.SetString("LajkovaoFBApp","aaa");
					StartCoroutine(DodajKoskePosle(1));
				}
				else if(RezZaUp=="Free2")
				{
					GameObject.Find("Komunikacija").SendMessage("FreeStuff","LikeDev");
					lajkovaoFBDev=true;
					PlayerPrefs.SetString("lajkovaoFBDev","aaa");
					StartCoroutine(DodajKoskePosle(2));
				}
				else if(RezZaUp=="Free3")
				{
					// Only the request is sent here; no key is saved and no reward is given, so
					// the offer stays listed until its key exists.
					GameObject.Find("Komunikacija").SendMessage("FreeStuff","SherujFB");
					
				}
				else if(RezZaUp=="Free4")
				{
					GameObject.Find("Komunikacija").SendMessage("FreeStuff","Tweet");
					
				}
				else if(RezZaUp=="Free5")
				{
					GameObject.Find("Komunikacija").SendMessage("FreeStuff","FollowVK");
					FollowaoVK=true;
					PlayerPrefs.SetString("FollowaoVK","aaa");
					StartCoroutine(DodajKoskePosle(5));
				}
				else if(RezZaUp=="Free6")
				{
					GameObject.Find("Komunikacija").SendMessage("FreeStuff","SherujVK");
					
				}
				
				else if(RezZaUp=="DugmeYes")
				{
					// Spends the stored price, then applies the stored purchase code.
					KoskeControll.PotroshiKoske(TrenutnaCena);
					KupioNesto(TrenutnaKupovina);
					ConfirmationDialog.SetActive(false);
					
				}
				else if(RezZaUp=="DugmeNo" || RezZaUp=="xDugme")
				{
					
					ConfirmationDialog.SetActive(false);
				}
				
				else if(RezZaUp=="ADColonyColl")
				{
					// Tapping ADColonyColl hides that object.
					GameObject.Find("ADColonyColl").SetActive(false);
				}
				else if(RezZaUp=="xDugmeGet")
				{
					DialogGet.SetActive(false);
				}
				else if(RezZaUp=="DugmeGet")
				{
					// Closes the Get dialog and opens the bank through KontrolaEkrana, with the
					// tab preset to 3.
					DialogGet.SetActive(false);
					
					KojiEkran=3;
					GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran","3");
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Maps a purchase code to its unlock: 0 to 2 themes 1 to 3, 3 to 8 the upgrades, 9 to 12
	/// poodles 1 to 4. Any other value does nothing.
	/// </summary>
	public void KupioNesto(int nesto)
	{
		if(nesto==0)
		{
			KupioTemu2();
		}
		
		if(nesto==1)
		{
			KupioTemu3();
		}
		
		if(nesto==2)
		{
			KupioTemu4();
		}
		
		if(nesto==3)
		{
			NabudziMagnet();
			// Shows the new level's price; at level 3 that is 800, under a hidden button.
			CeneUpgradesText[0].text=CeneUpgrades[NivoMagnet].ToString();
		}
		if(nesto==4)
		{
			NabudziDoubleScore();
			CeneUpgradesText[1].text=CeneUpgrades[NivoDoubleScore].ToString();
		}
		if(nesto==5)
		{
			NabudziElisa();
			CeneUpgradesText[2].text=CeneUpgrades[NivoElisa].ToString();
		}
		if(nesto==6)
		{
			NabudziStit();
			CeneUpgradesText[3].text=CeneUpgrades[NivoStit].ToString();
		}
		if(nesto==7)
		{
			NabudziRaketa();
			CeneUpgradesText[4].text=CeneUpgrades[NivoRaketa].ToString();
		}
		if(nesto==8)
		{
			NabudziMega();
			CeneUpgradesText[5].text=CeneUpgrades[NivoMega].ToString();
		}
		
		
		if(nesto==9)
		{
			KupioPudlu2();
			// Each poodle purchase also sends UnlockNewPoodle to the Achievements object.
			GameObject.Find("Achievements").SendMessage("UnlockNewPoodle");
		}
		if(nesto==10)
		{
			KupioPudlu3();
			GameObject.Find("Achievements").SendMessage("UnlockNewPoodle");
		}
		if(nesto==11)
		{
			KupioPudlu4();
			GameObject.Find("Achievements").SendMessage("UnlockNewPoodle");
		}
		if(nesto==12)
		{
			KupioPudlu5();
			GameObject.Find("Achievements").SendMessage("UnlockNewPoodle");
		}
	}
	
	
	/// <summary>
	/// Only stores the price and code and shows the dialog; nothing is spent yet. Example: theme 1
	/// gives code 0 and price 600, so the text reads "Are you sure you want\nto spend 600 bones?".
	/// </summary>
	public void PokreniKupovinu(int sta, int cena)
	{
		//text2 je unutra gore
		
		TrenutnaCena=cena;
		TrenutnaKupovina=sta;
		
		string textic=text2;
		
		textic=textic.Replace("100",cena.ToString());
		
		TextCena.text=textic;
		
		ConfirmationDialog.SetActive(true);
	}
	

	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Waits 2 seconds of scaled game time, then lays out the offers, adds freeStuffKoske[koji]
	/// bones, and lays the offers out again.
	/// </summary>
	IEnumerator DodajKoskePosle(int koji)
	{
		yield return new WaitForSeconds(2f);
		
		PodesiFreeStuff();
		
		KoskeControll.DodajKoske(freeStuffKoske[koji]);
		
		PodesiFreeStuff();
		
		
	}
	
	
	/// <summary>
	/// Plays a sound by index through a SendMessage to the ZvuciSve object.
	/// </summary>
	private void PustiZvuk(int Zvuk)
	{
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",Zvuk);
	}
	
	
	
	/// <summary>
	/// On press (Onoff 1), plays sound 2 for DugmeYes and sound 9 for any other name containing
	/// "Dugme"; the release value 2 has no effect.
	/// </summary>
	private void AnimateButton(GameObject btn,int Onoff){
		
		//upali animaciju
		if (Onoff==1){
			
			//pusti zvuk
			
			if(btn.name.Contains("Dugme")){
				
				if(btn.name=="DugmeYes")
				{
					PustiZvuk(2);
				}
				else
				{
					PustiZvuk(9);
				}
			}
			
			
			
			
			
		}else{
			
			
			if(btn.name.Contains("Dugme")){
				
			}
			else{}
			
			
		}
	}
	
	private string RaycastFunct(Vector3 tach ){
		RaycastHit hit;
		
		// Casts from Camera.main through the pointer, with the screen point pushed 4.71 forward in
		// z, up to 50 units. It returns the hit object's name, or an empty string on a miss.
		Ray ray =  Camera.main.ScreenPointToRay(tach+Vector3.forward*(4.71f));
		if(Physics.Raycast(ray,out hit,50)){
			return   hit.transform.name;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Fires the "UcitajNovi" trigger on DrugaKamera's Animator, waits 1 second, resets
	/// KontrolaEkrana.KojiEkran to 0, and loads build index 2.
	/// </summary>
	IEnumerator UcitajDruguScenu()
	{
		GameObject.Find("DrugaKamera").GetComponent<Animator>().SetTrigger("UcitajNovi");
		yield return new WaitForSeconds(1f);
		
		
		
		KontrolaEkrana.KojiEkran=0;
		Application.LoadLevel(2);
	}
	
	
}

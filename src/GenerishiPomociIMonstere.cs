/*
 * Picks and spawns pickups and monsters at positions a caller supplies, reusing pooled objects
 * instead of creating new ones. The theme index saved in PlayerPrefs, read in Start, chooses which
 * of four inspector-assigned pools of each kind is used, while one bone pool serves every theme.
 * PostaviNesto makes a weighted random choice whose range widens with height, so special items
 * grow rarer higher up. PostaviTacnoProcenat instead takes the kind from the caller and only rolls
 * whether to place it. Each Postavi helper raises the position by a small fixed y offset before
 * passing it to that pool's NamestiNaPoziciji.
 */
using UnityEngine;

public class GenerishiPomociIMonstere : MonoBehaviour {

	/// <summary>
	/// The only pool shared by all themes. Each other kind has pools 1 to 4, used for tema 0, 1, 2
	/// and any other value, in that order.
	/// </summary>
	public SveKoske KoskeHolder;       // SveKoske 
	public MegaSizeSve MegaHolder1;    // MegaSizeHolder 1
	public MegaSizeSve MegaHolder2;    // MegaSizeHolder 2
	public MegaSizeSve MegaHolder3;    // MegaSizeHolder 3
	public MegaSizeSve MegaHolder4;    // MegaSizeHolder 4
	public RaketeSve RaketeHolder1;    // RockeyHolder 1
	public RaketeSve RaketeHolder2;    // RockeyHolder 2
	public RaketeSve RaketeHolder3;    // RockeyHolder 3
	public RaketeSve RaketeHolder4;    // RockeyHolder 4
	public FederiSve FederiHolder1;    // SpringHolder 1
	public FederiSve FederiHolder2;    // SpringHolder 2
	public FederiSve FederiHolder3;    // SpringHolder 3
	public FederiSve FederiHolder4;    // SpringHolder 4
	public TrampolineSve TrampolineHolder1;  // TrampolineHolder 1
	public TrampolineSve TrampolineHolder2;  // TrampolineHolder 2
	public TrampolineSve TrampolineHolder3;  // TrampolineHolder 3
	public TrampolineSve TrampolineHolder4;  // TrampolineHolder 4
	public EliseSve EliseHolder1;      // EliseHolder 1
	public EliseSve EliseHolder2;      // EliseHolder 2
	public EliseSve EliseHolder3;      // EliseHolder 3
	public EliseSve EliseHolder4;      // EliseHolder 4
	public MagnetiSve MagnetiHolder1;  // MagnetHolder 1
	public MagnetiSve MagnetiHolder2;  // MagnetHolder 2
	public MagnetiSve MagnetiHolder3;  // MagnetHolder 3
	public MagnetiSve MagnetiHolder4;  // MagnetHolder 4
	public StitoviSve StitoviHolder1;  // StitHolder 1
	public StitoviSve StitoviHolder2;  // StitHolder 2
	public StitoviSve StitoviHolder3;  // StitHolder 3
	public StitoviSve StitoviHolder4;  // StitHolder 4
	public DupliPoeniSve DupliHolder1; // DuplihHolder1
	public DupliPoeniSve DupliHolder2; // DuplihHolder2
	public DupliPoeniSve DupliHolder3; // DuplihHolder3
	public DupliPoeniSve DupliHolder4; // DuplihHolder4
	public MonsteriSve MonsteriHolder1; // MsterSve1
	public MonsteriSve MonsteriHolder2; // MsterSve2
	public MonsteriSve MonsteriHolder3; // MsterSve3
	public MonsteriSve MonsteriHolder4; // MsterSve4

	/// <summary>
	/// Only values 0, 1 and 2 select pools 1 to 3, and every other value selects pool 4. Any
	/// placement made before Start runs uses the default 0.
	/// </summary>
	private int tema;

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a key that was never saved, so a first run uses the first
	/// theme's pools.
	/// </summary>
	void  Start(){
		tema = PlayerPrefs.GetInt ("OdabranaTema");
		Debug.Log ("odabrana tema je: "+tema);
	}

	/// <summary>
	/// One roll chooses at most one item and places it. Stit and Monster are never chosen here;
	/// only PostaviTacnoProcenat places those.
	/// </summary>
	public void PostaviNesto(Vector3 Pozicija)
	{
		int nesto = 0;
		// The roll's upper bound grows with y while the bands below stay fixed, so each item
		// becomes rarer higher up. Random.Range with ints excludes the maximum, so below y 100 the
		// roll is 0 to 199.
		if (Pozicija.y < 100)
			nesto = Random.Range (0,200);
		else if (Pozicija.y < 200)
			nesto = Random.Range(0,250);
		else if (Pozicija.y < 400)
			nesto = Random.Range(0,300);
		else if (Pozicija.y < 600)
			nesto = Random.Range(0,450);
		else if (Pozicija.y < 800)
			nesto = Random.Range(0,600);
		else if (Pozicija.y < 1000)
			nesto = Random.Range(0,750);
		else if (Pozicija.y < 1100)
			nesto = Random.Range(0,850);
		else if (Pozicija.y < 1300)
			nesto = Random.Range(0,900);
		else if (Pozicija.y < 1500)
			nesto = Random.Range(0,1000);
		else
			nesto = Random.Range(0,1300);
		
		// Bands: 0-29 Koska, 30-39 Feder, 40-47 Elise, 48-51 Trampolina, 52-57 Raketa, 58-60
		// Dupli, 61-64 Magnet, 65-67 Mega, 68-449 Koska again, and 450 or more places nothing.
		// Example: below y 100 every roll places something, bones on 162 of 200 rolls and a Feder
		// on 10 of 200. At y 1500 or more, 850 of 1300 rolls place nothing and a Feder comes up on
		// only 10 of 1300.
		if (nesto < 30)
			PostaviKosku(Pozicija); 		// pokazi Kosku
		else if (nesto < 40)
			PostaviFeder(Pozicija);       	// pokazi Feder
		else if (nesto < 48)
			PostaviElisu(Pozicija);       	// pokazi Elisu
		else if (nesto < 52)
			PostaviTrampolinu(Pozicija);   	// pokazi Trampoline
		else if (nesto < 58)
			PostaviRaketu(Pozicija);       	// pokazi Raketu
		else if (nesto < 61)
			PostaviDupli(Pozicija);        	// pokazi DupliPoeni
		else if (nesto < 65)
			PostaviMagnet(Pozicija);         	// pokazi Magnet
		else if (nesto < 68)
			PostaviMega(Pozicija);           	// pokazi Mega
		else if (nesto < 450)
			PostaviKosku(Pozicija);					// pokazi Kosku
		
	}

	/// <summary>
	/// Places only the kind broj names (0 Koska, 1 Feder, 2 Trampolina, 3 Elise, 4 Mega, 5 Raketa,
	/// 6 Magnet, 7 Dupli, 8 Stit, 9 Monster), and only when a roll scaled by height falls under
	/// that kind's fixed threshold. A failed roll or any other broj places nothing.
	/// </summary>
	public void PostaviTacnoProcenat(int broj, Vector3 Pozicija)
	{
		int rate = 0;

		// The bound grows with y while the thresholds stay fixed, so the chance of placing falls
		// with height. From y 1100 upward the roll is 0 to 79.
		if (Pozicija.y < 100)
			rate = Random.Range (0,10);
		else if (Pozicija.y < 200)
			rate = Random.Range(0,15);
		else if (Pozicija.y < 400)
			rate = Random.Range(0,20);
		else if (Pozicija.y < 600)
			rate = Random.Range(0,30);
		else if (Pozicija.y < 800)
			rate = Random.Range(0,40);
		else if (Pozicija.y < 1000)
			rate = Random.Range(0,50);
		else if (Pozicija.y < 1100)
			rate = Random.Range(0,60);
		else                     		// nove za visinu
			rate = Random.Range(0,80);

		// Worked chances: below y 100 (roll 0-9), broj 0, 1, 8 and 9 always place, 2, 5 and 6
		// place on 5 of 10 rolls, 3 on 3 of 10, and 4 and 7 on 2 of 10. At y 1100 or more (0-79),
		// broj 0 places on 60 of 80 rolls and broj 4 on only 2 of 80. A failed test falls through
		// the remaining branches, and each of those needs a different broj.
		if      (broj == 0 && rate < 60)    
			PostaviKosku(Pozicija);
		else if (broj == 1 && rate < 25)
			PostaviFeder(Pozicija);  
		else if (broj == 2 && rate < 5)
			PostaviTrampolinu(Pozicija);
		else if (broj == 3 && rate < 3)  
			PostaviElisu(Pozicija);
		else if (broj == 4 && rate < 2) 
			PostaviMega(Pozicija);
		else if (broj == 5 && rate < 5)
			PostaviRaketu(Pozicija);
		else if (broj == 6 && rate < 5)
			PostaviMagnet(Pozicija);
		else if (broj == 7 && rate < 2)
			PostaviDupli(Pozicija);
		else if (broj == 8 && rate < 25)
			PostaviStit(Pozicija);
		else if(broj == 9 && rate < 25)
			PostaviMonstera(Pozicija); 
	}

	/// <summary>
	/// Adds nothing beyond forwarding to PostaviTacnoProcenat.
	/// </summary>
	public void PostaviTacno(int broj, Vector3 Pozicija)
	{
		PostaviTacnoProcenat (broj, Pozicija);		
	}

	/// <summary>
	/// The placers raise y before asking the pool: 0.3 for most kinds, 0.4 for Mega and Raketa, and
	/// 0.5 for Monster. A pool whose children are all active drops the request without any signal.
	/// </summary>
	private void PostaviKosku(Vector3 Pozicija)
	{
		KoskeHolder.NamestiNaPoziciji(new Vector3(Pozicija.x, Pozicija.y+0.3f, Pozicija.z));
	}

	/// <summary>
	/// Same four-way theme switch as the other themed placers. Negative tema values and values
	/// above 2 all go to pool 4.
	/// </summary>
	private void PostaviMega(Vector3 Pozicija)
	{
		if (tema == 0) {
			MegaHolder1.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.4f, Pozicija.z));
		} else if (tema == 1) {
			MegaHolder2.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.4f, Pozicija.z));
		} else if (tema == 2) {
			MegaHolder3.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.4f, Pozicija.z));
		} else {
			MegaHolder4.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.4f, Pozicija.z));
		}

	}

	private void PostaviRaketu(Vector3 Pozicija)
	{
		if (tema == 0) {
			RaketeHolder1.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.4f, Pozicija.z));
		} else if (tema == 1) {
			RaketeHolder2.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.4f, Pozicija.z));
		} else if (tema == 2) {
			RaketeHolder3.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.4f, Pozicija.z));
		} else {
			RaketeHolder4.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.4f, Pozicija.z));
		}
	}
	
	/// <summary>
	/// Public, unlike most placers, so other scripts can place a Feder directly without any roll.
	/// </summary>
	public void PostaviFeder(Vector3 Pozicija)
	{
		if (tema == 0) {
			FederiHolder1.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else if (tema == 1) {
			FederiHolder2.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else if (tema == 2) {
			FederiHolder3.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else {
			FederiHolder4.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		}
	}

	private void PostaviTrampolinu(Vector3 Pozicija)
	{
		if (tema == 0) {
			TrampolineHolder1.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else if (tema == 1) {
			TrampolineHolder2.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else if (tema == 2) {
			TrampolineHolder3.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else {
			TrampolineHolder4.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		}
	}

	private void PostaviElisu(Vector3 Pozicija)
	{
		if (tema == 0) {
			EliseHolder1.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else if (tema == 1) {
			EliseHolder2.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else if (tema == 2) {
			EliseHolder3.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else {
			EliseHolder4.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		}
	}
	
	private void PostaviMagnet(Vector3 Pozicija)
	{
		if (tema == 0) {
			MagnetiHolder1.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else if (tema == 1) {
			MagnetiHolder2.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else if (tema == 2) {
			MagnetiHolder3.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else {
			MagnetiHolder4.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		}
	}

	private void PostaviStit(Vector3 Pozicija)
	{
		if (tema == 0) {
			StitoviHolder1.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else if (tema == 1) {
			StitoviHolder2.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else if (tema == 2) {
			StitoviHolder3.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else {
			StitoviHolder4.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		}
	}

	private void PostaviDupli(Vector3 Pozicija)
	{
		if (tema == 0) {
			DupliHolder1.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else if (tema == 1) {
			DupliHolder2.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else if (tema == 2) {
			DupliHolder3.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		} else {
			DupliHolder4.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.3f, Pozicija.z));
		}
	}

	/// <summary>
	/// Also public. Monsters sit 0.5 above the point, higher than any pickup.
	/// </summary>
	public void PostaviMonstera(Vector3 Pozicija)
	{
		if (tema == 0) {
			MonsteriHolder1.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.5f, Pozicija.z));
		} else if (tema == 1) {
			MonsteriHolder2.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.5f, Pozicija.z));
		} else if (tema == 2){
			MonsteriHolder3.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.5f, Pozicija.z));
		} else {
			MonsteriHolder4.NamestiNaPoziciji (new Vector3 (Pozicija.x, Pozicija.y + 0.5f, Pozicija.z));
		}
	}
}

/*
 * Drives a settings screen: on start and on each enable it reads the stored control mode, sound
 * and music flags and language, then shows the matching indicators and language slider position.
 * Update turns mouse input into taps by raycasting on press and on release, and acts only when
 * both hit the same named object. It also lets the user drag or arrow-step a horizontal language
 * slider. When the slider comes to rest, its slot picks the language, which is saved to
 * PlayerPrefs and passed on by SendMessage; PozicijaIdle, shared by input and easing, is the slot
 * index times 1.5.
 */
using UnityEngine;

public class SettingsEkran : MonoBehaviour {

	public GameObject ZelenoTilt;
	public GameObject ZelenoSwipe;
	public GameObject SoundOnGame;
	public GameObject SoundOffGame;
	public GameObject MusicOnGame;
	public GameObject MusicOffGame;
	public TextMesh ImeJezika;
	private string rez;
	private float PozicijaIdle;
	public Camera HudCamera;
	private float Vreme;
	public Transform HolderSlider;
	private float PocetnaMis;
	private float PocetnaSlider;
	private bool PoceoScroll;
	/// <summary>
	/// Display names and stored keys share indexes, so both arrays must keep the same length and
	/// order: an index found in the second is used to read the first.
	/// </summary>
	private string[] ImenaJezika=new string[]{"English","Bahasa Melayu","العربية","Polski","Nederlands","Dansk","Hrvatski","Srpski","ภาษาไทย","Tiếng Việt","Italiano","Türkçe","Deutsch","Français","Español","Português","Русский"};
	private string[] ImenaJezika2=new string[]{"Engleski","Malezijski","Arapski","Poljski","Holandski","Danski","Hrvatski","Srpski","Thai","Vijetnamski","Italijanski","Turski","Nemacki","Francuski","Spanski","Portugalski","Ruski"};
	/// <summary>
	/// True when the slider has settled and its language was applied; false makes Update keep
	/// easing toward PozicijaIdle and apply the language once it arrives.
	/// </summary>
	private bool PodesioJezik=true;
	private float granicaDole=-40;
	public static float GranicaGore=40;


	private void OnEnable() {
		GameObject.Find("GooglePlay").SendMessage("PromeniTekstove");


		// A stored value not found in ImenaJezika2, including an unset key, leaves index 0.
		string jez=PlayerPrefs.GetString("Jezik");
		int kojiJezik=0;
		for(int i=0;i<ImenaJezika2.Length;i++) {
			if(jez==ImenaJezika2[i]) {
				kojiJezik=i;
			}
		}
		PostaviZastave(kojiJezik);
	}

	public void ProveriZastave() {
		string jez=PlayerPrefs.GetString("Jezik");
		int kojiJezik=0;
		for(int i=0;i<ImenaJezika2.Length;i++) {
			if(jez==ImenaJezika2[i]) {
				kojiJezik=i;
			}
		}
		PostaviZastave(kojiJezik);
	}

	private void Start () {
		GameObject.Find("GooglePlay").SendMessage("PromeniTekstove");


		// Any value other than 2, including the default 0 for an unset key, shows tilt as
		// selected.
		if(PlayerPrefs.GetInt("Upravljanje")==2) {
			ZelenoTilt.SetActive(false);
			ZelenoSwipe.SetActive(true);
		} else {
			ZelenoTilt.SetActive(true);
			ZelenoSwipe.SetActive(false);
		}

		if(ZvuciSkripta.Muzika) {
			MusicOnGame.SetActive(true);
		} else {
			MusicOffGame.SetActive(true);
		}

		if(ZvuciSkripta.Zvuci) {
			SoundOnGame.SetActive(true);
		} else {
			SoundOffGame.SetActive(true);
		}


		string jez=PlayerPrefs.GetString("Jezik");
		int kojiJezik=0;
		for(int i=0;i<ImenaJezika2.Length;i++) {
			if(jez==ImenaJezika2[i]) {
				kojiJezik=i;
			}
		}
		PostaviZastave(kojiJezik);
	}

	/// <summary>
	/// Places the slider at once with no easing, at 1.5 units per index (index 3 sits at x 4.5),
	/// and shows that name without saving anything.
	/// </summary>
	private void PostaviZastave(int jez) {
		ImeJezika.text=ImenaJezika[jez];
		PozicijaIdle=jez*1.5f;
		HolderSlider.position=new Vector3(PozicijaIdle,HolderSlider.position.y,HolderSlider.position.z);
	}

	private void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)) {
			if(Komunikacija.Chartboost) {
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			} else {
				GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran","0");
			}
		}

		if(Input.GetMouseButtonDown(0)) {
			// The name hit on press is kept in rez so the release can check that the tap ended on
			// the same object.
			rez=RaycastFunct(Input.mousePosition);
			if(rez!=string.Empty) {
				AnimateButton(GameObject.Find(rez),1);
				if(rez=="Scroll") {
					Vreme=Time.realtimeSinceStartup;
					PocetnaSlider=HolderSlider.localPosition.x;
					// The drag start is recorded in world units at depth 10 from the HUD camera,
					// so the slider follows the pointer one to one.
					PocetnaMis=HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f)).x;
					PoceoScroll=true;
					PodesioJezik=false;
				}
			}
		} else if(Input.GetMouseButton(0)) {
			if(PoceoScroll) {
				// The new x is the start x plus how far the pointer has moved; MoveTowards caps
				// each frame's step at 0.4 units.
				float Pomeraj=PocetnaSlider-(PocetnaMis-HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f)).x);
				HolderSlider.localPosition=Vector3.MoveTowards(HolderSlider.localPosition,new Vector3(Pomeraj,HolderSlider.localPosition.y,HolderSlider.localPosition.z),0.4f);
			}
		} else if(Input.GetMouseButtonUp(0)) {
			if(PoceoScroll) {
				PoceoScroll=false;
				// Snaps to a multiple of 1.5, and the int cast truncates toward zero. At x 4.0,
				// kojaPoz is 2 and the offset 1.0 exceeds 0.75, so the rest is 4.5. At x -2.0,
				// kojaPoz is -1 and the offset -0.5 is within 0.75, so the rest is -1.5.
				int kojaPoz=(int)(HolderSlider.position.x/1.5f);
				if(Mathf.Abs(HolderSlider.position.x-(kojaPoz*1.5f))<0.75f) {
					PozicijaIdle=kojaPoz*1.5f;
				} else {
					if(HolderSlider.position.x-(kojaPoz*1.5f)>0.75f) {
						PozicijaIdle=(kojaPoz+1)*1.5f;
					} else {
						PozicijaIdle=(kojaPoz-1)*1.5f;
					}
				}
			}

			string rez2=RaycastFunct(Input.mousePosition);
			if(rez!=string.Empty) {
				AnimateButton(GameObject.Find(rez),2);
			}
			// Acts only when press and release hit the same object name.
			if(rez==rez2) {
				Debug.Log("button up "+rez2);
				if(rez2=="BackDugme") {
					GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran","0");
				} else if(rez2=="MusicDugme") {
					if(ZvuciSkripta.Muzika) {
						ZvuciSkripta.Muzika=false;
						MusicOnGame.SetActive(false);
						MusicOffGame.SetActive(true);

						GameObject.Find("ZvuciSve").SendMessage("IskljuciPozadinsku");
					} else {
						ZvuciSkripta.Muzika=true;
						MusicOnGame.SetActive(true);
						MusicOffGame.SetActive(false);

						GameObject.Find("ZvuciSve").SendMessage("UkljuciPozadinsku");
					}
				} else if(rez2=="SoundDugme") {
					if(ZvuciSkripta.Zvuci) {
						ZvuciSkripta.Zvuci=false;
						SoundOnGame.SetActive(false);
						SoundOffGame.SetActive(true);
						GameObject.Find("ZvuciSve").SendMessage("PromenioZvuk");
					} else {
						ZvuciSkripta.Zvuci=true;
						SoundOnGame.SetActive(true);
						SoundOffGame.SetActive(false);
						GameObject.Find("ZvuciSve").SendMessage("PromenioZvuk");
					}
				} else if(rez2=="StrelicaLevoDugme") {
					Debug.Log("pomeraj levo");
					// Arrows only move the target by one slot; the easing branch below applies the
					// language later.
					PozicijaIdle+=1.5f;
					PodesioJezik=false;
				} else if(rez2=="StrelicaDesnoDugme") {
					PozicijaIdle-=1.5f;
					PodesioJezik=false;
				} else if(rez2=="PlusDugme") {
					ShopCeo.KojiEkran=3;
					GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran","3");
				} else if(rez2=="TiltDugme") {
					ZelenoTilt.SetActive(true);
					ZelenoSwipe.SetActive(false);
					PlayerPrefs.SetInt("Upravljanje",1);
				} else if(rez2=="SwipeDugme") {
					ZelenoTilt.SetActive(false);
					ZelenoSwipe.SetActive(true);
					PlayerPrefs.SetInt("Upravljanje",2);
				} else if(rez2=="GoogleDugme") {
					GameObject.Find("GooglePlay").SendMessage("ToggleGoogle");
				}
			}
		} else if(!PoceoScroll&&!PodesioJezik) {
			// Moves 0.2 units per frame; once within 0.01 of the target, the language is applied
			// exactly once.
			HolderSlider.localPosition=Vector3.MoveTowards(HolderSlider.localPosition,new Vector3(PozicijaIdle,HolderSlider.localPosition.y,HolderSlider.localPosition.z),0.2f);
			if(Mathf.Abs(HolderSlider.localPosition.x-PozicijaIdle)>0.01f) {
				PodesioJezik=false;
			} else {
				if(!PodesioJezik) {
					PodesioJezik=true;
					PodesiJezik();
				}
			}
		}
	}

	private void PustiZvuk(int Zvuk) {
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",Zvuk);
	}

	private void PodesiJezik() {
		// Wraps the slot into the arrays so the slider cycles past either end. At -1.5 the slot is
		// -1, the C# remainder keeps that sign, and adding 17 gives 16. At 27 the slot is 18,
		// which gives 1.
		int kojaPoz=(int)(PozicijaIdle/1.5f);
		int kPoz=kojaPoz%ImenaJezika2.Length;
		if(kPoz<0) {
			kPoz+=ImenaJezika2.Length;
		}
		Debug.Log("jezik treba da bude: "+kPoz);
		ImeJezika.text=ImenaJezika[kPoz];
		// Sets the static language and persists it, then tells the XMLParser object to reload its
		// text.
		XMLParser.Jezik=ImenaJezika2[kPoz];
		PlayerPrefs.SetString("Jezik",ImenaJezika2[kPoz]);
		PlayerPrefs.Save();
		GameObject.Find("XMLParser").SendMessage("PromeniJezik");
	}

	private void AnimateButton(GameObject btn, int Onoff) {
		if(Onoff==1) {
			// Only objects whose names contain "Dugme" play sound 9 on press.
			if(btn.name.Contains("Dugme")) {
				PustiZvuk(9);
			}
		} else {
			if(btn.name.Contains("Dugme")) {
			}
		}
	}

	private string RaycastFunct(Vector3 tach) {
		RaycastHit objectHit;
		// Casts from the main camera, not HudCamera, up to 50 units, and returns the hit object's
		// name, or empty when nothing is hit.
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray,out objectHit,50f)) {
			return objectHit.transform.name;
		}
		return string.Empty;
	}
}

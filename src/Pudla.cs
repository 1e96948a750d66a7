/*
 * Drives the player character of a vertical jumping game and keeps the state of one run. Start
 * reads saved preferences for ability durations, control mode, character and theme, and must run
 * before any collision because it assigns the achievement tracker and the platform controller.
 * Trigger contacts are dispatched by collider name to bounces, pickups, monsters and death, which
 * set velocities, add points and start timed effects through Invoke and coroutines that flip
 * shared flags back later. FixedUpdate turns drag or tilt input into sideways motion with screen
 * wrap and asks the platform controller for more platforms every 5 units climbed. Pause, revive
 * and final death switch the body and collider off or on and save run statistics to PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Needs a Rigidbody2D and a BoxCollider2D on the same object, and at least two children, which are
/// turned 180 degrees around y to change facing.
/// </summary>
public class Pudla : MonoBehaviour
{
    /// <summary>
    /// Score of the current run; static, so it is reachable without an instance. Start sets it to
    /// 0, PovecajPoene adds to it, FixedUpdate shows it and PoginuoSiSkroz saves it.
    /// </summary>
    public static float PoeniBroj = 0;
    /// <summary>
    /// Stays true unless the "KrajIgre" trigger caused the death, and picks which death counter
    /// SacuvajVrednosti increments.
    /// </summary>
    private bool UbioGaMonster = true;
    /// <summary>
    /// Effect lengths in seconds; the 5 here holds only until UcitajTrajanja replaces each one from
    /// its table in Start.
    /// </summary>
    private float DuzinaMega = 5f;
    private float DuzinaStit = 5f;
    private float DuzinaMagnet = 5f;
    private float DuzinaDupli = 5f;
    private float DuzinaElisa = 5f;
    private float DuzinaRaketa = 5f;
    /// <summary>
    /// Indexed by the saved upgrade level, so level n gives 5 + n seconds and only levels 0 to 4
    /// fit these five-entry tables.
    /// </summary>
    private float[] DuzineMEGE = { 5f, 6f, 7f, 8f, 9f };
    private float[] DuzineSTITOVI = { 5f, 6f, 7f, 8f, 9f };
    private float[] DuzineMAGNETI = { 5f, 6f, 7f, 8f, 9f };
    private float[] DuzineDUPLI = { 5f, 6f, 7f, 8f, 9f };
    private float[] DuzineELISE = { 5f, 6f, 7f, 8f, 9f };
    private float[] DuzineRAKETE = { 5f, 6f, 7f, 8f, 9f };


    /// <summary>
    /// Record whether a looping sound belongs to a running effect, so Odpauziraj restarts only
    /// those loops.
    /// </summary>
    private bool ElisaZvukTraje;
    private bool RaketaZvukTraje;

    public GameObject MegaStartGame;
    public GameObject ResurectionText;
    public GameObject HeadStartText;
    public GameObject HoverManja;
    public GameObject HoverVeca;
    public bool Ozivljavanje;
    public GameObject HUD;
    /// <summary>
    /// Velocity saved by Pauziraj and put back by Odpauziraj, because pausing the run stops motion.
    /// </summary>
    private Vector2 BrzinaVel;
    public GameObject[] Teme;
    public GameObject[] TemeZZZ;
    public GameObject SliderCeo;
    public Transform SliderHolder;
    /// <summary>
    /// True when the saved "Upravljanje" preference is 2, which selects drag control; otherwise the
    /// device tilt steers.
    /// </summary>
    private bool Upravljanje;
    private bool MishDole;
    /// <summary>
    /// Sideways offset in world units applied in each fixed step.
    /// </summary>
    private float Pomeraj;
    private string rez;
    /// <summary>
    /// World x of the pointer at press time; drag distance is measured from it.
    /// </summary>
    private float PocetnaMis;

    /// <summary>
    /// Time.time at Start. It is scaled time, so time spent under timeScale 0 during a pause is not
    /// counted in the run duration.
    /// </summary>
    private float PocetnoVreme;
    private float KrajnjeVreme;

    /// <summary>
    /// Counts Feder bounces in a row; any other bounce or effect pickup clears PrethodniJeSpring,
    /// which restarts the count at 1 on the next spring.
    /// </summary>
    private int SpringsInRow;
    private bool PrethodniJeSpring;

    public Achievements AchGame;
    /// <summary>
    /// Current facing, flipped in FixedUpdate only when the smoothed direction crosses a small
    /// threshold.
    /// </summary>
    private bool Levo = true;

    /// <summary>
    /// Highest y reached; shown with two decimals and passed to Achievements truncated to an int.
    /// </summary>
    private float maxVisina;
    public GameObject PauzaEkran;
    public GameObject ReviveEkran;
    public GameObject GameOverEkran;

    public GameObject ManjaPudla;
    public GameObject VecaPudla;
    /// <summary>
    /// While true, landings accept twice the horizontal distance, the collider is widened, and
    /// monster contact never stomps but awards points instead of killing.
    /// </summary>
    public bool MegaPokupljenBre;

    public GameObject Stit;
    public GameObject Stit2;
    /// <summary>
    /// While true, touching a monster awards points instead of ending the run; Ozivi and MegaStart
    /// also set it for their two seconds.
    /// </summary>
    public bool PokupljenStit;

    public GameObject MagnetEff;
    public GameObject MagnetEff2;
    public bool Magnet;
    public GameObject MagnetColl;

    public GameObject DupliEff;
    public bool Dupli;

    public bool ElisaUkljucena;
    public GameObject ElisaGame;
    public GameObject ElisaGame2;

    public bool RaketaAktivna;
    public GameObject Zmaj1;
    public GameObject Zmaj2;
    /// <summary>
    /// Short lockouts after a spring bounce; while either one is set, further springs, monsters and
    /// MegaSize pickups are ignored.
    /// </summary>
    public bool FederAktivan;
    public bool OdskocnaAktivna;

    public TextMesh PoeniText;
    private float PoeniPom;
    public TextMesh VisinaText;
    /// <summary>
    /// Time of the last text refresh, which FixedUpdate limits to about once per 0.3 seconds.
    /// </summary>
    private float vreme;

    /// <summary>
    /// Static flag, true from a Raketa or Elisa pickup until that effect's flight time ends.
    /// </summary>
    public static bool ZmajKoske;
    /// <summary>
    /// Static flag, true both when dead and when paused; it stops movement input and blocks another
    /// pause.
    /// </summary>
    public static bool Mrtav;
    /// <summary>
    /// World x of the left screen edge; its negation is used as the right edge for wrapping.
    /// </summary>
    private float Granica;
    private float Direction;
    /// <summary>
    /// Height of the last platform that gave points; starting at -10 lets the first landings score.
    /// </summary>
    private float PozicijaPrethodnaPlatforma = -10f;
    private int brojSkokaNaGore;
    /// <summary>
    /// Height at which the platform controller was last asked to build; another request follows
    /// once the player is more than 5 above it.
    /// </summary>
    private float PozicijaZaPravljenje;
    public KontrolaPlatformi Kontrola;
    /// <summary>
    /// One platform controller per theme, chosen in Start by the saved theme index.
    /// </summary>
    public KontrolaPlatformi[] SveKontrole;

    /// <summary>
    /// Static copy of the selected character index, set in OnEnable, which runs before Start.
    /// </summary>
    public static int BrojkaZaAnimator;
    /// <summary>
    /// Selected character index read in Start: 1 bounces on PlatformaLazna, 2 survives monster
    /// contact, 3 gets the head start, 4 gets one free revive per run.
    /// </summary>
    private int BrojkaPudlica;
    /// <summary>
    /// Free revives used in this run; character 4 gets one only while this is 0.
    /// </summary>
    private int BrojSmrtiPartija;


    /// <summary>
    /// Also makes the first child active, which the facing logic later rotates.
    /// </summary>
    private void OnEnable()
    {
        BrojkaZaAnimator = PlayerPrefs.GetInt("OdabranaPudla");
        transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// Turns each saved level into a duration: for example "NivoStit" = 2 picks DuzineSTITOVI[2] =
    /// 7 seconds. A missing key reads as 0 and gives 5 seconds.
    /// </summary>
    private void UcitajTrajanja()
    {
        int BrojacMegi = PlayerPrefs.GetInt("NivoMega");
        int BrojacStitova = PlayerPrefs.GetInt("NivoStit");
        int BrojacMagneta = PlayerPrefs.GetInt("NivoMagnet");
        int BrojacDupli = PlayerPrefs.GetInt("NivoDupli");
        int BrojacElisa = PlayerPrefs.GetInt("NivoElisa");        
        int BrojacRaketa = PlayerPrefs.GetInt("NivoRaketa");

        DuzinaMega = DuzineMEGE[BrojacMegi];
        DuzinaStit = DuzineSTITOVI[BrojacStitova];
        DuzinaMagnet = DuzineMAGNETI[BrojacMagneta];
        DuzinaDupli = DuzineDUPLI[BrojacDupli];
        DuzinaElisa = DuzineELISE[BrojacElisa];
        DuzinaRaketa = DuzineRAKETE[BrojacRaketa];
    }

    /// <summary>
    /// Finds the sound object by name on every call and passes the theme index on by SendMessage.
    /// </summary>
    void PustiPozadinsku(int Poz)
    {
        GameObject.Find("ZvuciSve").SendMessage("PromeniPozadinsku", Poz);
    }   

    /// <summary>
    /// Theme index selects the background sound, the platform controller and one entry from each
    /// theme array, so every array needs an entry for each saved theme.
    /// </summary>
    void Start()
    {
        GameObject.Find("Komunikacija").SendMessage("PrekiniReklame");
        BrojkaPudlica = PlayerPrefs.GetInt("OdabranaPudla");
        UcitajTrajanja();
        // Character 3 starts the run with MegaStart's upward launch and its two-second guard.
        if (BrojkaPudlica == 3)
        {
            HeadStartText.SetActive(true);
            MegaStart();
        }

        BrzinaVel = new Vector2(0f, 0f);
        PoeniBroj = 0;
        ZmajKoske = false;
        if (PlayerPrefs.GetInt("Upravljanje") == 2)
        {
            Upravljanje = true;
        }
        int tema = PlayerPrefs.GetInt("OdabranaTema");

        PustiPozadinsku(tema);

        Kontrola = SveKontrole[tema];
        Teme[tema].SetActive(true);
        TemeZZZ[tema].SetActive(true);

        AchGame = GameObject.Find("Achievements").GetComponent<Achievements>();
        AchGame.UcitajPodatke();
        // The screen origin is the bottom-left corner, so its world x is the left edge used for
        // wrapping.
        Granica = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
        // Marks the run start for the duration saved in SacuvajVrednosti.
        PocetnoVreme = Time.time;
    }

    /// <summary>
    /// Dispatches on the collider's name, and only the first matching branch runs. A landing needs
    /// the body falling, the object at least 0.2 below the player's pivot, and a horizontal gap
    /// under 0.6 (1.2 with Mega). Example: player at (0, 5), platform at (0.5, 4.7): 4.7 &lt; 4.8
    /// and 0.5 &lt; 0.6, so it bounces.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "PlatformaDete" || other.name == "PlatformaDetePomeranje" ||
            other.name == "PlatformaPrekidac" || other.name == "PlatformaPojavljivanje" ||
            other.name == "PlatformaDetePomeranje2" || other.name == "PlatformaDeteLevo" ||
            other.name == "PlatformaDeteGore" || other.name == "PlatformaDeteNestaje" ||
            other.name == "PlatformaKadSkocis")
        {
            {
                if (GetComponent<Rigidbody2D>().velocity.y < 0)
                {
                    if
                    (
                        (!MegaPokupljenBre && other.transform.position.y < transform.position.y - 0.20f && Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f) ||
                        (MegaPokupljenBre && other.transform.position.y < transform.position.y - 0.20f && Mathf.Abs(other.transform.position.x - transform.position.x) < 1.2f)
                    )
                    {
                        PrethodniJeSpring = false;
                        // Points only when the platform is more than 2 above the last scoring one.
                        // Example: last at 10, platform at 12.5 gives 10.5 > 10 and scores 20; a
                        // platform at 11 gives 9, so it bounces without points.
                        if (other.transform.position.y - 2 > PozicijaPrethodnaPlatforma)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 13.7f);
                            PozicijaPrethodnaPlatforma = other.transform.position.y;
                            PovecajPoene(20);
                            PustiZvuk(3);
                        }
                        else
                        {
                            PrethodniJeSpring = false;
                            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 13.7f);
                            brojSkokaNaGore = 0;
                            PustiZvuk(3);
                        }

                        // Platform-specific bonuses and messages come on top of the bounce and any
                        // base points above.
                        if (other.name == "PlatformaPrekidac")
                        {
                            PovecajPoene(21);
                            other.transform.parent.gameObject.SendMessage("PromeniStanje");
                        }
                        else if (other.name == "PlatformaPojavljivanje")
                        {
                            PovecajPoene(52); // neka stavim 52 sto je u dobrim decimalama!
                            other.transform.parent.gameObject.SendMessage("SkocioNaMene");
                        }
                        else if (other.name == "PlatformaDetePomeranje")
                        {
                            PovecajPoene(100);
                            other.transform.parent.gameObject.SendMessage("SkocioNaMene");
                        }
                        else if (other.name == "PlatformaDete")
                        {
                            AchGame.SkocioStatic();
                        }
                        else if (other.name == "PlatformaDeteLevo")
                        {
                            AchGame.SkocioUnsteady();
                        }
                        else if (other.name == "PlatformaDeteGore")
                        {
                            AchGame.SkocioUnsteady();
                        }
                        else if (other.name == "PlatformaDeteNestaje")
                        {
                            other.transform.parent.SendMessage("UgasiSeSkocio");
                        }
                        else if (other.name == "PlatformaKadSkocis")
                        {
                            other.transform.parent.gameObject.SetActive(false);
                        }

                    }
                }

            }
        }
        else if (other.name == "PlatformaLazna")
        {
            if (GetComponent<Rigidbody2D>().velocity.y < 0)
            {
                if (other.transform.position.y < transform.position.y - 0.20f)
                {
                    if (Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f)
                    {
                        if (BrojkaPudlica == 1)
                        {
                            PrethodniJeSpring = false;
                            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 13.7f);
                            brojSkokaNaGore = 0;
                            PustiZvuk(3);
                        }
                        else
                        {
                            PrethodniJeSpring = false;
                            PovecajPoene(8);
                            other.GetComponent<Animator>().SetTrigger("Pukni");
                            AchGame.PolomioPlatformu();
                            PustiZvuk(12);
                        }
                    }
                }
            }
        }
        else if (other.name == "Feder" && !RaketaAktivna && !ElisaUkljucena && !FederAktivan && !OdskocnaAktivna)
        {
            if (GetComponent<Rigidbody2D>().velocity.y < 0)
            {
                if (other.transform.position.y < transform.position.y - 0.20f)
                {
                    if (Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f)
                    {
                        // The count reaches 3 and then 5 only through consecutive springs; each
                        // value is reported once as it is passed.
                        if (PrethodniJeSpring)
                        {
                            SpringsInRow++;
                            if (SpringsInRow == 5)
                            {
                                AchGame.Jump5SpringsRow();
                            }
                            else if (SpringsInRow == 3)
                            {
                                AchGame.Jump3SpringsRow();
                            }
                        }
                        else
                        {
                            SpringsInRow = 1;
                        }
                        PrethodniJeSpring = true;
                        PovecajPoene(34);
                        // Lockout cleared after 1.1 seconds by the Feder coroutine; the launch
                        // speed is 21 against 13.7 for a platform.
                        FederAktivan = true;
                        other.GetComponent<Animator>().SetTrigger("Skocio");
                        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 21f);
                        StartCoroutine(Feder());
                        PustiZvuk(7);
                    }
                }
            }
        }
        else if (other.name == "Odskocna" && !RaketaAktivna && !ElisaUkljucena && !FederAktivan && !OdskocnaAktivna)
        {
            if (GetComponent<Rigidbody2D>().velocity.y < 0)
            {
                if (other.transform.position.y < transform.position.y - 0.20f)
                {
                    if (Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f)
                    {
                        PrethodniJeSpring = false;
                        PovecajPoene(60);
                        // Lockout cleared after 1.5 seconds by Odskocna; launch speed 30.
                        OdskocnaAktivna = true;
                        other.GetComponent<Animator>().SetTrigger("Skocio");
                        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 30f);
                        StartCoroutine(Odskocna());
                        PustiZvuk(6);
                    }
                }
            }
        }
        else if (other.name == "Raketa" && !RaketaAktivna && !ElisaUkljucena)
        {
            PrethodniJeSpring = false;
            RaketaAktivna = true;
            ZmajKoske = true;
            Zmaj1.SetActive(true);
            Zmaj2.SetActive(true);
            other.gameObject.SetActive(false);
            StartCoroutine(Raketa());
            AchGame.PokupioJetPack();
            PustiLoop(2);
            RaketaZvukTraje = true;
        }
        else if (other.name == "Elisa" && !RaketaAktivna && !ElisaUkljucena)
        {
            PrethodniJeSpring = false;
            ElisaUkljucena = true;
            ZmajKoske = true;
            other.gameObject.SetActive(false);
            StartCoroutine(Elisa());
            AchGame.PokupioProppelerHat();
            PustiLoop(0);
            ElisaZvukTraje = true;
        }
        else if (other.name == "KrajIgre")
        {
            UbioGaMonster = false;
            PoginuoSi();
            other.transform.Translate(0, -5f, 0);
        }
        else if (other.name == "Koska")
        {
            PovecajPoene(2);
            if (Mathf.Abs(other.transform.position.y - transform.position.y) < 1f ||
            Mathf.Abs(other.transform.position.x - transform.position.x) < 1f)
            {
                other.SendMessage("PokupioTeBezMagnet");
            }
            else
                other.SendMessage("PokupioTe", transform);
        }
        else if (other.name == "Monster")
        {
            if (!RaketaAktivna && !OdskocnaAktivna && !FederAktivan && !ElisaUkljucena)
            {
                if (GetComponent<Rigidbody2D>().velocity.y < 0)
                {
                    if ((!MegaPokupljenBre && other.transform.position.y < transform.position.y - 0.05f && Mathf.Abs(other.transform.position.x - transform.position.x) < 0.7f))

                    {
                        PrethodniJeSpring = false;
                        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 13.7f);
                        PovecajPoene(24);
                        PustiZvuk(14);
                        other.transform.parent.gameObject.SetActive(false);
                    }
                    else if (PokupljenStit || MegaPokupljenBre || BrojkaPudlica == 2)
                    {
                        Debug.Log("UbijMonstera");
                        PovecajPoene(11);
                    }
                    else
                    {
                        Debug.Log("KrajIgre");
                        PoginuoSi();
                    }
                }
                else if (PokupljenStit || BrojkaPudlica == 2 || MegaPokupljenBre)
                {
                    PovecajPoene(11);
                }
                else
                {
                    Debug.Log("KrajIgre");
                    PoginuoSi();
                }

            }
        }
        else if (other.name == "MegaSize" && !RaketaAktivna && !ElisaUkljucena && !FederAktivan && !OdskocnaAktivna)
        {
            PovecajPoene(15);
            other.gameObject.SetActive(false);
            MegaPokupljen();
        }
        else if (other.name == "Stit")
        {
            PovecajPoene(15);
            other.gameObject.SetActive(false);
            StitPokupljen();
        }
        else if (other.name == "Magnet")
        {
            PovecajPoene(15);
            other.gameObject.SetActive(false);
            MagnetPokupljen();
        }
        else if (other.name == "DupliPoeni")
        {
            PovecajPoene(15);
            other.gameObject.SetActive(false);
            DupliPokupljen();
        }
    }

    /// <summary>
    /// Clears the Odskocna lockout 1.5 seconds after the bounce.
    /// </summary>
    IEnumerator Odskocna()
    {
        yield return new WaitForSeconds(1.5f);
        OdskocnaAktivna = false;
    }

    /// <summary>
    /// Clears the Feder lockout 1.1 seconds after the bounce.
    /// </summary>
    IEnumerator Feder()
    {
        yield return new WaitForSeconds(1.1f);
        FederAktivan = false;
    }

    /// <summary>
    /// Doubling applies through PovecajPoene until PrekiniDupli runs DuzinaDupli seconds later.
    /// </summary>
    private void DupliPokupljen()
    {
        Dupli = true;
        DupliEff.SetActive(true);
        Invoke("PrekiniDupli", DuzinaDupli);
    }

    private void PrekiniDupli()
    {
        Dupli = false;
        DupliEff.SetActive(false);
    }

    /// <summary>
    /// A new pickup while active cancels the pending end and the blink, so the timer starts over.
    /// StopCoroutine with a name only stops coroutines started with that name, which is why the
    /// string form is used. Example with 7 seconds: blinking starts at 6 s and ends at 6.8 s,
    /// before the effect ends at 7 s.
    /// </summary>
    private void MagnetPokupljen()
    {
        if (Magnet)
        {
            CancelInvoke("PrekiniMagnet");
            StopCoroutine("PrekidajMagnet");
        }
        Magnet = true;
        MagnetEff.SetActive(true);
        MagnetEff2.SetActive(true);
        MagnetColl.SetActive(true);
        StartCoroutine("PrekidajMagnet", DuzinaMagnet - 1f);
        Invoke("PrekiniMagnet", DuzinaMagnet);
    }

    /// <summary>
    /// Blinks the effect objects with gaps of 0.1, 0.1, 0.2, 0.2 and 0.2 seconds and leaves them
    /// visible; PrekiniMagnet then hides them.
    /// </summary>
    IEnumerator PrekidajMagnet(float cekanje)
    {
        yield return new WaitForSeconds(cekanje);
        MagnetEff.SetActive(false);
        MagnetEff2.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        MagnetEff.SetActive(true);
        MagnetEff2.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        MagnetEff.SetActive(false);
        MagnetEff2.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        MagnetEff.SetActive(true);
        MagnetEff2.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        MagnetEff.SetActive(false);
        MagnetEff2.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        MagnetEff.SetActive(true);
        MagnetEff2.SetActive(true);
    }

    /// <summary>
    /// Switching MagnetColl off ends the attraction area along with the visuals.
    /// </summary>
    private void PrekiniMagnet()
    {
        Magnet = false;
        MagnetColl.SetActive(false);
        MagnetEff.SetActive(false);
        MagnetEff2.SetActive(false);
    }

    /// <summary>
    /// Same restart rule as MagnetPokupljen: a repeat pickup resets the end time and the blink.
    /// </summary>
    private void StitPokupljen()
    {
        if (PokupljenStit)
        {
            CancelInvoke("PrekiniStit");
            StopCoroutine("PrekidajStit");
        }
        PokupljenStit = true;
        Stit.SetActive(true);
        Stit2.SetActive(true);
        StartCoroutine("PrekidajStit", DuzinaStit - 1f);
        Invoke("PrekiniStit", DuzinaStit);
    }

    /// <summary>
    /// Same blink pattern as PrekidajMagnet, 0.8 seconds in total, ending with the shield visible.
    /// </summary>
    IEnumerator PrekidajStit(float cekanje)
    {
        yield return new WaitForSeconds(cekanje);
        Stit.SetActive(false);
        Stit2.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Stit.SetActive(true);
        Stit2.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Stit.SetActive(false);
        Stit2.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        Stit.SetActive(true);
        Stit2.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        Stit.SetActive(false);
        Stit2.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        Stit.SetActive(true);
        Stit2.SetActive(true);
    }

    private void PrekiniStit()
    {
        PokupljenStit = false;
        Stit.SetActive(false);
        Stit2.SetActive(false);
    }

    /// <summary>
    /// The collider grows from 0.73 to 2.86 wide to match the larger sprite. Blinking starts 0.5
    /// seconds before the end and lasts 0.4 seconds, so with 5 seconds it runs from 4.5 s to 4.9 s.
    /// </summary>
    private void MegaPokupljen()
    {
        if (MegaPokupljenBre)
        {
            CancelInvoke("PrekiniMega");
            StopCoroutine("PrekidajMega");
        }
        MegaPokupljenBre = true;
        VecaPudla.SetActive(true);
        ManjaPudla.SetActive(false);
        GetComponent<BoxCollider2D>().size = new Vector2(2.86f, 0.16f);
        StartCoroutine("PrekidajMega", DuzinaMega - 0.5f);
        Invoke("PrekiniMega", DuzinaMega);
    }

    /// <summary>
    /// Alternates the large and small sprites every 0.1 seconds, ending on the small one just
    /// before PrekiniMega restores the collider.
    /// </summary>
    IEnumerator PrekidajMega(float cekanje)
    {
        yield return new WaitForSeconds(cekanje);
        VecaPudla.SetActive(false);
        ManjaPudla.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        VecaPudla.SetActive(true);
        ManjaPudla.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        VecaPudla.SetActive(false);
        ManjaPudla.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        VecaPudla.SetActive(true);
        ManjaPudla.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        VecaPudla.SetActive(false);
        ManjaPudla.SetActive(true);
    }

    /// <summary>
    /// Resets the collider to the normal width set in MegaPokupljen.
    /// </summary>
    private void PrekiniMega()
    {
        MegaPokupljenBre = false;
        VecaPudla.SetActive(false);
        ManjaPudla.SetActive(true);
        GetComponent<BoxCollider2D>().size = new Vector2(0.73f, 0.16f);
    }

    /// <summary>
    /// With gravity at 0 the body keeps the upward speed of 15 for DuzinaElisa seconds. After
    /// gravity returns, ElisaUkljucena stays true another 0.5 seconds, so the booster guards still
    /// hold while the player starts to fall.
    /// </summary>
    IEnumerator Elisa()
    {
        ElisaGame.SetActive(true);
        ElisaGame2.SetActive(true);
        GetComponent<Rigidbody2D>().gravityScale = 0f;
        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 15f);
        StartCoroutine("PrekidajElisu", DuzinaElisa - 1f);
        yield return new WaitForSeconds(DuzinaElisa);
        ElisaGame.SetActive(false);
        ElisaGame2.SetActive(false);
        ZmajKoske = false;
        GetComponent<Rigidbody2D>().gravityScale = 1f;
        ElisaZvukTraje = false;
        ZaustaviLoop(0);
        yield return new WaitForSeconds(0.5f);
        ElisaUkljucena = false;
    }

    /// <summary>
    /// Starts one second before the flight ends, and its 0.8-second pattern finishes before Elisa
    /// hides the objects.
    /// </summary>
    IEnumerator PrekidajElisu(float cekanje)
    {
        yield return new WaitForSeconds(cekanje);
        ElisaGame.SetActive(false);
        ElisaGame2.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        ElisaGame.SetActive(true);
        ElisaGame2.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        ElisaGame.SetActive(false);
        ElisaGame2.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        ElisaGame.SetActive(true);
        ElisaGame2.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        ElisaGame.SetActive(false);
        ElisaGame2.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        ElisaGame.SetActive(true);
        ElisaGame2.SetActive(true);
    }

    /// <summary>
    /// Constant upward speed of 25 without gravity for DuzinaRaketa seconds. The blink runs after
    /// the flight and the loop sound end, and RaketaAktivna is cleared only after it, about 0.4
    /// seconds later.
    /// </summary>
    IEnumerator Raketa()
    {
        GetComponent<Rigidbody2D>().gravityScale = 0f;
        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 25f);
        yield return new WaitForSeconds(DuzinaRaketa);
        ZmajKoske = false;
        GetComponent<Rigidbody2D>().gravityScale = 1f;
        RaketaZvukTraje = false;
        ZaustaviLoop(2);
        Zmaj1.SetActive(false);
        Zmaj2.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Zmaj1.SetActive(true);
        Zmaj2.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Zmaj1.SetActive(false);
        Zmaj2.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Zmaj1.SetActive(true);
        Zmaj2.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        RaketaAktivna = false;
        Zmaj1.SetActive(false);
        Zmaj2.SetActive(false);
    }

    /// <summary>
    /// Example: 20 points with Dupli active adds 40.
    /// </summary>
    public void PovecajPoene(int brojka)
    {
        if (Dupli)
        {
            PoeniBroj += 2 * brojka;
        }
        else
        {
            PoeniBroj += brojka;
        }
    }

    /// <summary>
    /// Pausing the app pauses the run unless Mrtav is already set by death or a pause.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused && !Mrtav)
        {
            Pauziraj();
        }
    }

    /// <summary>
    /// Button down and up are read here because they are true only for the single frame they
    /// happen, which a fixed step can miss.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && !Mrtav)
        {
            Pauziraj();
        }

        if (Input.GetMouseButtonDown(0) && Upravljanje)
        {
            rez = RaycastFunct(Input.mousePosition);
            Debug.Log(rez);
            // Dragging starts only when the press hits the object named PozadinaSve; the slider
            // appears at the press point.
            if (rez == "PozadinaSve")
            {
                SliderCeo.SetActive(true);
                SliderCeo.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
                MishDole = true;
                PocetnaMis = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f)).x;
            }
        }
        // Release hides the slider and recentres its knob, which makes FixedUpdate set Pomeraj to
        // 0.
        if (Input.GetMouseButtonUp(0) && Upravljanje)
        {
            MishDole = false;
            SliderCeo.SetActive(false);
            SliderHolder.localPosition = new Vector3(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// Movement and text updates stop while Mrtav is set; the build check at the end runs in every
    /// case.
    /// </summary>
    void FixedUpdate()
    {
        if (!Mrtav)
        {
            if ((Time.time) > (vreme + 0.3f))
            {
                vreme = Time.time;
                if (maxVisina < transform.position.y)
                {
                    maxVisina = transform.position.y;
                    // "F" format gives two decimals, for example 12.5 shows as 12.50.
                    VisinaText.text = maxVisina.ToString("F");
                }
                PoeniText.text = PoeniBroj.ToString();
            }

            if (Upravljanje)
            {
                if (MishDole)
                {
                    float TrenutnaMis = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f)).x;
                    // Knob offset is the drag distance limited to ±0.75. Speed is the drag
                    // distance divided by 25, capped at ±0.8: a 5-unit drag moves 0.2 per step.
                    SliderHolder.localPosition = new Vector3(Mathf.Clamp(TrenutnaMis - PocetnaMis, -0.75f, 0.75f), 0f, 0f);
                    Pomeraj = ((TrenutnaMis - PocetnaMis) / 25f);
                    Pomeraj = Mathf.Clamp(Pomeraj, -0.8f, 0.8f);
                }
                else
                {
                    Pomeraj = 0;
                }
            }
            else
            {
                Vector3 move = Vector3.zero;
                move.z = Input.acceleration.x;

                // After normalizing, the tilt value is at most 1 in size, so move.z / 6 stays
                // within ±0.167 and the ±0.8 clamp does not cut it. Example: tilt 0.6 moves 0.1
                // per step.
                if (move.sqrMagnitude > 1)
                    move.Normalize();

                Pomeraj = Mathf.Clamp(move.z / 6f, -0.8f, 0.8f);
            }

            // The smoothed value only decides facing, with the ±0.005 threshold keeping tiny input
            // from flipping the sprite; the position moves by the raw Pomeraj.
            Direction = Mathf.Lerp(Direction, Pomeraj, 0.2f);
            transform.Translate(Pomeraj, 0, 0);
            if (Direction < -0.005f && !Levo)
            {
                Levo = true;
                transform.GetChild(0).Rotate(0f, 180f, 0f);
                transform.GetChild(1).Rotate(0f, 180f, 0f);
            }
            else if (Direction > 0.005f && Levo)
            {
                Levo = false;
                transform.GetChild(0).Rotate(0f, 180f, 0f);
                transform.GetChild(1).Rotate(0f, 180f, 0f);
            }

            // Leaving one side of the screen places the player on the other edge at the same
            // height.
            if (transform.position.x < Granica)
            {
                transform.position = new Vector3(-Granica, transform.position.y, transform.position.z);
            }
            else if (transform.position.x > -Granica)
            {
                transform.position = new Vector3(Granica, transform.position.y, transform.position.z);
            }

            // Feeds vertical speed to the animator of whichever sprite is currently shown.
            if (MegaPokupljenBre)
            {
                VecaPudla.GetComponent<Animator>().SetFloat("Brzina", GetComponent<Rigidbody2D>().velocity.y);
            } 
            else
            {
                ManjaPudla.GetComponent<Animator>().SetFloat("Brzina", GetComponent<Rigidbody2D>().velocity.y);
            }
        }

        // Example: stored height 0 and the player reaches 5.3, so the controller gets 0 and the
        // next request waits for a height above 10.3.
        if (transform.position.y > PozicijaZaPravljenje + 5f)
        {
            float PozicijaPrethodnog = PozicijaZaPravljenje;
            PozicijaZaPravljenje = transform.position.y;
            Kontrola.Presao5Metra(PozicijaPrethodnog);
        }
    }

    /// <summary>
    /// Casts a 3D physics ray of length 30 from the camera through the screen point and returns the
    /// name of the first hit, or an empty string; only objects with 3D colliders can be hit.
    /// </summary>
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit Pogodjen;
        Ray Zrak = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(Zrak, out Pogodjen, 30))
        {
            return Pogodjen.transform.name;
        }
        return string.Empty;
    }

    /// PUBLIC SEKCIJA
    public void PoginuoSi()
    {
        if (BrojkaPudlica == 4 && BrojSmrtiPartija == 0)
        {
            BrojSmrtiPartija = 1;
            Ozivi();
        }
        else
        {
            HUD.SetActive(false);
            GetComponent<Rigidbody2D>().isKinematic = true;
            Debug.Log("Poginuo privremeno");
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<Rigidbody2D>().gravityScale = 0f;
            Mrtav = true;
            ReviveEkran.SetActive(true);
        }
    }

    /// <summary>
    /// Scores are truncated to int. The leaderboard message and the best-score key are updated only
    /// when this run beats the saved best.
    /// </summary>
    public void PoginuoSiSkroz()
    {
        Achievements AchPoginuo = GameObject.Find("Achievements").GetComponent<Achievements>();

        AchPoginuo.Poginuo((int)maxVisina, SveKoske.BrojKoske);
        GetComponent<Rigidbody2D>().isKinematic = true;
        Debug.Log("Poginuo");
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Rigidbody2D>().gravityScale = 0f;
        Mrtav = true;

        PlayerPrefs.SetInt("LastScore", (int)PoeniBroj);
        if ((int)PoeniBroj > PlayerPrefs.GetInt("PoeniBroj"))
        {
            GameObject.Find("Komunikacija").SendMessage("GoogleLeaderboard", (int)PoeniBroj);
            PlayerPrefs.SetInt("PoeniBroj", (int)PoeniBroj);
        }
        SacuvajVrednosti();
    }

    /// <summary>
    /// Running average: with an average of 100 over 3 games and a new score of 200, the count
    /// becomes 4 and the average (100 × 3 + 200) / 4 = 125.
    /// </summary>
    public void SacuvajVrednosti()
    {
        KrajnjeVreme = Time.time;
        float TrajanjeIgre = KrajnjeVreme - PocetnoVreme;
        float LongestPlayTime = PlayerPrefs.GetFloat("LongestPlayTime");
        if (TrajanjeIgre > LongestPlayTime)
            PlayerPrefs.SetFloat("LongestPlayTime", TrajanjeIgre);
        int TotalGamesPlayed = PlayerPrefs.GetInt("TotalGamesPlayed");
        TotalGamesPlayed++;
        PlayerPrefs.SetInt("TotalGamesPlayed", TotalGamesPlayed);
        float TotalPlayTime = PlayerPrefs.GetFloat("TotalPlayTime");
        TotalPlayTime += TrajanjeIgre;
        PlayerPrefs.SetFloat("TotalPlayTime", TotalPlayTime);
        PlayerPrefs.SetFloat("LastPlayTime", TrajanjeIgre);
        float AverageScore = PlayerPrefs.GetFloat("AverageScore");
        float aux = AverageScore * (TotalGamesPlayed - 1);
        aux += PoeniBroj;
        PlayerPrefs.SetFloat("AverageScore", aux / TotalGamesPlayed);
        if (UbioGaMonster)
        {
            int JumpedInMonster = PlayerPrefs.GetInt("JumpedInMonster");
            JumpedInMonster++;
            PlayerPrefs.SetInt("JumpedInMonster", JumpedInMonster);
        }
        else
        {
            int MissedPlatform = PlayerPrefs.GetInt("MissedPlatform");
            MissedPlatform++;
            PlayerPrefs.SetInt("MissedPlatform", MissedPlatform);
        }

        GameObject.Find("GooglePlay").SendMessage("SacuvajStanje");
    }

    /// <summary>
    /// timeScale 0 stops physics, so the velocity is saved first; Mrtav stops input and makes a
    /// second Escape or app pause do nothing.
    /// </summary>
    public void Pauziraj()
    {
        GameObject.Find("ZvuciSve").SendMessage("ZaustaviSveLoopove");
        HUD.SetActive(false);
        BrzinaVel = new Vector2(GetComponent<Rigidbody2D>().velocity.x, GetComponent<Rigidbody2D>().velocity.y);
        Debug.Log("Pauzirano");
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        Mrtav = true;
        this.PauzaEkran.SetActive(true);
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Resumes loop sounds only for effects still running, then restores time, collider and the
    /// saved velocity.
    /// </summary>
    public void Odpauziraj()
    {
        if (ElisaZvukTraje)
            PustiLoop(0);
        if (RaketaZvukTraje)
            PustiLoop(2);
        Time.timeScale = 1f;
        HUD.SetActive(true);
        this.PauzaEkran.SetActive(false);
        Mrtav = false;
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        GetComponent<Rigidbody2D>().velocity = BrzinaVel;
    }

    /// <summary>
    /// Gives two seconds of monster immunity through PokupljenStit together with a launch of 40
    /// upward; KrajOzivljavanje removes both the guard and the indicators.
    /// </summary>
    public void Ozivi()
    {
        Ozivljavanje = true;
        PokupljenStit = true;
        HoverManja.SetActive(true);
        HoverVeca.SetActive(true);
        ResurectionText.SetActive(true);
        HUD.SetActive(true);
        PustiZvuk(5);
        Mrtav = false;
        GetComponent<Rigidbody2D>().gravityScale = 1f;
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        GetComponent<Rigidbody2D>().isKinematic = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 40f);
        StartCoroutine("KrajOzivljavanje");
    }

    /// <summary>
    /// Same launch and two-second guard as Ozivi, with its own indicator and sound; called from
    /// Start for character 3.
    /// </summary>
    public void MegaStart()
    {
        Ozivljavanje = true;
        PokupljenStit = true;
        MegaStartGame.SetActive(true);
        HUD.SetActive(true);
        PustiZvuk(13);
        Mrtav = false;
        GetComponent<Rigidbody2D>().gravityScale = 1f;
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        GetComponent<Rigidbody2D>().isKinematic = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 40f);
        StartCoroutine("KrajMegaStart");
    }

    /// <summary>
    /// Ends the head-start guard two seconds after MegaStart.
    /// </summary>
    IEnumerator KrajMegaStart()
    {
        yield return new WaitForSeconds(2f);
        MegaStartGame.SetActive(false);
        HeadStartText.SetActive(false);
        Ozivljavanje = false;
        PokupljenStit = false;
    }

    /// <summary>
    /// Ends the revive guard two seconds after Ozivi.
    /// </summary>
    IEnumerator KrajOzivljavanje()
    {
        yield return new WaitForSeconds(2f);
        HoverManja.SetActive(false);
        HoverVeca.SetActive(false);
        ResurectionText.SetActive(false);
        Ozivljavanje = false;
        PokupljenStit = false;
    }

    /// <summary>
    /// Like the other sound helpers, finds the sound object by name on each call and sends the
    /// number by SendMessage for that object to handle.
    /// </summary>
    void PustiZvuk(int Zvuk)
    {
        GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", Zvuk);
    }

    void PustiLoop(int loop)
    {
        GameObject.Find("ZvuciSve").SendMessage("PustiLoop", loop);
    }

    void ZaustaviLoop(int loop)
    {
        GameObject.Find("ZvuciSve").SendMessage("ZaustaviLoop", loop);
    }
}

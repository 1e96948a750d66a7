// The host's part that Unity keeps in scene files: the three levels, built in code. Art is missing,
// so every sprite and effect is an empty placeholder; buttons are 3D box colliders.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Game makes MagnetLayer ignore 2D collisions with every layer but BoneLayer, so the 6 by 6
	/// MagnetColl on the poodle only meets the Koska pickups that Pickups puts on BoneLayer. Both
	/// must be layer indices from 0 to 31.
	/// </summary>
	public const int MagnetLayer = 8, BoneLayer = 9;

	/// <summary>
	/// The index is the level number given to Engine.LoadLevel: Host.Launch loads 0 and then 1, so
	/// Persistent is built once before the menu, and level 2 is the game.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes[0] = Persistent;
		Engine.Scenes[1] = Menu;
		Engine.Scenes[2] = Game;
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent, or world
	/// coordinates when parent is null. An object made inactive stays inactive while callers add
	/// components and children to it.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Names get the index appended, so Many("Tab", t, 4) gives Tab0 to Tab3; they start inactive
	/// unless active is passed.
	/// </summary>
	static GameObject[] Many(string name, Transform parent, int count, bool active = false) =>
		Enumerable.Range(0, count).Select(i => Make(name + i, parent, active: active)).ToArray();

	/// <summary>
	/// Buttons are 3D BoxColliders 0.1 deep because the menu and platform scripts pick them with
	/// Physics.Raycast and compare the hit object's name, so a button's name is what the screens
	/// match on. Of overlapping buttons the ray returns the one nearest the camera.
	/// </summary>
	static GameObject Button(string name, Transform parent, float x, float y, float z = 0, float w = 1.2f, float h = 0.6f, bool active = true)
	{
		GameObject go = Make(name, parent, x, y, z, active);
		go.AddComponent<BoxCollider>().size = new Vector3(w, h, 0.1f);
		return go;
	}

	/// <summary>
	/// Returns the TextMesh so callers can store it in the screens' text fields; a MeshRenderer is
	/// added first.
	/// </summary>
	static TextMesh Text(string name, Transform parent, float x, float y)
	{
		GameObject go = Make(name, parent, x, y);
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<TextMesh>();
	}

	/// <summary>
	/// recycled adds ObicnaSprite beside the renderer; the shop's six gradients pass false and get
	/// a bare SpriteRenderer.
	/// </summary>
	static SpriteRenderer Sprite(string name, Transform parent, bool recycled = true)
	{
		GameObject go = Make(name, parent);
		if (recycled) go.AddComponent<ObicnaSprite>();
		return go.AddComponent<SpriteRenderer>();
	}

	static BoxCollider2D Collider2D(GameObject go, float w, float h)
	{
		BoxCollider2D c = go.AddComponent<BoxCollider2D>();
		c.size = new Vector2(w, h);
		return c;
	}

	/// <summary>
	/// The MainCamera tag makes Camera.main return this camera, which Host.Screen and every raycast
	/// use; z -10 keeps it in front of the level at z 0.
	/// </summary>
	static Camera MainCamera(float y)
	{
		GameObject go = Make("Main Camera", null, 0, y, -10);
		go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}

	/// <summary>
	/// The object is named BrojKoskiKontroler because Komunikacija.FreeStuff finds it by that name
	/// to send DodajKoske.
	/// </summary>
	static KontrolaKoski BoneCounter(Transform parent)
	{
		TextMesh text = Text("BrojKoskiKontroler", parent, 1.5f, 4.7f);
		return text.gameObject.AddComponent<KontrolaKoski>();
	}

	/// <summary>
	/// ADColonyColl is a 4 by 2 button at local z -3 that starts inactive.
	/// </summary>
	static void VideoAds(Transform parent)
	{
		VideoReklame v = Make("VideoReklame", parent).AddComponent<VideoReklame>();
		v.ADColonyColl = Button("ADColonyColl", v.transform, 0, 0, -3, 4, 2, active: false);
	}

	/// <summary>
	/// Built in level 0; Achievements, GooglePlay and Komunikacija call DontDestroyOnLoad in Start,
	/// so they outlive the loads of levels 1 and 2. The sound object holds 15 effect, 3 loop and 4
	/// background AudioSources in separate arrays.
	/// </summary>
	static void Persistent()
	{
		GameObject zvuci = Make("ZvuciSve");
		ZvuciSkripta z = zvuci.AddComponent<ZvuciSkripta>();
		z.ZvuciSve = Enumerable.Range(0, 15).Select(i => zvuci.AddComponent<AudioSource>()).ToArray();
		z.LoopsSve = Enumerable.Range(0, 3).Select(i => zvuci.AddComponent<AudioSource>()).ToArray();
		z.Pozadinske = Enumerable.Range(0, 4).Select(i => zvuci.AddComponent<AudioSource>()).ToArray();
		Make("Komunikacija").AddComponent<Komunikacija>();
		Make("GooglePlay").AddComponent<GooglePlay>();
		Make("Achievements").AddComponent<Achievements>();
		Make("XMLParser").AddComponent<XMLParser>();
		Make("ScreenShot").AddComponent<ScreenShot>();
	}

	/// <summary>
	/// Every screen starts inactive; KontrolaEkrana.Start shows the one its static KojiEkran names.
	/// The menu's shop has no parent and no price text, and takes empty inactive objects as its end
	/// and rating screens.
	/// </summary>
	static void Menu()
	{
		Camera cam = MainCamera(0);
		Make("DrugaKamera").AddComponent<Animator>();
		KontrolaKoski koske = BoneCounter(null);
		VideoAds(null);
		Make("Praznici").AddComponent<Praznici>();
		GameObject meni = Make("GlavniMeni", active: false);
		Button("PlayDugme", meni.transform, 0, 0.5f);
		Button("SettingsDugme", meni.transform, 0, -0.5f);
		// Array order is the screen index UpaliEkran parses, so a new screen must be appended or
		// the indices the taps use shift.
		GameObject[] ekrani = {
			meni, Settings(cam), Make("PrazanEkran", active: false),
			Shop(null, false, koske, cam, null, Make("KrajEkranMeni", active: false), Make("Rate1EkranMeni", active: false))
		};
		Make("KontrolaEkrana").AddComponent<KontrolaEkrana>().Ekrani = ekrani;
	}

	static GameObject Settings(Camera cam)
	{
		GameObject go = Make("Settings", active: false);
		Transform t = go.transform;
		SettingsEkran s = go.AddComponent<SettingsEkran>();
		s.ZelenoTilt = Make("ZelenoTilt", t, active: false);
		s.ZelenoSwipe = Make("ZelenoSwipe", t, active: false);
		s.MusicOnGame = Make("MusicOnGame", t, active: false);
		s.MusicOffGame = Make("MusicOffGame", t, active: false);
		s.SoundOnGame = Make("SoundOnGame", t, active: false);
		s.SoundOffGame = Make("SoundOffGame", t, active: false);
		s.HudCamera = cam;
		s.ImeJezika = Text("ImeJezika", t, 0, 1);
		s.HolderSlider = Make("HolderSlider", t, 0, 2.2f).transform;
		// The Scroll button is 50 units wide so a press anywhere across the language slider row
		// hits it.
		Button("Scroll", s.HolderSlider, 0, 0, 0, 50, 0.8f);
		Button("BackDugme", t, -2.2f, 4.2f);
		Button("PlusDugme", t, 2.2f, 4.2f);
		Button("StrelicaLevoDugme", t, -2.2f, 1);
		Button("StrelicaDesnoDugme", t, 2.2f, 1);
		Button("MusicDugme", t, -1, -0.5f);
		Button("SoundDugme", t, 1, -0.5f);
		Button("TiltDugme", t, -1, -2);
		Button("SwipeDugme", t, 1, -2);
		Button("GoogleDugme", t, 0, -3.5f);
		Text("GoogleTekst", t, 0, -4.2f);
		return go;
	}

	/// <summary>
	/// With no parent the shop sits at z 0 in the menu; in the game it is a camera child at local z
	/// 9.5, so with the camera at z -10 it lands at world z -0.5, in front of the camera's other
	/// screens at local z 10.
	/// </summary>
	static GameObject Shop(Transform parent, bool drugaScena, KontrolaKoski koske, Camera cam, TextMesh cenaText, GameObject kraj, GameObject rate1)
	{
		GameObject go = Make("Shop", parent, 0, 0, parent == null ? 0 : 9.5f, false);
		Transform t = go.transform;
		ShopCeo s = go.AddComponent<ShopCeo>();
		s.DrugaScena = drugaScena;
		s.KoskeControll = koske;
		s.HudCamera = cam;
		s.CenaText = cenaText;
		s.KrajEkran = kraj;
		s.Rate1Ekran = rate1;
		string[] tabs = { "ThemesDugme", "UpgradesDugme", "PoodlesDugme", "BankDugme" };
		// Tab buttons 1.4 wide at x -2.25, -0.75, 0.75 and 2.25, in the order of the Deca tabs
		// they open.
		for (int i = 0; i < 4; i++) Button(tabs[i], t, -2.25f + 1.5f * i, 4.2f, -0.5f, 1.4f);
		Button("BackDugme", t, -2.2f, 3.4f, -0.5f);
		Button("PlusDugme", t, 2.2f, 3.4f, -0.5f);
		// Deca holds the tab contents in tab order: 0 themes, 1 upgrades, 2 poodles, 3 bank, as
		// filled below.
		s.DugmiciEkrani = Many("IzabranTab", t, 4);
		s.Deca = Many("Tab", t, 4);
		s.TemePoz = Many("TemaPozadina", t, 4);
		s.TemePozZZZ = Many("TemaPozadinaZZZ", t, 4);
		s.GornjiGradijent = Sprite("GornjiGradijent", t, false);
		s.DonjiGradijent = Sprite("DonjiGradijent", t, false);
		s.GornjiGradijentPudle = Sprite("GornjiGradijentPudle", t, false);
		s.DonjiGradijentPudle = Sprite("DonjiGradijentPudle", t, false);
		s.GornjiGradijentBank = Sprite("GornjiGradijentBank", t, false);
		s.DonjiGradijentBank = Sprite("DonjiGradijentBank", t, false);

		Transform teme = s.Deca[0].transform;
		GameObject[] tema = Enumerable.Range(0, 4).Select(i => Button("Tema" + i, teme, 0, 2 - 1.4f * i, 0, 4, 1.2f)).ToArray();
		s.OkvirObeleziTemu = tema.Select(b => Make("OkvirObelezi", b.transform)).ToArray();
		s.OkvirObicanTema = tema.Select(b => Make("OkvirObican", b.transform)).ToArray();
		// The first theme gets no Kupovina marker, so KupovinaTeme has three entries, one per
		// character of the "xxx" Komunikacija stores on the first session.
		s.KupovinaTeme = tema.Skip(1).Select(b => Make("Kupovina", b.transform)).ToArray();

		// This order fixes the bar fields below and the digit positions of the six-character
		// nivoUpgrades pref, which GooglePlay.UcitajStanje splits into NivoMagnet through NivoMega
		// in the same order. Each upgrade gets four level bars.
		string[] upgrades = { "0Magnet", "1DoubleScore", "2PropellerHat", "3Shield", "4Rocket", "5MegaSize" };
		s.HolderSliderUpdates = List(s.Deca[1].transform, "HolderSliderUpdates", "UpgratesIza", upgrades, out GameObject[] upgrade);
		s.KupovinaUpgrades = upgrade.Select(b => Make("Kupovina", b.transform)).ToArray();
		s.CeneUpgradesText = upgrade.Select(b => Text("Cena", b.transform, 1.5f, 0)).ToArray();
		GameObject[][] bars = upgrade.Select(b => Many("Nivo", b.transform, 4)).ToArray();
		s.LeveliMagnet = bars[0]; s.LeveliDoubleScore = bars[1]; s.LeveliElisa = bars[2];
		s.LeveliStit = bars[3]; s.LeveliRaketa = bars[4]; s.LeveliMega = bars[5];

		// Five poodles and four Kupovina markers, matching the four characters of
		// OtkljucanePudlice.
		s.HolderSliderPoodles = List(s.Deca[2].transform, "HolderSliderPoodles", "PoodlesIza", Enumerable.Range(0, 5).Select(i => "Poodle" + i).ToArray(), out GameObject[] poodle);
		s.OkvirObeleziPudla = poodle.Select(b => Make("OkvirObelezi", b.transform)).ToArray();
		s.OkvirObicanPudla = poodle.Select(b => Make("OkvirObican", b.transform)).ToArray();
		s.KupovinaPudla = poodle.Skip(1).Select(b => Make("Kupovina", b.transform)).ToArray();

		// VisineFree repeats List's y formula, 2.5 - 1.6 i, so entry i is the home height of Free
		// i: 2.5, 0.9, -0.7 and on down to -7.1.
		s.HolderSliderBank = List(s.Deca[3].transform, "HolderSliderBank", "BankIza", Enumerable.Range(0, 7).Select(i => "Free" + i).ToArray(), out GameObject[] free);
		s.FreeOpcije = free;
		s.VisineFree = Enumerable.Range(0, 7).Select(i => 2.5f - 1.6f * i).ToArray();

		// Both dialogs sit at local z -1.5, nearer the camera than the tab buttons at -0.5, so
		// while active their buttons are hit first.
		s.ConfirmationDialog = Make("ConfirmationDialog", t, 0, 0, -1.5f, false);
		Transform dialog = s.ConfirmationDialog.transform;
		s.TextCena = Text("TextCena", dialog, 0, 1);
		Button("DugmeYes", dialog, -1, -0.5f);
		Button("DugmeNo", dialog, 1, -0.5f);
		Button("xDugme", dialog, 2.2f, 1.8f);
		s.DialogGet = Make("DialogGet", t, 0, 0, -1.5f, false);
		Button("DugmeGet", s.DialogGet.transform, 0, -0.5f);
		Button("xDugmeGet", s.DialogGet.transform, 2.2f, 1.8f);
		return go;
	}

	/// <summary>A scrolled list: a holder with one 4 x 1.2 item every 1.6 units and a collider behind.</summary>
	static Transform List(Transform tab, string holderName, string behind, string[] items, out GameObject[] buttons)
	{
		// The behind collider is 6 by 20 at z 1, behind the items at z 0, so a press between items
		// still hits the list. Item i sits at y 2.5 - 1.6 i: five items give 2.5, 0.9, -0.7, -2.3,
		// -3.9.
		Transform holder = Make(holderName, tab).transform;
		Button(behind, holder, 0, -3, 1, 6, 20);
		buttons = items.Select((n, i) => Button(n, holder, 0, 2.5f - 1.6f * i, 0, 4, 1.2f)).ToArray();
		return holder;
	}

	static void Game()
	{
		// All 32 layers are covered, MagnetLayer itself included, skipping only BoneLayer.
		for (int layer = 0; layer < 32; layer++)
			if (layer != BoneLayer) Physics2D.IgnoreLayerCollision(MagnetLayer, layer);
		Camera cam = MainCamera(0.5f);
		Transform ct = cam.transform;
		Prati prati = cam.gameObject.AddComponent<Prati>();
		prati.Paralax = Make("Paralax").transform;
		Make("DrugaKamera").AddComponent<Animator>();
		KontrolaKoski koske = BoneCounter(ct);
		VideoAds(ct);
		Make("KliktanjeNaPlatforme").AddComponent<KliktanjeNaPlatforme>();

		// The HUD and the screens below are camera children at local z 10, so they follow the
		// camera and sit at world z 0.
		GameObject hud = Make("HUD", ct, 0, 0, 10);
		TextMesh poeni = Text("PoeniText", hud.transform, -2, 4.5f);
		TextMesh visina = Text("VisinaText", hud.transform, 0, 4.5f);
		TextMesh brojKoski = Text("KoskeText", hud.transform, 2, 4.5f);
		brojKoski.gameObject.AddComponent<TextZaSkrivanje>();
		// PozadinaSve is a 6 by 10 button at local z 20, behind every other button, so a tap that
		// misses them all still hits it.
		Button("PozadinaSve", ct, 0, 0, 20, 6, 10);
		GameObject sliderCeo = Make("SliderCeo", ct, 0, 0, 10, false);
		Transform sliderHolder = Make("SliderHolder", sliderCeo.transform).transform;

		GameObject pauza = Make("PauzaEkran", ct, 0, 0, 10, false);
		pauza.AddComponent<PauzaEkran>();
		Button("DugmeHome", pauza.transform, -1.5f, -1, -1);
		Button("DugmeRestart", pauza.transform, 0, -1, -1);
		Button("DugmeResume", pauza.transform, 1.5f, -1, -1);
		Button("xDugme", pauza.transform, 2.2f, 3.5f, -1);

		GameObject kraj = Make("KrajEkran", ct, 0, 0, 10, false);
		KrajEkran k = kraj.AddComponent<KrajEkran>();
		kraj.AddComponent<Pomocna>();
		k.PoeniText = Text("PoslednjiRezultat", kraj.transform, 0, 1.5f);
		k.NajboljiText = Text("NajboljiRezultat", kraj.transform, 0, 0.5f);
		Button("restart", kraj.transform, 0, -1.5f, -1);

		GameObject rate2 = Make("Rate2Ekran", ct, 0, 0, 10, false);
		rate2.AddComponent<Rate2Ekran>().KrajEkrangame = kraj;
		Button("NoDugme", rate2.transform, -1, -1, -1);
		Button("YesDugme", rate2.transform, 1, -1, -1);
		GameObject rate1 = Make("Rate1Ekran", ct, 0, 0, 10, false);
		Rate1Ekran r1 = rate1.AddComponent<Rate1Ekran>();
		r1.EkranRate2 = rate2;
		r1.KrajEkran = kraj;
		Button("DugmeSad", rate1.transform, -1.5f, -1, -1);
		Button("DugmeNormal", rate1.transform, 0, -1, -1);
		Button("DugmeHappy", rate1.transform, 1.5f, -1, -1);

		GameObject revive = Make("SaveYourselfEkran", ct, 0, 0, 10, false);
		SaveYourselfEkran sy = revive.AddComponent<SaveYourselfEkran>();
		sy.CenaText = Text("CenaText", revive.transform, 0, 1);
		sy.KoskeControll = koske;
		sy.KrajEkran = kraj;
		sy.Rate1Ekran = rate1;
		// The game's shop is the second copy, with drugaScena true and parented to the camera; it
		// shares the bone counter, end and rating screens and the revive screen's price text.
		sy.Shop = Shop(ct, true, koske, cam, sy.CenaText, kraj, rate1);
		Button("DugmeOzivi", revive.transform, 0, 0, -1);
		Button("DugmeNe", revive.transform, 0, -1.5f, -1);

		// KrajIgre is a 20 by 1 2D collider 6 below the origin, given the camera to follow through
		// PratiKameruEnd.
		GameObject krajIgre = Make("KrajIgre", null, 0, -6);
		Collider2D(krajIgre, 20, 1);
		krajIgre.AddComponent<PratiKameruEnd>().Kamera = ct;

		GameObject poodle = Make("kobeGlavni");
		Transform pt = poodle.transform;
		poodle.AddComponent<Rigidbody2D>();
		// The poodle's 2D collider is thin, 0.73 by 0.16, and offset 0.4 below its origin.
		Collider2D(poodle, 0.73f, 0.16f).offset = new Vector2(0, -0.4f);
		Pudla p = poodle.AddComponent<Pudla>();
		prati.Kuche = pt;
		p.ManjaPudla = Make("ManjaPudla", pt);
		p.ManjaPudla.AddComponent<Animator>();
		p.VecaPudla = Make("VecaPudla", pt, active: false);
		p.VecaPudla.AddComponent<Animator>();
		p.MagnetColl = Make("MagnetColl", pt, active: false);
		p.MagnetColl.layer = MagnetLayer;
		Collider2D(p.MagnetColl, 6, 6);
		// Each name must be a public instance field of Pudla: GetField returns null for any other
		// and SetValue then throws, stopping the build. All fourteen effects start inactive.
		foreach (string effect in new[] { "Stit", "Stit2", "MagnetEff", "MagnetEff2", "DupliEff", "ElisaGame", "ElisaGame2", "Zmaj1", "Zmaj2", "HoverManja", "HoverVeca", "MegaStartGame", "ResurectionText", "HeadStartText" })
			typeof(Pudla).GetField(effect).SetValue(p, Make(effect, pt, active: false));
		p.HUD = hud;
		p.PoeniText = poeni;
		p.VisinaText = visina;
		p.SliderCeo = sliderCeo;
		p.SliderHolder = sliderHolder;
		p.PauzaEkran = pauza;
		p.ReviveEkran = revive;
		p.GameOverEkran = kraj;
		p.Teme = Many("Tema", null, 4);
		p.TemeZZZ = Many("TemaZZZ", null, 4);

		// One platform at y -2 on its own, then seven at y 1, 2.5, up to 10 under
		// PocetnePlatforme.
		Platform(null, "PlatformaDete", 0, -2);
		Transform pocetne = Make("PocetnePlatforme").transform;
		pocetne.gameObject.AddComponent<TestScript>();
		for (int i = 0; i < 7; i++) Platform(pocetne, "PlatformaDete", 0, 1 + 1.5f * i);

		// The generator gets one bone pool of 30 and, for each suffix 1 to 4, nine pools of four
		// set by field name, so it needs public fields MegaHolder1 through MonsteriHolder4.
		GenerishiPomociIMonstere g = Make("GenerishiPomociIMonstere").AddComponent<GenerishiPomociIMonstere>();
		g.KoskeHolder = Pickups<SveKoske>("SveKoske", "Koska", 30);
		g.KoskeHolder.BrojKoskeText = brojKoski;
		for (int i = 1; i <= 4; i++)
		{
			Set(g, "MegaHolder" + i, Pickups<MegaSizeSve>("MegaSizeSve", "MegaSize", 4));
			Set(g, "RaketeHolder" + i, Pickups<RaketeSve>("RaketeSve", "Raketa", 4));
			Set(g, "FederiHolder" + i, Pickups<FederiSve>("FederiSve", "Feder", 4));
			Set(g, "TrampolineHolder" + i, Pickups<TrampolineSve>("TrampolineSve", "Odskocna", 4));
			Set(g, "EliseHolder" + i, Pickups<EliseSve>("EliseSve", "Elisa", 4));
			Set(g, "MagnetiHolder" + i, Pickups<MagnetiSve>("MagnetiSve", "Magnet", 4));
			Set(g, "StitoviHolder" + i, Pickups<StitoviSve>("StitoviSve", "Stit", 4));
			Set(g, "DupliHolder" + i, Pickups<DupliPoeniSve>("DupliPoeniSve", "DupliPoeni", 4));
			Set(g, "MonsteriHolder" + i, Monsters());
		}
		// Four platform controllers, each with its own nine pools, all sharing the one generator.
		p.SveKontrole = Enumerable.Range(0, 4).Select(i => PlatformControl(g)).ToArray();
	}

	/// <summary>
	/// Looks up a public instance field by name on the target's runtime type; an unknown name
	/// throws as in Game.
	/// </summary>
	static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

	/// <summary>
	/// Each pickup starts inactive with a 0.5 by 0.5 2D collider and its sprite two levels down,
	/// pickup/SlikaHolder/Slika. Bones go on BoneLayer so the magnet collider reaches them.
	/// </summary>
	static T Pickups<T>(string holder, string name, int count) where T : MonoBehaviour, new()
	{
		T pool = Make(holder).AddComponent<T>();
		for (int i = 0; i < count; i++)
		{
			GameObject pickup = Make(name, pool.transform, active: false);
			Collider2D(pickup, 0.5f, 0.5f);
			if (name == "Koska") { pickup.AddComponent<Koska>(); pickup.layer = BoneLayer; }
			if (name == "MegaSize") pickup.AddComponent<MegaSize>();
			if (name == "Magnet") pickup.AddComponent<Magnet>();
			if (name == "Feder" || name == "Odskocna") pickup.AddComponent<Animator>();
			Sprite("Slika", Make("SlikaHolder", pickup.transform).transform);
		}
		return pool;
	}

	/// <summary>
	/// Four monsters, each a wrapper whose Monster child carries the collider and a sprite named
	/// monT0 to monT3.
	/// </summary>
	static MonsteriSve Monsters()
	{
		MonsteriSve pool = Make("MonsteriSve").AddComponent<MonsteriSve>();
		for (int i = 0; i < 4; i++)
		{
			GameObject monster = Make("Monstrum", pool.transform, active: false);
			GameObject body = Make("Monster", monster.transform);
			Collider2D(body, 0.8f, 0.6f);
			Sprite("monT" + i, body.transform);
		}
		return pool;
	}

	/// <summary>
	/// Each kind's index here is the pool index it fills in PlatformControl.
	/// </summary>
	static readonly string[] singles = { "PlatformaDete", "PlatformaDeteLevo", "PlatformaDeteGore", "PlatformaLazna", "PlatformaKadSkocis", "PlatformaDeteNestaje" };

	/// <summary>Nine pools, easiest first: six kinds of single platform and three kinds of group.</summary>
	static KontrolaPlatformi PlatformControl(GenerishiPomociIMonstere g)
	{
		KontrolaPlatformi k = Make("KontrolaPlatformi").AddComponent<KontrolaPlatformi>();
		k.Generator = g;
		Transform[] pools = Enumerable.Range(0, 9).Select(i => Make("Platforme" + i, k.transform).transform).ToArray();
		// Pool 0, the plain kind, gets 20 copies; the other five single kinds get 8 each.
		for (int i = 0; i < 20; i++) Platform(pools[0], singles[0], 0, 0, false);
		for (int kind = 1; kind < singles.Length; kind++)
			for (int i = 0; i < 8; i++) Platform(pools[kind], singles[kind], 0, 0, false);
		// Pools 6, 7 and 8 get six groups each of appearing, switch and moving platforms.
		for (int i = 0; i < 6; i++)
		{
			Group(pools[6], "PlatformaPojavljivanje");
			Group(pools[7], "PlatformaPrekidac");
			Group(pools[8], "PlatformaDetePomeranje");
		}
		k.Platforme = pools;
		return k;
	}

	/// <summary>A root with child 0 the collider that Pudla tests by name and a grandchild sprite.</summary>
	static GameObject Platform(Transform parent, string collider, float x, float y, bool active = true)
	{
		// Each platform is a root named Platforma whose collider child, a 1.2 by 0.2 box, is named
		// after its kind. Only the vanishing kind uses NestajanjeSprite instead of ObicnaSprite
		// and gives the root PlatformaKojaNestaje and an Animator with an event.
		GameObject root = Make("Platforma", parent, x, y, 0, active);
		GameObject c = Make(collider, root.transform);
		Collider2D(c, 1.2f, 0.2f);
		if (collider == "PlatformaLazna") c.AddComponent<Animator>();
		if (collider == "PlatformaDeteNestaje")
		{
			root.AddComponent<PlatformaKojaNestaje>();
			root.AddComponent<Animator>().AddEvent("UgasiSe", 0.5f, "Nestajem");
			Make("Slika", c.transform).AddComponent<NestajanjeSprite>().gameObject.AddComponent<SpriteRenderer>();
		}
		else Sprite("Slika", c.transform);
		return root;
	}

	/// <summary>Three platforms 1.7 apart whose sprite is a direct child, so the whole group is recycled.</summary>
	static void Group(Transform pool, string collider)
	{
		// The group starts inactive in its pool; the middle platform sits at x 1 and the others at
		// x 0, at heights 0, 1.7 and 3.4.
		GameObject group = Make("Grupa", pool, active: false);
		if (collider == "PlatformaPrekidac") group.AddComponent<HolderPrekidaciPlatforme>();
		else group.AddComponent<HolderPojavljivanjePlatforme>();
		for (int i = 0; i < 3; i++)
		{
			GameObject platform = Make("Platforma", group.transform, i == 1 ? 1 : 0, 1.7f * i);
			Collider2D(Make(collider, platform.transform), 1.2f, 0.2f);
			Sprite("Slika", platform.transform);
			// Appearing platforms get the script that receives PostaviIndex, which
			// HolderPojavljivanjePlatforme sends as it shows them one by one.
			if (collider == "PlatformaPojavljivanje") platform.AddComponent<PojavljivanjePlatforma>();
			if (collider == "PlatformaPrekidac")
			{
				// Switch platforms index Pozicije -2, 0, 2 by the shared
				// HolderPrekidaciPlatforme.StanjePrekidaci, which PromeniStanje cycles 0, 1, 2, 0;
				// Kontra is true only on the middle one.
				PrekidacPlatforma s = platform.AddComponent<PrekidacPlatforma>();
				s.Pozicije = new[] { -2f, 0f, 2f };
				s.Kontra = i == 1;
			}
			if (collider == "PlatformaDetePomeranje")
			{
				// Moving platforms get a 3D BoxCollider 1.2 by 0.6 because KliktanjeNaPlatforme
				// finds them with Physics.Raycast and holds only hits that carry
				// PomeranjePlatforma.
				platform.name = "PomeranjePlatforma";
				platform.AddComponent<BoxCollider>().size = new Vector3(1.2f, 0.6f, 0.1f);
				platform.AddComponent<PomeranjePlatforma>().Strelice = Make("Strelice", platform.transform);
			}
		}
	}
}

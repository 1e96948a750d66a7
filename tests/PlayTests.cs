/*
 * Plays the game scene through App.Play, places the poodle, pool units (App.Unit) and pickups or
 * monsters (Pickup) by hand, and waits frame by frame. It checks landings, scoring, platform
 * kinds, power-up durations, bones, monsters, each poodle's ability, screen wrapping and steering.
 * Results are read from the body's velocity, Pudla's statics and the cloud stub's achievements.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>A pickup or monster from the theme-0 holder, placed as the generator places it.</summary>
	static Transform Pickup(string holder, Vector3 at)
	{
		Transform pool = ((Component)typeof(GenerishiPomociIMonstere).GetField(holder).GetValue(App.Generator)).transform;
		pool.SendMessage("NamestiNaPoziciji", at);
		return App.Children(pool).Last(c => c.gameObject.activeSelf && (c.position - at).sqrMagnitude < 1e-6f);
	}

	static Vector3 PoodleAt => App.Obj("kobeGlavni").transform.position;
	/// <summary>The poodle's collider is at its feet.</summary>
	static Vector3 Feet => PoodleAt - new Vector3(0, 0.4f, 0);

	/// <summary>
	/// The first landing scores 20 and the poodle rebounds faster than 10. Three plain pool-0 units
	/// are then expected between y 10 and 15, with no other pool used.
	/// </summary>
	[Fact]
	public void ThePoodleLandsBouncesScoresAndPlainPlatformsArePlacedAbove()
	{
		App.Launch();
		App.Run("tap PlayDugme", "tap Tema0", "wait 1.1");
		Assert.Equal(2, Engine.Level);
		App.Wait(0.6f);
		Assert.Equal(20f, Pudla.PoeniBroj);
		Assert.True(App.Body.velocity.y > 10);
		App.Wait(0.8f);
		Assert.Equal("20", App.Text("PoeniText"));
		Assert.NotEqual("", App.Text("VisinaText"));
		Transform[] pools = App.Poodle.Kontrola.Platforme;
		Assert.Equal(3, App.Children(pools[0]).Count(u => u.gameObject.activeSelf && u.position.y >= 10 && u.position.y <= 15));
		Assert.All(pools.Skip(1), p => Assert.DoesNotContain(App.Children(p), u => u.gameObject.activeSelf));
		Assert.NotNull(App.Obj("Koska"));
	}

	/// <summary>
	/// Four Presao5Metra calls are expected to place 12 units, all between mark + 10 and mark + 17
	/// (55 to 62 at mark 45). At 45 only pool 0 is used.
	/// </summary>
	[Theory]
	[InlineData(45f, 1)]
	[InlineData(400f, 9)]
	public void BandsAddAKindOfPlatformEveryFiftyUnits(float mark, int kinds)
	{
		KontrolaPlatformi k = App.Play().Kontrola;
		for (int i = 0; i < 4; i++) k.Presao5Metra(mark + i);
		int[] used = k.Platforme.Select(p => App.Children(p).Count(u => u.gameObject.activeSelf)).ToArray();
		Assert.Equal(12, used.Sum());
		Assert.Equal(kinds == 1, used.Skip(1).All(n => n == 0));
		Assert.All(k.Platforme.SelectMany(App.Children).Where(u => u.gameObject.activeSelf), u => Assert.InRange(u.position.y, mark + 10, mark + 17));
	}

	/// <summary>
	/// The platform stands at y -2, offset dx from the poodle at x 0. An offset of 0.5 lands; 0.9
	/// misses unless mega widens the collider from 0.73 to 2.86. A poodle rising at 5 from below
	/// passes through, and an upward velocity above 6 marks a landing.
	/// </summary>
	[Theory]
	[InlineData(0.5f, false, -1.2f, 0f, true)]
	[InlineData(0.9f, false, -1.2f, 0f, false)]
	[InlineData(0.9f, true, -1.2f, 0f, true)]
	[InlineData(0f, false, -2.8f, 5f, false)]
	public void ALandingNeedsAFallAndReachThatMegaWidens(float dx, bool mega, float y, float vy, bool lands)
	{
		App.Play();
		App.Obj("PlatformaDete").transform.parent.position = new Vector3(dx, -2, 0);
		App.Obj("kobeGlavni").transform.position = new Vector3(0, y, 0);
		App.Body.velocity = new Vector2(0, vy);
		if (mega) Pickup("MegaHolder1", Feet);
		App.Wait(0.3f);
		Assert.Equal(lands, App.Body.velocity.y > 6);
		Assert.Equal(mega ? 2.86f : 0.73f, App.Obj("kobeGlavni").GetComponent<BoxCollider2D>().size.x);
	}

	/// <summary>
	/// After the first landing, falling again on the start platform or on a unit at y -0.5 adds
	/// nothing, while a unit at y 0.5 adds 20.
	/// </summary>
	[Fact]
	public void PointsComeOnlyFromAPlatformMoreThanTwoAboveTheLastScored()
	{
		App.Play();
		App.Wait(0.6f);
		Assert.Equal(20f, Pudla.PoeniBroj);
		App.FallOnto(App.Obj("PlatformaDete").transform);
		App.FallOnto(App.Unit(0, 2, -0.5f).GetChild(0));
		Assert.Equal(20f, Pudla.PoeniBroj);
		App.FallOnto(App.Unit(0, 2, 0.5f).GetChild(0));
		Assert.Equal(40f, Pudla.PoeniBroj);
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(1, true)]
	public void AFakePlatformBreaksButTheSecondPoodleBouncesOnIt(int poodle, bool bounces)
	{
		App.Play(("OdabranaPudla", poodle));
		Transform fake = App.Unit(3, 2, -1).GetChild(0);
		App.FallOnto(fake);
		Assert.Equal(bounces, App.Body.velocity.y > 0);
		Assert.Equal(!bounces, fake.GetComponent<Animator>().Triggers.Contains("Pukni"));
	}

	[Fact]
	public void AOneShotPlatformGoesAtTheLanding()
	{
		App.Play();
		Transform unit = App.Unit(4, 2, -1);
		App.FallOnto(unit.GetChild(0));
		Assert.False(unit.gameObject.activeSelf);
	}

	/// <summary>
	/// The unit is still active 0.46 s after landing and gone by 0.5 s.
	/// </summary>
	[Fact]
	public void AVanishingPlatformGoesHalfASecondAfterTheLanding()
	{
		App.Play();
		Transform unit = App.Unit(5, 2, -1);
		App.FallOnto(unit.GetChild(0));
		Assert.Contains("UgasiSe", unit.GetComponent<Animator>().Triggers);
		App.Body.isKinematic = true;
		App.Wait(0.46f);
		Assert.True(unit.gameObject.activeSelf);
		App.Wait(0.04f);
		Assert.False(unit.gameObject.activeSelf);
	}

	/// <summary>
	/// The pool-7 switches stand at x -2 and 2, and each landing on the first steps the shared
	/// state 1, 2, then back to 0.
	/// </summary>
	[Fact]
	public void ASwitchLandingStepsTheStateOfTheWholeGroup()
	{
		App.Play();
		Transform group = App.Unit(7, 0, -1);
		App.Wait(0.3f);
		Assert.Equal(-2f, group.GetChild(0).position.x, 3);
		Assert.Equal(2f, group.GetChild(1).position.x, 3);
		foreach (int state in new[] { 1, 2, 0 })
		{
			App.FallOnto(group.GetChild(0).GetChild(0));
			Assert.Equal(state, HolderPrekidaciPlatforme.StanjePrekidaci);
			App.Wait(0.2f);
		}
	}

	[Fact]
	public void AnAppearingGroupShowsItsNextPlatformAfterEachLanding()
	{
		App.Play();
		Transform group = App.Unit(6, 1, -1);
		Assert.Equal(new[] { true, false, false }, App.Children(group).Select(p => p.gameObject.activeSelf));
		App.FallOnto(group.GetChild(0).GetChild(0));
		Assert.Equal(72f, Pudla.PoeniBroj);
		App.FallOnto(group.GetChild(1).GetChild(0));
		Assert.Equal(new[] { true, true, true }, App.Children(group).Select(p => p.gameObject.activeSelf));
	}

	/// <summary>
	/// A drag moves the pool-8 platform to x 1.5 and hides its arrows. Once the poodle has landed,
	/// a pointer moved 1 to the left leaves it at 1.5. The landing scores 120, renames the child
	/// and shows the next platform.
	/// </summary>
	[Fact]
	public void ADraggedPlatformFollowsThePointerUntilTheLanding()
	{
		App.Play();
		Transform group = App.Unit(8, 0, 1);
		Transform platform = group.GetChild(0);
		App.Run("drag PomeranjePlatforma 1.5 0");
		Assert.Equal(1.5f, platform.position.x, 3);
		Assert.False(platform.GetComponent<PomeranjePlatforma>().Strelice.activeSelf);
		Input.Press(Camera.main.WorldToScreenPoint(platform.position));
		App.FallOnto(platform.GetChild(0));
		Input.Move(Camera.main.WorldToScreenPoint(platform.position + new Vector3(-1, 0, 0)));
		App.Wait(0.1f);
		Input.Release(Input.mousePosition);
		Assert.Equal(1.5f, platform.position.x, 3);
		Assert.Equal(120f, Pudla.PoeniBroj);
		Assert.Equal("PlatformaDetePomeranje2", platform.GetChild(0).name);
		Assert.True(group.GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void SpringsInARowUnlockTheirAchievementsAtThreeAndFive()
	{
		App.Play();
		for (int i = 1; i <= 5; i++)
		{
			App.FallOnto(Pickup("FederiHolder1", PoodleAt - new Vector3(0, 0.7f, 0)));
			Assert.True(App.Body.velocity.y > 15);
			Assert.Equal(i >= 3, App.Cloud.Achievements.Contains("Jump3SpringsRow"));
			Assert.Equal(i >= 5, App.Cloud.Achievements.Contains("Jump5SpringsRow"));
			App.Wait(1.2f);
		}
	}

	/// <summary>
	/// Each power-up is expected on after 4.9 + bought seconds and off 0.2 s later, lasting about 5
	/// s plus 1 per level. So rocket level 3 lasts near 8 s and shield level 0 near 5 s. Propeller
	/// and rocket show as zero gravity scale.
	/// </summary>
	[Theory]
	[InlineData("NivoMega", "MegaHolder1", 1)]
	[InlineData("NivoStit", "StitoviHolder1", 1)]
	[InlineData("NivoMagnet", "MagnetiHolder1", 1)]
	[InlineData("NivoDupli", "DupliHolder1", 1)]
	[InlineData("NivoElisa", "EliseHolder1", 1)]
	[InlineData("NivoRaketa", "RaketeHolder1", 3)]
	[InlineData("NivoStit", "StitoviHolder1", 0)]
	public void ABoughtLevelSetsThePowerUpsDuration(string level, string holder, int bought)
	{
		Pudla p = App.Play((level, bought));
		Pickup(holder, Feet);
		System.Func<bool> on = level switch
		{
			"NivoMega" => () => p.MegaPokupljenBre,
			"NivoStit" => () => p.PokupljenStit,
			"NivoMagnet" => () => p.MagnetColl.activeSelf,
			"NivoDupli" => () => p.Dupli,
			_ => () => App.Body.gravityScale == 0
		};
		App.Wait(4.9f + bought);
		Assert.True(on());
		App.Wait(0.2f);
		Assert.False(on());
	}

	[Theory]
	[InlineData("EliseHolder1", 15f, "PropellerHat")]
	[InlineData("RaketeHolder1", 25f, "JetPack")]
	public void FlightsCarryThePoodleUpAndReportTheirAchievement(string holder, float speed, string achievement)
	{
		App.Play();
		Pickup(holder, Feet);
		App.Wait(0.1f);
		Assert.Equal(speed, App.Body.velocity.y);
		Assert.Contains(achievement, App.Cloud.Achievements);
	}

	/// <summary>
	/// With N children, N + 1 placements at y 20, 21 and so on are asked for. With 3 children they
	/// stay at 20, 21 and 22, and the extra call moves none of them.
	/// </summary>
	[Fact]
	public void AFullRocketPoolPlacesNoMoreRockets()
	{
		App.Play();
		RaketeSve pool = App.Generator.RaketeHolder1;
		for (int i = 0; i <= pool.transform.childCount; i++) pool.NamestiNaPoziciji(new Vector3(2, 20 + i, 0));
		Assert.Equal(Enumerable.Range(20, pool.transform.childCount).Select(y => (float)y), App.Children(pool.transform).Select(r => r.position.y));
	}

	/// <summary>
	/// Both pickups are taken at the feet. The shield run gives the baseline 35, and double points
	/// add 20 more, the points a first landing gives in this file.
	/// </summary>
	[Theory]
	[InlineData("DupliHolder1", 55f)]
	[InlineData("StitoviHolder1", 35f)]
	public void DoublePointsDoubleTheNextLanding(string holder, float points)
	{
		App.Play();
		Pickup(holder, Feet);
		App.Wait(0.6f);
		Assert.Equal(points, Pudla.PoeniBroj);
	}

	/// <summary>
	/// The bone is 2 right and 2 up, out of reach without a magnet. A magnet draws it within a
	/// second, and within 0.3 s during a rocket flight.
	/// </summary>
	[Theory]
	[InlineData(true, false, 1f, 1)]
	[InlineData(false, false, 1f, 0)]
	[InlineData(true, true, 0.3f, 1)]
	public void TheMagnetDrawsAFarBoneEvenInFlight(bool magnet, bool rocket, float seconds, int bones)
	{
		App.Play();
		if (magnet) Pickup("MagnetiHolder1", Feet);
		if (rocket) Pickup("RaketeHolder1", Feet);
		Transform bone = Pickup("KoskeHolder", PoodleAt + new Vector3(2, 2, 0));
		App.Wait(seconds);
		Assert.Equal(magnet, !bone.gameObject.activeSelf);
		Assert.Equal(bones, SveKoske.BrojKoske);
	}

	/// <summary>
	/// The bone counts in the game total and in the stored balance (5 to 6). Reloading level 2 sets
	/// the game count back to 0.
	/// </summary>
	[Fact]
	public void BonesCountInTheGameAndInTheBalance()
	{
		App.Play(("BrojKoski", 5));
		Pickup("KoskeHolder", Feet);
		App.Wait(0.04f);
		Assert.Equal(1, SveKoske.BrojKoske);
		Assert.Equal("1", App.Text("KoskeText"));
		Assert.Equal(6, App.Bones);
		Engine.LoadLevel(2);
		App.Wait(0.02f);
		Assert.Equal(0, SveKoske.BrojKoske);
	}

	/// <summary>
	/// The poodle rises at 3 when a monster meets its feet, so the contact is no stomp. A stomp is
	/// a fall onto the monster from 0.7 above it and removes the monster, which otherwise stays
	/// active.
	/// </summary>
	[Theory]
	[InlineData(0, false, true, false)]
	[InlineData(0, false, false, true)]
	[InlineData(0, true, false, false)]
	[InlineData(2, false, false, false)]
	public void AMonsterIsStompedFromAboveAndKillsOnContactUnlessShieldedOrPoodleTwo(int poodle, bool shield, bool fromAbove, bool dies)
	{
		App.Play(("OdabranaPudla", poodle));
		App.Obj("kobeGlavni").transform.position = new Vector3(2, 0, 0);
		if (shield) Pickup("StitoviHolder1", Feet);
		App.Wait(0.04f);
		App.Body.velocity = new Vector2(0, 3);
		Transform monster = Pickup("MonsteriHolder1", fromAbove ? PoodleAt - new Vector3(0, 0.7f, 0) : Feet);
		if (fromAbove) App.FallOnto(monster.GetChild(0));
		else App.Wait(0.04f);
		Assert.Equal(dies, Pudla.Mrtav);
		Assert.Equal(dies, App.Obj("SaveYourselfEkran") != null);
		Assert.Equal(!fromAbove, monster.gameObject.activeSelf);
	}

	/// <summary>
	/// Four avoided monsters are sent by message; the fifth is expected from the monster left at
	/// (2, -3) during the 1.2 s wait.
	/// </summary>
	[Fact]
	public void AvoidedMonstersUnlockTheirAchievementAtFive()
	{
		App.Play();
		Transform monsters = Pickup("MonsteriHolder1", new Vector3(2, -3, 0)).parent;
		for (int i = 0; i < 4; i++) monsters.SendMessage("SklonjenMonster");
		Assert.DoesNotContain("Avoid5Monsters", App.Cloud.Achievements);
		App.Wait(1.2f);
		Assert.Contains("Avoid5Monsters", App.Cloud.Achievements);
	}

	[Fact]
	public void TheThirdPoodleStartsWithAShieldedLaunch()
	{
		Pudla p = App.Play(("OdabranaPudla", 3));
		Assert.True(App.Body.velocity.y > 35);
		Assert.True(p.HeadStartText.activeSelf && p.PokupljenStit);
		App.Wait(2);
		Assert.False(p.HeadStartText.activeSelf || p.PokupljenStit);
	}

	[Fact]
	public void TheFourthPoodleRevivesOnceForFree()
	{
		App.Play(("OdabranaPudla", 4));
		App.Body.velocity = new Vector2(0, 3);
		Pickup("MonsteriHolder1", Feet);
		App.Wait(0.04f);
		Assert.False(Pudla.Mrtav);
		Assert.True(App.Body.velocity.y > 35);
		App.Wait(2.1f);
		Pickup("MonsteriHolder1", PoodleAt);
		App.Wait(0.04f);
		Assert.True(Pudla.Mrtav);
	}

	[Theory]
	[InlineData(-3.1f, 3f)]
	[InlineData(3.1f, -3f)]
	public void LeavingOneSideOfTheScreenWrapsToTheOther(float x, float wrapped)
	{
		App.Play();
		App.Obj("kobeGlavni").transform.position = new Vector3(x, 0, 0);
		App.Wait(0.02f);
		Assert.Equal(wrapped, PoodleAt.x, 3);
	}

	/// <summary>
	/// Tilting at 0.6 for 0.1 s moves the poodle 0.5. With swipe steering, a 2.5 drag gives 0.5 in
	/// 0.1 s; 0.04 s after release the slider is gone and x is 0.6.
	/// </summary>
	[Fact]
	public void TiltSteersAndSoDoesASwipeOnTheBackground()
	{
		App.Play();
		App.Run("tilt 0.6", "wait 0.1");
		Assert.Equal(0.5f, PoodleAt.x, 3);
		App.Play(("Upravljanje", 2));
		Input.Press(Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)));
		App.Wait(0.02f);
		Assert.True(App.Obj("SliderCeo").activeSelf);
		Input.Move(Camera.main.WorldToScreenPoint(new Vector3(2.5f, 0, 0)));
		App.Wait(0.1f);
		Assert.Equal(0.5f, PoodleAt.x, 3);
		Input.Release(Input.mousePosition);
		App.Wait(0.04f);
		Assert.Null(App.Obj("SliderCeo"));
		Assert.Equal(0.6f, PoodleAt.x, 3);
	}
}

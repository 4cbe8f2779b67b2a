// One test for each job of the game, through the mainLevel scene as the start joins it; then the rules that the jobs rest on.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// All these tests share the static Scene, Input, GUI and Player state, which is why the assembly
/// turns off parallel runs and each constructor reloads the level. Reloading does not reset
/// Player's ore counts, so tests that read them set them first.
/// </summary>
public class GameTests {

	// This seed's world leaves five units around the ship clear
	const int ClearSeed = 60;

	/// <summary>
	/// The ship found right after loading; a restart replaces it with a new object.
	/// </summary>
	readonly GameObject ship;

	// Loads mainLevel as the start does and plays the two frames that fill the world
	public GameTests()
	{
		// Input is static and would otherwise still hold what the previous test pressed.
		Input.buttons.Clear();
		Input.axes.Clear();
		Random.seed = ClearSeed;
		Program.Start();
		ship = GameObject.Find("playerShip");
		Frames(2);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Scene.Step(Program.FrameLength);
	}

	static int Count(string name)
	{
		return Scene.objects.Count(o => o.name == name);
	}

	static List<GameObject> All(string name)
	{
		return Scene.objects.FindAll(o => o.name == name);
	}

	/// <summary>
	/// Copies a MainLevel prefab at (x, y), turned the given degrees around z.
	/// </summary>
	static GameObject Place(string prefab, float x, float y, float degrees = 0)
	{
		return (GameObject)Object.Instantiate(MainLevel.prefabs[prefab], new Vector3(x, y, 0), Quaternion.Euler(0, 0, degrees));
	}

	static double Angle(GameObject o)
	{
		// Rounded to a tenth of a degree and given from -180 to 180, so a turn of 330 reads -30.
		return System.Math.Round(Program.Degrees(o.transform.rotation), 1);
	}

	// The way a body's speed points, in degrees as a turn of up
	static double Heading(GameObject o)
	{
		Vector2 v = ((Rigidbody2D)o.GetComponent("Rigidbody2D")).velocity;
		// Atan2(-x, y) gives 0 for moving straight up, 90 for moving toward -x and -90 for moving
		// toward +x.
		return System.Math.Atan2(-v.x, v.y) * 180 / System.Math.PI;
	}

	static void Near(float x, float y, Vector3 v)
	{
		Assert.Equal(x, v.x, 0.01f);
		Assert.Equal(y, v.y, 0.01f);
	}

	/// <summary>
	/// Fire is held only for these frames and then released.
	/// </summary>
	static void Fire(int frames)
	{
		Input.buttons.Add("Fire");
		Frames(frames);
		Input.buttons.Clear();
	}

	[Fact]
	public void WorldIsFourChunksAroundTheShipEachFilledWithStarsAndAsteroids()
	{
		var chunks = All("chunk(Clone)").Select(c => c.transform.position).ToList();
		// Four 50-unit chunks are centred at plus and minus 25 on each axis, so the ship at the
		// origin sits where all four meet.
		Assert.Equal(new[] { (-25f, -25f), (-25f, 25f), (25f, -25f), (25f, 25f) }, chunks.Select(c => (c.x, c.y)));
		foreach (Vector3 c in chunks)
		{
			var inside = Scene.objects.Where(o => System.Math.Abs(o.transform.position.x - c.x) <= 25 && System.Math.Abs(o.transform.position.y - c.y) <= 25).ToList();
			Assert.Equal(501, inside.Count(o => o.name.EndsWith("Star(Clone)")));
			Assert.Equal(101, inside.Count(o => o.name.EndsWith("Asteroid(Clone)")));
		}
	}

	[Fact]
	public void ThrustPushesShipCameraGuiAndItemsTogetherAlongTheShipsUp()
	{
		// Ten frames of turning first, so that the ship's up is no longer world up and the test
		// can tell thrust along the ship from thrust along y.
		Input.axes["Horizontal"] = 1;
		Frames(10);
		Input.axes.Clear();
		Input.axes["Vertical"] = 1;
		GameObject[] bodies = { ship, GameObject.Find("Main Camera"), GameObject.Find("GUI"), GameObject.Find("Items") };
		Vector3[] before = bodies.Select(b => b.transform.position).ToArray();
		Frames(50);
		Vector3 moved = ship.transform.position - before[0];
		float length = (float)System.Math.Sqrt(moved.x * moved.x + moved.y * moved.y);
		Assert.True(length > 0.2f);
		// The move must equal the ship's up scaled to the move's length, that is, point exactly
		// along up.
		Near(ship.transform.up.x * length, ship.transform.up.y * length, moved);
		for (int i = 1; i < bodies.Length; i++)
			Near(before[i].x + moved.x, before[i].y + moved.y, bodies[i].transform.position);
	}

	[Fact]
	public void TurningGoesAgainstHorizontalAt150DegreesASecondAndBackwardGivesNoThrust()
	{
		Input.axes["Horizontal"] = -1;
		// 25 frames are 0.5 s, and 0.5 s at 150 degrees a second gives 75; Horizontal -1 turns the
		// positive, counterclockwise way.
		Frames(25);
		foreach (string name in new[] { "playerShip", "Main Camera", "GUI", "Items" })
			Assert.Equal(75, Angle(GameObject.Find(name)), 0.5);
		// The expected point is (-7.5, -3.5) turned 75 degrees about the origin, where the ship
		// is: cos 75 is 0.2588 and sin 75 is 0.9659.
		Near(-7.5f * 0.2588f + 3.5f * 0.9659f, -7.5f * 0.9659f - 3.5f * 0.2588f, GameObject.Find("Items").transform.position);
		Input.axes.Clear();
		Input.axes["Vertical"] = -1;
		Frames(25);
		// Half a second of Vertical -1 must leave the ship where it started.
		Near(0, 0, ship.transform.position);
	}

	[Fact]
	public void FireSpawnsAProjectileAtTheShipTurnedAsTheShip()
	{
		Input.axes["Horizontal"] = 1;
		Frames(10);
		Input.axes.Clear();
		Fire(1);
		GameObject projectile = All("projectile(Clone)").Single();
		Near(0, 0, projectile.transform.position);
		// Ten frames of Horizontal 1 are 0.2 s, or 30 degrees clockwise, which reads -30.
		Assert.Equal(-30, Angle(projectile), 0.5);
	}

	[Fact]
	public void FireRateLimitsShotsAndSplitFansThemBySpread()
	{
		// Fifty frames, one second, of held fire give exactly two shots.
		Fire(50);
		Assert.Equal(2, Count("projectile(Clone)"));
		projectileSpawn weapon = (projectileSpawn)ship.GetComponent("projectileSpawn");
		// Split n gives n + 1 shots, at the angles listed here relative to the ship, which is
		// unturned.
		var fans = new Dictionary<int, double[]> { { 1, new double[] { -10, 10 } }, { 2, new double[] { -10, 0, 10 } }, { 4, new double[] { -20, -10, 0, 10, 20 } } };
		foreach (var fan in fans)
		{
			// Sixty frames outlast a projectile's life (it is gone within 56) and the fire delay,
			// so only the new fan is counted.
			Frames(60);
			weapon.Split = fan.Key;
			Fire(1);
			Assert.Equal(fan.Value, All("projectile(Clone)").Select(Angle).OrderBy(a => a));
		}
	}

	[Fact]
	public void ProjectileFliesAlongItsUpAndIsGoneAfterItsLife()
	{
		GameObject projectile = Place("projectile", 0, 0, -30);
		Frames(1);
		Vector3 start = projectile.transform.position;
		Frames(25);
		// After 0.5 s a shot turned 30 degrees clockwise has moved 1.5 units: 1.5 × sin 30 = 0.75
		// along x and 1.5 × cos 30 ≈ 1.3 along y, which is 3 units a second.
		Near(start.x + 0.75f, start.y + 1.3f, projectile.transform.position);
		Frames(30);
		Assert.Equal(0, Count("projectile(Clone)"));
	}

	[Fact]
	public void ProjectileBreaksAMediumAsteroidIntoDebrisDustAndOneOre()
	{
		// Thirty frames of Horizontal 1 turn the ship 90 degrees clockwise, so its shot heads
		// along +x toward the asteroid at (2, 0), that is, heading -90.
		GameObject asteroid = Place("mediumAsteroid", 2, 0);
		Input.axes["Horizontal"] = 1;
		Frames(30);
		Input.axes.Clear();
		Fire(1);
		Frames(29);
		Assert.DoesNotContain(asteroid, Scene.objects);
		Assert.Equal(0, Count("projectile(Clone)"));
		Assert.InRange(Count("particle2(Clone)") + Count("particle3(Clone)"), 2, 6);
		Assert.InRange(Count("smallParticle2(Clone)") + Count("smallParticle3(Clone)"), 2, 8);
		// The dust totals per asteroid size are small 51, medium 76 + 51 and large 101 + 76 + 51.
		Assert.Equal(76 + 51, Count("particleDust(Clone)"));
		Assert.Equal(51, Count("weaponDust(Clone)"));
		Assert.Equal(11, Count("weaponParticle(Clone)"));
		Assert.Single(Scene.objects, o => o.tag == "Ore");
		// Small debris and the projectile's dust fly on the way the projectile went
		Assert.All(All("smallParticle2(Clone)").Concat(All("smallParticle3(Clone)")), p => Assert.InRange(Heading(p), -97.01, -82.99));
		Assert.All(All("weaponDust(Clone)"), p => Assert.InRange(Heading(p), -115.01, -64.99));
	}

	[Fact]
	public void AsteroidSizeDecidesItsDebris()
	{
		Place("smallAsteroid", 0, 3);
		Place("projectile", 0, 3);
		Frames(1);
		Assert.InRange(Count("smallParticle2(Clone)") + Count("smallParticle3(Clone)"), 2, 8);
		Assert.Equal(0, Count("particle2(Clone)") + Count("particle3(Clone)"));
		Assert.Equal(51, Count("particleDust(Clone)"));
		// Three hundred frames let the first break's dust vanish, so that the count below holds
		// only the large asteroid's dust.
		Frames(300);
		Place("largeAsteroid", 0, -3);
		Place("projectile", 0, -3);
		Frames(1);
		Assert.InRange(Count("largeParticle2(Clone)") + Count("largeParticle3(Clone)"), 2, 3);
		Assert.InRange(Count("particle2(Clone)") + Count("particle3(Clone)"), 2, 6);
		Assert.InRange(Count("smallParticle2(Clone)") + Count("smallParticle3(Clone)"), 2, 8);
		Assert.Equal(101 + 76 + 51, Count("particleDust(Clone)"));
	}

	[Fact]
	public void DebrisAndDustFlyOffSpinningAndGoWhileOreStays()
	{
		// Turned 90 degrees, each object's up points along -x, so all of them should drift left
		// with y unchanged.
		var placed = new[] { "particle2", "shipParticle2", "weaponParticle", "copperOre" }.Select(p => Place(p, 0, -3, 90)).ToList();
		Frames(25);
		foreach (GameObject o in placed)
		{
			Assert.True(o.transform.position.x < 0);
			Assert.Equal(-3, o.transform.position.y, 0.001f);
			Assert.NotEqual(0, ((Rigidbody2D)o.GetComponent("Rigidbody2D")).angularVelocity);
		}
		// After 255 frames in all, only the ore is still in the scene.
		Frames(230);
		Assert.Equal(new[] { "copperOre(Clone)" }, placed.Intersect(Scene.objects).Select(o => o.name));
	}

	[Fact]
	public void FlyingIntoOreCountsItOnTheHud()
	{
		// The ore at 0.3 overlaps the ship within the first frame; the two carried plus this one
		// show as "03".
		Player.Copper = 2;
		GameObject ore = Place("copperOre", 0, 0.3f);
		Frames(1);
		Assert.Equal(3, Player.Copper);
		Assert.DoesNotContain(ore, Scene.objects);
		Assert.Equal("03", GUI.labels[0]);
	}

	[Fact]
	public void EachOreCountsInItsOwnSlotWithTwoDigits()
	{
		Player.Copper = 11;
		Player.Silver = Player.Gold = Player.Diamond = Player.Uranium = Player.Silicon = Player.Crystal = Player.Magnesium = Player.Fluorite = 0;
		foreach (string ore in MainLevel.ores)
			Place(ore + "Ore", 0, 0);
		Frames(1);
		// Labels follow MainLevel.ores order with copper first, and each count is padded to two
		// digits.
		Assert.Equal(new[] { "12", "01", "01", "01", "01", "01", "01", "01", "01" }, GUI.labels);
		Assert.DoesNotContain(Scene.objects, o => o.tag == "Ore");
	}

	[Fact]
	public void AsteroidDestroysTheShipIntoDebrisAndDust()
	{
		// Console output is captured to check the single "Hit!" line, and it is restored before
		// the asserts so that failures print normally.
		var log = new StringWriter();
		TextWriter console = System.Console.Out;
		System.Console.SetOut(log);
		Place("smallAsteroid", 0, 0.5f);
		Frames(1);
		System.Console.SetOut(console);
		Assert.Null(GameObject.Find("playerShip"));
		Assert.Equal(201, Count("shipDust(Clone)"));
		// "hipParticle" matches every shipParticle name whatever its suffix.
		Assert.InRange(Scene.objects.Count(o => o.name.Contains("hipParticle")), 101, 300);
		Assert.DoesNotContain(Scene.objects, o => o.tag == "Ore");
		Assert.Equal("Hit!", log.ToString().Trim());
	}

	[Fact]
	public void ClicksEquipAndUnequipBothWeapons()
	{
		foreach (var weapon in new[] { ("energyWeapon", "storage1", "energyEquip"), ("missileWeapon", "storage2", "missileEquip") })
		{
			GameObject item = GameObject.Find(weapon.Item1);
			item.SendMessage("OnMouseDown");
			// The == of Vector3 allows a tiny tolerance, so only a position reached through float
			// arithmetic needs to match closely.
			Assert.True(item.transform.position == GameObject.Find(weapon.Item3).transform.position);
			item.SendMessage("OnMouseDown");
			Assert.True(item.transform.position == GameObject.Find(weapon.Item2).transform.position);
		}
	}

	[Fact]
	public void OnlyTheEnergyWeaponMustStartFromItsStorageSlot()
	{
		GameObject energy = GameObject.Find("energyWeapon"), missile = GameObject.Find("missileWeapon");
		// Both weapons are moved off their storage slots first; only the energy weapon then
		// ignores its click.
		energy.transform.position = missile.transform.position = new Vector3(3, 3, 0);
		energy.SendMessage("OnMouseDown");
		missile.SendMessage("OnMouseDown");
		Near(3, 3, energy.transform.position);
		Assert.True(missile.transform.position == GameObject.Find("missileEquip").transform.position);
	}

	[Fact]
	public void RestartReloadsTheLevelAndKeepsTheCargo()
	{
		Player.Copper = 4;
		Input.axes["Vertical"] = 1;
		Frames(20);
		Input.axes.Clear();
		// Restart is held for one frame; the new level replaces the scene at the end of that
		// frame. The next frame fills the chunks again and draws the labels, which keep the cargo
		// set earlier.
		Input.buttons.Add("Restart");
		Frames(1);
		Input.buttons.Clear();
		GameObject newShip = GameObject.Find("playerShip");
		Assert.NotSame(ship, newShip);
		Near(0, 0, newShip.transform.position);
		Frames(1);
		Assert.Equal(4, Count("chunk(Clone)"));
		Assert.Equal("04", GUI.labels[0]);
	}
}

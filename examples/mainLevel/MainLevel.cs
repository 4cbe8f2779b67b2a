// The "mainLevel" scene, built in code as Unity's scene and prefab files would hold it.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the level in two passes. First it registers prefabs by name. Then it creates the live
/// objects, which take their prefabs from that dictionary. Wire can only fill a field whose prefab
/// was registered before the call, so the order of the calls below matters.
/// </summary>
public static class MainLevel {

	// The prefabs by name, as the project's prefab files hold them
	public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	// The ores in the order Player counts them
	public static readonly string[] ores = { "copper", "silver", "gold", "diamond", "uranium", "silicon", "crystal", "magnesium", "fluorite" };

	public static void Build()
	{
		// Prefabs
		prefabs.Clear();
		foreach (string name in new[] { "particleDust", "smallParticle1", "smallParticle2", "smallParticle3", "particle1", "particle2", "particle3", "largeParticle1", "largeParticle2", "largeParticle3" })
			Particle(name, "asteroidParticle");
		foreach (string name in new[] { "shipDust", "smallShipParticle1", "smallShipParticle2", "smallShipParticle3", "shipParticle1", "shipParticle2", "shipParticle3", "largeShipParticle1", "largeShipParticle2", "largeShipParticle3" })
			Particle(name, "shipParticle");
		Particle("weaponDust", "weaponParticle");
		Particle("weaponParticle", "weaponParticle");
		foreach (string ore in ores)
			Particle(ore + "Ore", "Ore").AddComponent<CircleCollider2D>().radius = 0.2f;

		// These come after the particles and ores, so each asteroid's scripts can be wired to
		// them. Collider radii grow 0.3, 0.6, 1.
		Asteroid("smallAsteroid", 0.3f);
		Asteroid("mediumAsteroid", 0.6f);
		Asteroid("largeAsteroid", 1f);
		Prefab("smallStar", "Untagged");
		Prefab("mediumStar", "Untagged");
		// The chunk is wired last among the prefabs, so its objectSpawn can find every asteroid
		// and star already registered.
		Wire(Prefab("chunk", "Untagged").AddComponent<objectSpawn>());

		// The projectile is built before the ship because the ship's weapon points at this prefab.
		GameObject projectile = Prefab("projectile", "Projectile");
		projectile.AddComponent<CircleCollider2D>().radius = 0.1f;
		Wire(projectile.AddComponent<projectileMovement>());

		// Scene
		GameObject ship = new GameObject("playerShip");
		ship.tag = "Player";
		Player player = ship.AddComponent<Player>();
		// The same body that Player reads as TempRB is the one the physics step moves.
		player.TempRB = ship.AddComponent<Rigidbody2D>();
		ship.AddComponent<CircleCollider2D>();
		projectileSpawn weapon = ship.AddComponent<projectileSpawn>();
		weapon.PlayerObject = ship;
		weapon.Weapon = projectile;
		weapon.FireRate = 20;
		weapon.Spread = 5;

		// The camera sits at z = -10, so it stays behind the 2D plane at z = 0.
		player.CameraObject = new GameObject("Main Camera");
		player.CameraObject.transform.position = new Vector3(0, 0, -10);
		player.CameraRB = player.CameraObject.AddComponent<Rigidbody2D>();
		genChunk world = player.CameraObject.AddComponent<genChunk>();
		world.Player = ship;
		world.Chunk = prefabs["chunk"];
		player.CameraObject.AddComponent<restartLevel>();
		player.GUI = new GameObject("GUI");
		player.GUI.transform.position = new Vector3(6, -4, 0);
		player.GUIRB = player.GUI.AddComponent<Rigidbody2D>();
		player.Items = new GameObject("Items");
		player.Items.transform.position = new Vector3(-7.5f, -3.5f, 0);
		player.ItemsRB = player.Items.AddComponent<Rigidbody2D>();
		player.fontStyle = new GUIStyle();

		// Four slot markers sit on a 2×2 grid. The two weapons start on the same points as
		// storage1 (-8, -4) and storage2 (-7, -4).
		new GameObject("storage1").transform.position = new Vector3(-8, -4, 0);
		new GameObject("storage2").transform.position = new Vector3(-7, -4, 0);
		new GameObject("energyEquip").transform.position = new Vector3(-8, -3, 0);
		new GameObject("missileEquip").transform.position = new Vector3(-7, -3, 0);
		GameObject energyWeapon = new GameObject("energyWeapon");
		energyWeapon.AddComponent<energyEquip>();
		energyWeapon.transform.position = new Vector3(-8, -4, 0);
		GameObject missileWeapon = new GameObject("missileWeapon");
		missileWeapon.AddComponent<missileEquip>();
		missileWeapon.transform.position = new Vector3(-7, -4, 0);
	}

	static GameObject Prefab(string name, string tag)
	{
		// Scene.Prefab gives an object that is not in the scene. A second registration under the
		// same name replaces the first in the dictionary.
		GameObject prefab = Scene.Prefab(name);
		prefab.tag = tag;
		prefabs[name] = prefab;
		return prefab;
	}

	// Debris, dust and ore: a body that particleMovement pushes
	static GameObject Particle(string name, string tag)
	{
		GameObject particle = Prefab(name, tag);
		// The script's RB field gets the body added to the same object.
		particle.AddComponent<particleMovement>().RB = particle.AddComponent<Rigidbody2D>();
		return particle;
	}

	// Its debris, dust and ore are wired before it joins the prefabs
	static void Asteroid(string name, float radius)
	{
		GameObject asteroid = Scene.Prefab(name);
		asteroid.tag = "Destructible";
		asteroid.AddComponent<CircleCollider2D>().radius = radius;
		Wire(asteroid.AddComponent<particleDestroy>());
		Wire(asteroid.AddComponent<oreSpawn>());
		prefabs[name] = asteroid;
	}

	// Each prefab field of a script holds the prefab of its name
	static void Wire(MonoBehaviour script)
	{
		GameObject prefab;
		foreach (FieldInfo field in script.GetType().GetFields())
			if (field.FieldType == typeof(GameObject) && prefabs.TryGetValue(char.ToLower(field.Name[0]) + field.Name.Substring(1), out prefab))
				field.SetValue(script, prefab);
	}
}

// Does the engine's part: builds the scene in code, sends the engine's messages and plays one round.
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Scene
{
	/// <summary>
	/// Static handles to the built scene; Main and the tests read them after Build.
	/// </summary>
	public static GameObject panel, bullet, player, slot, pickup, enemy, background;
	/// <summary>
	/// Index i holds the weapon with mode (weapon.Modes)i; index 1 becomes the main weapon and the
	/// other three go to the pickup.
	/// </summary>
	public static GameObject[] weapons = new GameObject[4];
	public static UIsounds us;

	public static void Build() {
		// Passing true also catches inactive objects, so each call of Build, as every test makes,
		// starts from an empty scene.
		foreach (GameObject g in Object.FindObjectsOfType<GameObject>(true)) Object.Destroy(g);
		Time.time = 0;
		GameObject ui = new GameObject("UI") { tag = "UIscore" };
		us = ui.AddComponent<UIsounds>();
		// Each public UIsounds field gets its own AudioSource on an object named after the field,
		// and that name is what Step prints for a playing sound.
		foreach (FieldInfo f in typeof(UIsounds).GetFields()) f.SetValue(us, new GameObject(f.Name).AddComponent<AudioSource>());
		ui.AddComponent<UIscoreAndPick>().Vicesigaw = new GameObject("Vicesigaw").AddComponent<AudioSource>();
		us.gameSound.Play();
		panel = new GameObject("panel");
		panel.SetActive(false);
		bullet = Body("bullet", "bullet");
		// Inactive, so the active-only searches skip it: it gets no messages and Step does not
		// count it as a bullet.
		bullet.SetActive(false);
		for (int i = 0; i < 4; i++) {
			weapon w = (weapons[i] = new GameObject(((weapon.Modes)i).ToString())).AddComponent<weapon>();
			w.gameObject.AddComponent<SpriteRenderer>().sprite = w.sprite = new Sprite();
			w.projectile = bullet;
			w.projectileSpeed = 10;
			w.projectileModes = (weapon.Modes)i;
			new GameObject("muzzle").transform.SetParent(w.transform);
			// Inactive, so Awake, Start and Update never reach the weapon objects.
			weapons[i].SetActive(false);
		}
		player = Body("player", "Player");
		playerController pc = player.AddComponent<playerController>();
		pc.playerspeed = 5;
		pc.panel = panel;
		pc.ss = us;
		slot = new GameObject("weaponSlot");
		slot.transform.SetParent(player.transform);
		slot.AddComponent<SpriteRenderer>();
		weaponManager wm = slot.AddComponent<weaponManager>();
		// The tests read activeWeapon returning to weapons[1] as the sign that a picked weapon is
		// spent.
		wm.mainweapon = wm.activeWeapon = weapons[1];
		wm.us = us;
		pickup = new GameObject("pickup");
		pickup.AddComponent<SpriteRenderer>();
		weaponpickup wp = pickup.AddComponent<weaponpickup>();
		wp.weapons = new[] { weapons[0], weapons[2], weapons[3] };
		wp.us = us;
		enemy = new GameObject("enemy") { tag = "enemy" };
		// Starts at x -9; with Speed 1 the Enemy test expects x -7 after 2 s. It has no
		// Rigidbody2D, so Frame never moves it.
		enemy.transform.position = new Vector3(-9, 0, 0);
		enemy.AddComponent<Collider2D>();
		enemy.AddComponent<vWalk>().Speed = 1;
		background = new GameObject("background");
		background.AddComponent<Renderer>();
		background.AddComponent<scrollScript>().speed = 0.5f;
		// Every active object gets Awake before any gets Start.
		foreach (string m in new[] { "Awake", "Start" })
			foreach (GameObject g in Object.FindObjectsOfType<GameObject>()) g.SendMessage(m);
	}

	static GameObject Body(string name, string tag) {
		GameObject g = new GameObject(name) { tag = tag };
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<Collider2D>();
		return g;
	}

	/// <summary>
	/// deltaTime is scaled by timeScale, so at timeScale 0 time stops and nothing moves. Bodies
	/// move before Update, and a key counts as down for this one frame only.
	/// </summary>
	public static void Frame(float dt) {
		Time.deltaTime = dt * Time.timeScale;
		Time.time += Time.deltaTime;
		// A velocity of (5, 0) over 0.5 s moves x by 2.5.
		foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>()) rb.transform.position += new Vector3(rb.velocity.x, rb.velocity.y, 0) * Time.deltaTime;
		// The list is taken once, so objects made during Update get their first Update next frame.
		foreach (GameObject g in Object.FindObjectsOfType<GameObject>()) g.SendMessage("Update");
		Input.keysDown.Clear();
	}

	/// <summary>
	/// Runs 0.125 s frames while t &lt; seconds: 1 gives 8 frames, 0.125 gives one and 0 gives
	/// none. With fire set, shoot runs before each frame.
	/// </summary>
	static void Step(string step, float seconds, bool fire = false) {
		weaponManager wm = slot.GetComponent<weaponManager>();
		for (float t = 0; t < seconds; t += 0.125f) {
			if (fire) wm.shoot();
			Frame(0.125f);
		}
		if (step == null) return;
		GameObject e = GameObject.FindWithTag("enemy");
		System.Console.WriteLine($"{step}: x {player.transform.position.x}, {wm.activeWeapon.name} {wm.CurBullet}/{wm.CurArma}/{wm.CurBomb}, bullets {Object.FindObjectsOfType<GameObject>().Count(g => g.tag == "bullet")}, "
			+ (e == null ? "enemy gone" : $"enemy {e.transform.position.x} speed {e.GetComponent<vWalk>().Speed}") + ", playing" + string.Concat(Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => " " + a.gameObject.name))
			+ $", timeScale {Time.timeScale}, panel {panel.activeSelf}, offset {background.GetComponent<Renderer>().material.mainTextureOffset.x}");
		// Stops every sound but the music, so the next report lists only sounds started during its
		// own step.
		foreach (AudioSource a in Object.FindObjectsOfType<AudioSource>()) if (a != us.gameSound) a.Stop();
	}

	public static void Main() {
		Build();
		playerController pc = player.GetComponent<playerController>();
		pc.moveRight();
		Step("right 1s", 1);
		Step("right 2s more", 2);
		pc.setVelocityZero();
		Step("released", 1);
		pc.moveLeft();
		Step("left 1s", 1);
		pc.setVelocityZero();
		Step("fire 1s", 1, true);
		Input.keysDown.Add(KeyCode.Q);
		Step("Q", 0.125f);
		pickup.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
		Step("pickup", 0);
		while (slot.GetComponent<weaponManager>().activeWeapon != weapons[1]) Step(null, 0.125f, true);
		Step("fired until empty", 0);
		enemy.SendMessage("OnTriggerEnter2D", Object.FindObjectsOfType<Collider2D>().First(c => c.tag == "bullet"));
		Step("bullet hits enemy", 0);
		enemy.SendMessage("OnBecameInvisible");
		Step("enemy off screen", 0);
		// A clone of the enemy, placed at the player's position, stands in as a second enemy
		// touching the player.
		player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Object.Instantiate(enemy, player.transform.position, Quaternion.identity) });
		Step("second enemy touches player", 0.125f);
	}
}

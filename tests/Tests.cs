/*
 * xUnit tests of the game scripts. Each test rebuilds the scene with Scene.Build, then drives it
 * through Frame, direct calls and SendMessage, and checks positions, bullets, ammo, sounds,
 * pickups and game over. All of them share Scene's static objects, so every test starts by calling
 * Build.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class Tests
{
	/// <summary>
	/// Looked up on each use because every Build replaces the slot.
	/// </summary>
	static weaponManager wm => slot.GetComponent<weaponManager>();
	/// <summary>
	/// Finds active objects only, so the inactive bullet template is never counted.
	/// </summary>
	static GameObject[] Bullets() => Object.FindObjectsOfType<GameObject>().Where(g => g.tag == "bullet").ToArray();
	static float X(GameObject g) => g.transform.position.x;

	[Fact]
	public void Moving() {
		Build();
		playerController pc = player.GetComponent<playerController>();
		pc.moveRight();
		Frame(0.5f);
		Assert.Equal(2.5f, X(player));
		pc.moveLeft();
		Frame(1);
		Assert.Equal(-2.5f, X(player));
		pc.setVelocityZero();
		Frame(1);
		Assert.Equal(-2.5f, X(player));
		pc.moveLeft();
		Frame(2);
		// Moving left from -2.5 for 2 s would reach -12.5, but the test expects x to stop at
		// -7.15.
		Assert.Equal(-7.15f, X(player));
		pc.moveRight();
		Frame(4);
		// From -7.15, 4 s at speed 5 would reach 12.85; the test expects 7.15.
		Assert.Equal(7.15f, X(player));
	}

	[Fact]
	public void Firing() {
		Build();
		wm.shoot();
		Assert.Equal(Vector2.right * 10, Assert.Single(Bullets()).GetComponent<Rigidbody2D>().velocity);
		Assert.True(us.bulletSound1.isPlaying);
		wm.shoot();
		// A second shot right away is expected to add no bullet.
		Assert.Single(Bullets());
		Frame(1);
		Input.keysDown.Add(KeyCode.Q);
		Frame(1);
		Assert.Equal(2, Bullets().Length);
	}

	[Theory]
	[InlineData(0, 15, "bulletSound2")]
	[InlineData(2, 30, "machineGun")]
	[InlineData(3, 3, "Throw")]
	public void AmmoRunsOut(int mode, int ammo, string sound) {
		Build();
		wm.updateWeapon(weapons[mode]);
		int shots = 0;
		// The cap of 50 makes a weapon that never runs out fail the count instead of looping
		// forever. Frame(1) lets a second pass between shots.
		for (; wm.activeWeapon != weapons[1] && shots < 50; shots++) {
			wm.shoot();
			Frame(1);
		}
		Assert.Equal(ammo, shots);
		Assert.True(((AudioSource)typeof(UIsounds).GetField(sound).GetValue(us)).isPlaying);
		Assert.Equal(weapons[1].GetComponent<weapon>().sprite, slot.GetComponent<SpriteRenderer>().sprite);
		// Expects every ammo count back at its full value after the switch.
		Assert.Equal(new[] { 15f, 30f, 3f }, new[] { wm.CurBullet, wm.CurArma, wm.CurBomb });
	}

	[Fact]
	public void Pickup() {
		Build();
		weaponpickup wp = pickup.GetComponent<weaponpickup>();
		SpriteRenderer sr = pickup.GetComponent<SpriteRenderer>();
		Assert.Contains(sr.sprite, wp.weapons.Select(w => w.GetComponent<SpriteRenderer>().sprite));
		// An enemy's collider is expected to leave the weapon unchanged.
		pickup.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
		Assert.Equal(weapons[1], wm.activeWeapon);
		Assert.NotNull(sr.sprite);
		pickup.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
		Assert.Equal(wp.weaponHere, wm.activeWeapon);
		Assert.Equal(wp.weaponHere.GetComponent<weapon>().sprite, slot.GetComponent<SpriteRenderer>().sprite);
		Assert.Null(sr.sprite);
		Assert.True(us.WeaponGetsound.isPlaying);
		us.WeaponGetsound.Stop();
		wm.updateWeapon(weapons[1]);
		// Straight after a pickup, a second touch is expected to give nothing until
		// timerforchangeweapon has passed.
		pickup.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
		Assert.False(us.WeaponGetsound.isPlaying || wm.activeWeapon != weapons[1]);
		Frame(wp.timerforchangeweapon);
		Assert.NotNull(sr.sprite);
	}

	[Fact]
	public void Enemy() {
		Build();
		vWalk v = enemy.GetComponent<vWalk>();
		Frame(2);
		// -9 + 1 × 2 s = -7.
		Assert.Equal(-7f, X(enemy));
		enemy.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
		Assert.Equal(1f, v.Speed);
		wm.shoot();
		enemy.SendMessage("OnTriggerEnter2D", Bullets()[0].GetComponent<Collider2D>());
		Assert.Empty(Bullets());
		// A bullet hit is expected to remove the bullet and raise Speed from 1 to 3.
		Assert.Equal(3f, v.Speed);
		Assert.True(v.sp.Vicesigaw.isPlaying);
		enemy.SendMessage("OnBecameInvisible");
		Assert.Null(GameObject.FindWithTag("enemy"));
	}

	[Fact]
	public void GameOver() {
		Build();
		player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = pickup });
		Assert.False(panel.activeSelf || us.playerdie.isPlaying || Time.timeScale == 0);
		// Touching the pickup changes nothing; touching the enemy is expected to show the panel,
		// switch from the music to playerdie and set timeScale to 0.
		player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = enemy });
		Assert.True(panel.activeSelf && us.playerdie.isPlaying && !us.gameSound.isPlaying && Time.timeScale == 0);
	}

	[Fact]
	public void Background() {
		Build();
		Frame(3);
		// Expects x = 3 s × 0.5 = 1.5, with y at 1.
		Assert.Equal(new Vector2(3 * 0.5f, 1), background.GetComponent<Renderer>().material.mainTextureOffset);
	}
}

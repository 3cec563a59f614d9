/*
 * Fires projectiles from the active weapon and counts ammo for each weapon mode. Update fires on
 * the Q key, and the public shoot fires without any key check. Both share timestamp as a cooldown
 * and spawn the projectile at this object's position plus the local offset of the active weapon's
 * first child. Each mode handled sets its own delay and decrements its counter. When a counter
 * reaches zero, MainWeapon reverts to mainweapon and resetBullet refills every counter.
 */
using UnityEngine;

public class weaponManager : MonoBehaviour
{
    public GameObject mainweapon, activeWeapon;

    weapon wpn;

    public float timeBetweenShots;

    float timestamp;
    public UIsounds us;

    public float CurBullet, CurArma, CurBomb;
    public float MaxBullet=15f, MaxArma=30f, MaxBomb=3f;

    // Start is called before the first frame update
    void Start()
    {
    	// The first shot is allowed only timeBetweenShots seconds after start.
    	timestamp = Time.time + timeBetweenShots;
        wpn = activeWeapon.GetComponent<weapon>();
    	GetComponent<SpriteRenderer>().sprite = wpn.sprite;

    	CurBullet = MaxBullet;
        CurArma = MaxArma;
    	CurBomb = MaxBomb;

    }

    /// <summary>
    /// Refills all three counters together, so returning to the main weapon leaves every mode full.
    /// </summary>
    void resetBullet(){
    	CurBullet = MaxBullet;
    	CurBomb = MaxBomb;
    	CurArma = MaxArma;
    }

    // Update is called once per frame
    void Update()
    {	
           // Only Straight and melee are handled here; any other mode still spawns a projectile
           // but reuses the previous timeBetweenShots.
           if(Input.GetKeyDown(KeyCode.Q) && Time.time >= timestamp){
           		GameObject bullet = Instantiate(wpn.projectile,transform.position + activeWeapon.transform.GetChild(0).localPosition,Quaternion.identity);
               if(wpn.projectileModes == weapon.Modes.Straight){
                  timeBetweenShots = .1f;
               	 bullet.GetComponent<Rigidbody2D>().velocity = Vector2.right * wpn.projectileSpeed;
                 us.bulletSound1.Play();
               }

               if(wpn.projectileModes == weapon.Modes.melee){
               	CurBullet -= 1;
                timeBetweenShots = .3333f;
               	bullet.GetComponent<Rigidbody2D>().velocity = Vector2.right * wpn.projectileSpeed;
                 us.bulletSound2.Play();
               	// With MaxBullet 15, melee allows 15 shots before the weapon reverts and the
               	// counters refill.
               	if(CurBullet <= 0){
               		MainWeapon();
               		resetBullet();
               	}
               }

               // The delay is set inside the mode branch before this line, so the cooldown follows
               // the mode just fired.
               timestamp = Time.time + timeBetweenShots;
           }
    }

    /// <summary>
    /// Counters are not reset here, so a picked-up weapon continues from the current counts.
    /// </summary>
    public void updateWeapon(GameObject newWeapon){

    	activeWeapon = newWeapon;
    	wpn = activeWeapon.GetComponent<weapon>();
    	GetComponent<SpriteRenderer>().sprite = wpn.sprite;
    }

    void MainWeapon(){
    	activeWeapon = mainweapon;
    	wpn = activeWeapon.GetComponent<weapon>();
    	GetComponent<SpriteRenderer>().sprite = wpn.sprite;
    }

    public void shoot(){
           
           if(Time.time >= timestamp){
           		GameObject bullet = Instantiate(wpn.projectile,transform.position + activeWeapon.transform.GetChild(0).localPosition,Quaternion.identity);
               if(wpn.projectileModes == weapon.Modes.Straight){
                 timeBetweenShots = .3333f;
               	 bullet.GetComponent<Rigidbody2D>().velocity = Vector2.right * wpn.projectileSpeed;
                 us.bulletSound1.Play();
               }
               if(wpn.projectileModes == weapon.Modes.melee){
               	 CurBullet -= 1;
                 timeBetweenShots = .2222f;
               	 bullet.GetComponent<Rigidbody2D>().velocity = Vector2.right * wpn.projectileSpeed;
                 us.bulletSound2.Play();
               	if(CurBullet <= 0){
               		MainWeapon();
               		resetBullet();
               	}
               }

               if(wpn.projectileModes == weapon.Modes.Machine){
               	CurArma -= 1f;
                // With MaxArma 30 at 0.05 s, a full count lasts about 1.5 s of continuous calls.
                timeBetweenShots = .05f;
               	bullet.GetComponent<Rigidbody2D>().velocity = Vector2.right * wpn.projectileSpeed;
                 us.machineGun.Play();
               	if(CurArma <= 0){
               		MainWeapon();
               		resetBullet();
               	}
               }

               if(wpn.projectileModes == weapon.Modes.Throw){
               	CurBomb -= 1;
                timeBetweenShots = .5f;
               	bullet.GetComponent<Rigidbody2D>().velocity = Vector2.right * wpn.projectileSpeed;
                us.Throw.Play();

                if(CurBomb <= 0){
               		MainWeapon();
               		resetBullet();
               	}
               }

               timestamp = Time.time + timeBetweenShots;
           }
    }
}

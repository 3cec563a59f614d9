/*
 * Offers a random weapon from weapons and hands it to the player's weaponSlot weaponManager on
 * contact, but only while a sprite is showing. After a pickup the sprite is cleared and caught
 * starts a timer. After timerforchangeweapon seconds the timer rerolls the weapon and restores a
 * sprite.
 */
using UnityEngine;

public class weaponpickup : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject[] weapons;
    public GameObject weaponHere;
    private bool caught;
    private float timer;
    public float timerforchangeweapon = 10f;
    public UIsounds us;

    void Start()
    {
   		// Starting as caught makes the first reroll happen after the timer even if nothing is
   		// picked up.
   		caught = true;
        weaponHere = weapons[Random.Range(0, weapons.Length)];
        GetComponent<SpriteRenderer>().sprite = weaponHere.GetComponent<SpriteRenderer>().sprite;

    }

    // Update is called once per frame
    void Update()
    {
        if(caught){
            timer += Time.deltaTime;
            if(timer >= timerforchangeweapon){
                caught = false;
                timer = 0;

                weaponHere = weapons[Random.Range(0, weapons.Length)];
                GetComponent<SpriteRenderer>().sprite = weaponHere.GetComponent<SpriteRenderer>().sprite;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other){
        // A null sprite marks an emptied pickup, which blocks repeat grabs until the reroll.
        if(other.tag=="Player" && GetComponent<SpriteRenderer>().sprite != null){
            other.transform.Find("weaponSlot").GetComponent<weaponManager>().updateWeapon(weaponHere);
            caught = true;
            us.WeaponGetsound.Play();

            GetComponent<SpriteRenderer>().sprite = null;
        }
    }
}

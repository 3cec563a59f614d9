using UnityEngine;

public class weapon : MonoBehaviour
{
    // Start is called before the first frame update
    public Sprite sprite;
    public GameObject projectile;

    public float projectileSpeed;

    /// <summary>
    /// weaponManager picks shot interval, sound and ammo counter from this mode.
    /// </summary>
    public enum Modes{melee,Straight,Machine,Throw}

    public Modes projectileModes;


    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Holds the game's sounds; Scene.Build fills every field by reflection.
 */
using UnityEngine;

public class UIsounds : MonoBehaviour
{
    public AudioSource playerdie, gameSound, bulletSound1, bulletSound2, machineGun, Throw, WeaponGetsound;
}

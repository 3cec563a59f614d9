/*
 * Holds one sound; the Enemy test expects it playing after a bullet hit.
 */
using UnityEngine;

public class UIscoreAndPick : MonoBehaviour
{
    public AudioSource Vicesigaw;
}

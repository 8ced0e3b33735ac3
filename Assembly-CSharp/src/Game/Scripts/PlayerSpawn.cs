/*
 * Attaches a public spawn number to the GameObject it is added to.
 */
using UnityEngine;

public class PlayerSpawn : MonoBehaviour
{
    public int spawnNumber;
}

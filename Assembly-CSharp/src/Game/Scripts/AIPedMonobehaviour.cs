/*
 * Sets the public triggered flag to true whenever Triggered is called.
 */
using UnityEngine;

public class AIPedMonobehaviour : MonoBehaviour
{
    public bool triggered;

    public void Triggered()
    {
        triggered = true;
    }
}

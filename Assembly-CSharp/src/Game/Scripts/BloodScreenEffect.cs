/*
 * Publishes its last awakened instance statically and activates the blood stain object on request.
 */
using UnityEngine;

public class BloodScreenEffect : MonoBehaviour
{
    public static BloodScreenEffect Instance;

    public GameObject bloodStain;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowBloodStain()
    {
        bloodStain.SetActive(true);
    }
}

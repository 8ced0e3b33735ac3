/*
 * Holds match settings and prefabs on a static instance set in Awake, where it also caches the
 * default world's EntityManager.
 */
using Unity.Entities;
using UnityEngine;

public class Game : MonoBehaviour
{
    public static Game Instance;

    public int playerTeam;
    public bool connectMainServ;
    public EntityManager entityManager;
    public GameObject bloodPrefab;
    public GameObject bloodDecalePrefab;
    public string lobbyId;

    private void Awake()
    {
        Instance = this;
        entityManager = World.DefaultGameObjectInjectionWorld.EntityManager;
    }
}

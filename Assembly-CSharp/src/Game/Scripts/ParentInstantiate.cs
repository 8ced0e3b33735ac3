/*
 * When this object is destroyed, it unlocks and shows the cursor and, outside the tutorial,
 * removes the local player from the current lobby.
 */
using Unity.Entities;
using UnityEngine;
using Unity.Services.Authentication;
using Unity.Services.Lobbies;

public class ParentInstantiate : MonoBehaviour
{
    [SerializeField] private bool isTuto;
    
    private async void OnDestroy()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        // Tutorial runs skip lobby removal.
        if (!isTuto)
        {
            await LobbyService.Instance.RemovePlayerAsync(Game.Instance.lobbyId, AuthenticationService.Instance.PlayerId);
        }
        await System.Threading.Tasks.Task.Delay(0);
    }
}

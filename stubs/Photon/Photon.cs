// Stand-in for Photon, the network kit: no game server is run here. It keeps the state that the
// game's scripts change and read; the room's player list is empty unless set.
using UnityEngine;

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour { }
}

public class PhotonPlayer
{
    public string name;
}

public static class PhotonNetwork
{
    public static bool connected, inRoom;
    public static PhotonPlayer[] playerList = new PhotonPlayer[0];

    public static void LeaveRoom()
    {
        inRoom = false;
        playerList = new PhotonPlayer[0];
        Debug.Log("photon: left the room");
    }

    public static void Disconnect()
    {
        connected = false;
        Debug.Log("photon: disconnected");
    }
}

/// <summary>Photon's utility script on each networked car, which counts itself when it wakes.</summary>
public class OnAwakeUsePhotonView : Photon.MonoBehaviour
{
    public static int NumberofPlayers;

    void Awake()
    {
        NumberofPlayers++;
    }
}

// Stand-in for the game's own classes, which stand in the global namespace, written for this
// project: Game, which spawns the player, and FejdStartup, the start screen.
using UnityEngine;

public class Game : MonoBehaviour
{
    public static Game instance = null!;

#pragma warning disable CS0414 // read by patches, through Harmony
    private bool m_firstSpawn = true;
#pragma warning restore CS0414

    private float? m_spawnTime;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Asks for the player to spawn once delay seconds of game time have passed.
    /// </summary>
    public void RequestRespawn(float delay, bool afterDeath = false)
    {
        m_spawnTime = Time.time + delay;
    }

    private void Update()
    {
        if (m_spawnTime <= Time.time)
        {
            m_spawnTime = null;
            m_firstSpawn = false;
        }
    }
}

/// <summary>
/// The start screen; libraries hook its Awake, as the game knows nothing of them.
/// </summary>
public class FejdStartup : MonoBehaviour
{
    public static FejdStartup instance = null!;

    private void Awake()
    {
        instance = this;
    }
}

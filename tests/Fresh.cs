using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts as the game does on a fresh run: the host's part reset, and the statics the game keeps cleared.
public abstract class Fresh
{
    protected Fresh()
    {
        Host.Reset();
        StandIn.frameTime = 0.02f;
        GameMaster.gm = null;
        AudioManager.instance = null;
        PlayerStats.instance = null;
        MoneyManager.instance = null;
        MoneyManager.Money = 0;
        MoneyManager.MainCurrency = 0;
        IapManager.Instance = null;
        PauseMenu.GameIsPaused = false;
        PointsCollectedUI.instance = null;
        LO_LoadingScreen.prefabName = "Standard";
    }

    // The AudioSource that AudioManager gave the sound of that name.
    protected static AudioSource Sound(string name)
    {
        return AudioManager.instance.GetComponents<AudioSource>().First(s => s.clip.name == name);
    }
}

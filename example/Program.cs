/*
 * Resets the host, builds the level and plays it by script. It holds right, takes the coin at x 5,
 * touches the checkpoint at x 10, dies on the spikes, waits for a new player, jumps once x reaches
 * 12.5 and runs on to the level end. Each step waits through RunUntil and then prints the state
 * with Say.
 */
using System;
using UnityEngine;

// The start: one short level played with scripted input. Each outcome is read from the game's own objects.
public static class Program
{
    static Level level;

    public static void Main()
    {
        Host.Reset();
        level = Level.Build();
        Say("level " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + " loaded");

        // The axis is never released, so the player keeps running right through the death and
        // respawn.
        CrossPlatformPress("Horizontal", 1f);
        RunUntil(() => MoneyManager.Money > 0, 5f);
        Say("took the coin");
        RunUntil(() => level.gm.currentCheckpoint == level.checkpoint.transform, 5f);
        Say("touched the checkpoint " + level.gm.currentCheckpoint.name);
        GameObject first = Level.Player();
        RunUntil(() => level.gm.PlayerIsDead, 5f);
        Say("died on the spikes, a ragdoll lies there: " + (GameObject.FindWithTag("Ragdoll") != null));
        // The new player is told apart from the old one by object identity, not by tag.
        RunUntil(() => Level.Player() != null && Level.Player() != first, 5f);
        level.Frame();
        Say("respawned at the checkpoint, a new player from the prefab: " + (Level.Player() != first));

        // Run on and jump over the spikes once they are near.
        RunUntil(() => Level.Player().transform.position.x >= 12.5f, 5f);
        Say("jump");
        // The press lasts one frame, so GetButtonDown sees it only once.
        Level.Press("Jump");
        level.Frame();
        Level.Release("Jump");
        RunUntil(() => Level.Player().transform.position.x >= 15.5f, 5f);
        Say("over the spikes");
        RunUntil(() => level.completeUI.activeSelf, 5f);
        Say("reached the level end, levelReached " + PlayerPrefs.GetInt("levelReached", 1) + ", SavedMoney " + PlayerPrefs.GetInt("SavedMoney", 0));
    }

    static void CrossPlatformPress(string axis, float value)
    {
        UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetAxis(axis, value);
    }

    static void RunUntil(Func<bool> done, float seconds)
    {
        // Time is counted in StandIn.frameTime steps. done is checked before each frame, so a
        // condition that already holds runs no frame.
        for (float t = 0; t < seconds && !done(); t += StandIn.frameTime) level.Frame();
        // A condition not met is only reported; the script carries on to the next step.
        if (!done()) Say("(not reached in " + seconds + " s)");
    }

    static void Say(string what)
    {
        GameObject p = Level.Player();
        string where = p != null ? "x " + p.transform.position.x.ToString("0.00") + " y " + p.transform.position.y.ToString("0.00") : "no player";
        Console.WriteLine("[" + Time.time.ToString("0.00") + " s] " + what + " | " + where + ", coins " + MoneyManager.Money
            + ", health " + level.stats.curHealth + "/" + level.stats.maxHealth + ", lives " + level.stats.RemainingLives
            + ", checkpoint " + level.gm.currentCheckpoint.name);
    }
}

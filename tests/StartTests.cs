/*
 * Runs Program.Main end to end and checks the start level was finished: level 2 reached, 10 coins
 * saved, one life left.
 */
using UnityEngine;
using Xunit;

public class StartTests : Fresh
{
    [Fact]
    public void TheStartLevelIsPlayedThrough()
    {
        Program.Main();
        Assert.Equal(2, PlayerPrefs.GetInt("levelReached", 1));
        Assert.Equal(10, PlayerPrefs.GetInt("SavedMoney", 0));
        Assert.Equal(1, PlayerStats.instance.RemainingLives);
        Assert.Empty(StandIn.exceptions);
    }
}

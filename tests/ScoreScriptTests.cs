using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state and standard output: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScoreScriptTests
{
    public ScoreScriptTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        ScoreScript.playerValues = new ScoreScript.PlayerValues();
    }

    [Fact]
    public void NothingSavedLoadsTheDefaults()
    {
        ScoreScript.playerValues.record = 5;
        ScoreScript.LoadPlayerValues();
        Assert.True(ScoreScript.playerValues.effects);
        Assert.True(ScoreScript.playerValues.music);
        Assert.Equal(0, ScoreScript.playerValues.record);
    }

    [Fact]
    public void SavedValuesSurviveALoadAndDeleteRecordKeepsTheSettings()
    {
        ScoreScript.playerValues = new ScoreScript.PlayerValues { effects = false, music = false, record = 5 };
        ScoreScript.SavePlayerValues();
        ScoreScript.playerValues = new ScoreScript.PlayerValues();
        ScoreScript.LoadPlayerValues();
        Assert.Equal(5, ScoreScript.playerValues.record);
        Assert.False(ScoreScript.playerValues.music);

        // Before any load, as in OptionsMenuActions.
        ScoreScript.playerValues = new ScoreScript.PlayerValues();
        ScoreScript.DeleteRecord();
        ScoreScript.LoadPlayerValues();
        Assert.Equal(0, ScoreScript.playerValues.record);
        Assert.False(ScoreScript.playerValues.effects);
        Assert.False(ScoreScript.playerValues.music);
    }
}

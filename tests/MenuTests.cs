/*
 * Runs the menu scripts through Host.Run with scripted input lines, then checks the printed output
 * and what ScoreScript saved to disk. Every test starts from a fresh temporary data folder holding
 * a record of 7, so the record read back afterwards tells whether a job deleted data. The theory
 * checks one job per case; the facts cover default loading, saving and reloading, muted effects
 * and the audio toggles.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state and standard output: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job through example/'s own loading and input; '|' splits lines.
public class MenuTests
{
    /// <summary>
    /// What NewMenuActions shows at rest, and after SettingsButton swaps ButtonsToHyde for
    /// HiddenButtons.
    /// </summary>
    const string Closed = "shown: ButtonsToHyde Leader";
    const string Open = "shown: HiddenButtons Leader";

    /// <summary>
    /// xUnit builds a new instance per test, so each starts in its own temporary data folder with a
    /// saved record of 7.
    /// </summary>
    public MenuTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        ScoreScript.playerValues = new ScoreScript.PlayerValues { record = 7 };
        ScoreScript.SavePlayerValues();
    }

    /// <summary>
    /// Captures standard output, turns each '|' in the input into a line break and each line break
    /// in the output back into '|', so a whole run compares as one string.
    /// </summary>
    static string Run(string script, string input)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Host.Run(script, new StringReader(input.Replace('|', '\n')));
        return output.ToString().Replace(Environment.NewLine, "|");
    }

    [Fact]
    public void NothingSavedLoadsTheDefaults()
    {
        // A new empty folder, so no save file exists.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        ScoreScript.LoadPlayerValues();
        Assert.Equivalent(new { effects = true, music = true, record = 0 }, ScoreScript.playerValues);
    }

    [Fact]
    public void SavedValuesSurviveALoadAndDeleteRecordKeepsTheSettings()
    {
        ScoreScript.playerValues = new ScoreScript.PlayerValues { effects = false, music = false, record = 5 };
        ScoreScript.SavePlayerValues();
        ScoreScript.playerValues = new ScoreScript.PlayerValues();
        ScoreScript.LoadPlayerValues();
        Assert.Equivalent(new { effects = false, music = false, record = 5 }, ScoreScript.playerValues);
        // Before any load, as in OptionsMenuActions.
        ScoreScript.playerValues = new ScoreScript.PlayerValues();
        // DeleteRecord loads the file first, so the saved effects and music stay false although
        // the values in memory were defaults.
        ScoreScript.DeleteRecord();
        ScoreScript.LoadPlayerValues();
        Assert.Equivalent(new { effects = false, music = false, record = 0 }, ScoreScript.playerValues);
    }

    /// <summary>
    /// Each case gives the script, its input lines, the expected end of the output and the record
    /// saved afterwards; 7 means untouched, 0 means the data was deleted.
    /// </summary>
    [Theory]
    [InlineData("NewMenuActions", "", "ad banner destroyed|" + Closed + "|", 7)]
    [InlineData("NewMenuActions", "SettingsButton|AudioButton|SettingsButton",
        "sound: audioSet clipAudioOpen|trigger: SettingsAnim ScrollSettings|bool: SettingsAnim IsOpen False|" + Open
        + "|sound: audioAud|shown: HiddenButtons AudioWindow Leader"
        + "|sound: audioSet clipAudioClose|trigger: SettingsAnim ScrollSettings|bool: SettingsAnim IsOpen True|" + Closed + "|", 7)]
    [InlineData("NewMenuActions", "PlayButton",
        "sound: audioSet audioPlay|Starting couroutine|trigger: SceneAnim FadeOut|scene loaded: EndlessGame|" + Closed + "|", 7)]
    [InlineData("NewMenuActions", "ExitButton|SettingsButton", Closed + "|quit|" + Closed + "|", 7)]
    [InlineData("NewMenuActions", "Escape|SettingsButton", Closed + "|quit|" + Closed + "|", 7)]
    [InlineData("NewMenuActions", "DeleteDataButton|DeleteDataNo",
        "sound: audioBin|shown: ButtonsToHyde DeleteDataWindow Leader|" + Closed + "|", 7)]
    [InlineData("NewMenuActions", "DeleteDataButton|DeleteDataButton|DeleteDataYes",
        "sound: audioBin|shown: ButtonsToHyde DeleteDataWindow Leader|toast: Data deleted!|" + Closed + "|", 0)]
    [InlineData("NewMenuActions", "AudioButton|AudioWindowConfirm",
        "sound: audioAud|shown: ButtonsToHyde AudioWindow Leader|" + Closed + "|", 7)]
    [InlineData("NewMenuActions", "StatsButton|StatWindowBack",
        "sound: audioStat|shown: ButtonsToHyde StatWindow Leader|trigger: StatsAnim FadeClose|" + Closed + "|", 7)]
    [InlineData("NewMenuActions", "CreditsButton|CreditsWindowBack",
        "sound: audioCred|shown: ButtonsToHyde CreditsWindow Leader|" + Closed + "|", 7)]
    [InlineData("NewMenuActions", "RankingButton", "toast: Coming soon!|" + Closed + "|", 7)]
    [InlineData("OptionsMenuActions", "", "shown: MainMenu|", 7)]
    [InlineData("OptionsMenuActions", "back|nothing", "scene loaded: MenuScene|Exit button pressed|shown: MainMenu|nothing is named nothing|shown: MainMenu|", 7)]
    [InlineData("OptionsMenuActions", "deleteData", "Deleted data|shown: MainMenu|", 0)]
    [InlineData("LevelChanger", "FadeToLevel 2|OnFadeComplete", "trigger: animator FadeOut|shown:|scene loaded: 2|shown:|", 7)]
    public void Job(string script, string input, string expected, int savedRecord)
    {
        // EndsWith skips what Start prints, e.g. "ad banner destroyed|" and the first "shown:"
        // line in the SettingsButton case.
        Assert.EndsWith(expected, Run(script, input));
        ScoreScript.LoadPlayerValues();
        Assert.Equal(savedRecord, ScoreScript.playerValues.record);
    }

    [Fact]
    public void WithEffectsOffNoSoundPlays()
    {
        // Saved, so this also shows that Start loads the values.
        ScoreScript.playerValues.effects = false;
        ScoreScript.SavePlayerValues();
        // Defaults in memory have effects on, so only the load in Start can silence the sounds.
        ScoreScript.playerValues = new ScoreScript.PlayerValues();
        var output = Run("NewMenuActions", "SettingsButton|PlayButton|DeleteDataButton|AudioButton|StatsButton|CreditsButton");
        Assert.Contains("scene loaded: EndlessGame", output);
        Assert.DoesNotContain("sound:", output);
    }

    [Fact]
    public void AudioTogglesSaveEffectsAndMusic()
    {
        // With effects on from the constructor's save, one flip of toogleEffect saves effects off
        // and leaves music on.
        var output = Run("NewMenuActions", "AudioButton|toogleEffect|SettingsButton");
        Assert.EndsWith("shown: ButtonsToHyde AudioWindow Leader|trigger: SettingsAnim ScrollSettings|bool: SettingsAnim IsOpen False|shown: HiddenButtons AudioWindow Leader|", output);
        ScoreScript.LoadPlayerValues();
        Assert.Equivalent(new { effects = false, music = true }, ScoreScript.playerValues);
        // A second run loads effects off in Start, so flipping music leaves both off in the file.
        Run("NewMenuActions", "AudioButton|toogleMusic");
        ScoreScript.LoadPlayerValues();
        Assert.Equivalent(new { effects = false, music = false }, ScoreScript.playerValues);
    }
}

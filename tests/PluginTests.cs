/*
 * Tests the plug-in by invoking its private Unity lifecycle methods through reflection, then
 * asking fresh relays whether the trial is available while console output is captured to count log
 * lines.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using NoInfernalGreed;
using RoR2;
using Xunit;

public class PluginTests
{
    private const string Trial = "QUEST_TRIAL_SADISMMONEY_NAME";

    private static void Call(Plugin plugin, string message) =>
        typeof(Plugin).GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);

    /// <summary>
    /// A new relay per query means each result depends only on the token and the game's own
    /// availability flag.
    /// </summary>
    private static bool Available(string token, bool game) => new TrialVariantEventRelay
        { available = game, trialVariantNotificationInfo = new() { nameToken = token } }.IsAvailableServer();

    [Fact]
    public void LoadExcludesTheTrialAndLogsOnce()
    {
        var console = new StringWriter();
        Console.SetOut(console);
        Call(new Plugin(), "Awake");
        Assert.False(Available(Trial, false));
        Assert.DoesNotContain("Excluded", console.ToString());
        Assert.False(Available(Trial, true));
        Assert.False(Available(Trial, true));
        // The lower-case token is expected to stay available, so the token match is
        // case-sensitive.
        Assert.True(Available(Trial.ToLowerInvariant(), true));
        Assert.Contains("No Infernal Greed loaded.", console.ToString());
        // The two excluded queries above still produce a single log line.
        Assert.Single(Regex.Matches(console.ToString(), "Excluded"));
    }

    [Fact]
    public void UnloadMakesTheTrialAvailableAgain()
    {
        var plugin = new Plugin();
        Call(plugin, "Awake");
        Call(plugin, "OnDestroy");
        Assert.True(Available(Trial, true));
    }
}

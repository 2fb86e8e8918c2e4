// Stand-ins for the BepInEx mod loader, HarmonyX's UnpatchSelf and the game's RoR2 relay.
using System;

namespace BepInEx
{
    public sealed class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }

    public abstract class BaseUnityPlugin
    {
        protected Logging.ManualLogSource Logger { get; } = new();
    }
}

namespace BepInEx.Logging
{
    public sealed class ManualLogSource
    {
        /// <summary>
        /// Writes straight to the console; BepInEx hands log messages to its registered listeners
        /// instead.
        /// </summary>
        public void LogInfo(object data) => Console.WriteLine(data);
    }
}

namespace HarmonyLib
{
    public static class HarmonyExtensions
    {
        public static void UnpatchSelf(this Harmony harmony) => harmony.UnpatchAll(harmony.Id);
    }
}

namespace RoR2
{
    public struct TrialVariantNotificationInfo
    {
        public string nameToken;
    }

    public class TrialVariantEventRelay
    {
        public bool available;
        public TrialVariantNotificationInfo trialVariantNotificationInfo;

        public bool IsAvailableServer() => available;
    }
}

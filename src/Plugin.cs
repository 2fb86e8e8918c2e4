/*
 * Registers a mod whose Harmony patches, applied from its own assembly on load, make
 * TrialVariantEventRelay.IsAvailableServer report false for the trial with one fixed name token.
 * The static logger and one-time flag are shared with the static patch class, so Awake must run
 * before the patch fires.
 */
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using RoR2;
using System;

namespace NoInfernalGreed
{
    [BepInPlugin(PluginGuid, "No Infernal Greed", "1.0.0")]
    public sealed class Plugin : BaseUnityPlugin
    {
        public const string PluginGuid = "examplemodder.noinfernalgreed";

        private Harmony harmony;
        private static bool loggedExclusion;
        private static ManualLogSource log;

        private void Awake()
        {
            // The static copy is what lets the static postfix log.
            log = Logger;
            harmony = new Harmony(PluginGuid);
            harmony.PatchAll(typeof(Plugin).Assembly);
            Logger.LogInfo("No Infernal Greed loaded. Infernal Greed is excluded from random trial selection.");
        }

        /// <summary>
        /// The null check covers destruction before Awake assigned harmony.
        /// </summary>
        private void OnDestroy() => harmony?.UnpatchSelf();

        [HarmonyPatch(typeof(TrialVariantEventRelay), nameof(TrialVariantEventRelay.IsAvailableServer))]
        private static class AvailabilityPatch
        {
            [HarmonyPostfix]
            private static void Postfix(TrialVariantEventRelay __instance, ref bool __result)
            {
                // Only a true result can change, and the ordinal comparison needs an exact,
                // case-sensitive token match.
                if (!__result ||
                    !string.Equals(
                        __instance.trialVariantNotificationInfo.nameToken,
                        "QUEST_TRIAL_SADISMMONEY_NAME",
                        StringComparison.Ordinal))
                {
                    return;
                }

                __result = false;

                // The flag keeps the message to one per process rather than one per availability
                // check.
                if (!loggedExclusion)
                {
                    loggedExclusion = true;
                    log.LogInfo("Excluded Trial of Infernal Greed from the ritual pool.");
                }
            }
        }
    }
}

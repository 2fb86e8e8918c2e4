// Does the host's part: loads the plug-in, asks a relay for each token, unloads it.
#:project ../src
#:property PublishAot=false
using System.Reflection;
using NoInfernalGreed;
using RoR2;

var plugin = new Plugin();
foreach (var message in new[] { "Awake", "OnDestroy" })
{
    typeof(Plugin).GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(plugin, null);
    foreach (var token in args)
    {
        var relay = new TrialVariantEventRelay { available = true, trialVariantNotificationInfo = new() { nameToken = token } };
        Console.WriteLine($"{token} {(relay.IsAvailableServer() ? "available" : "excluded")}");
    }
}

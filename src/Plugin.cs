/*
 * Plugin entry point: on load it publishes its log source for other classes, then installs the TMP
 * rich-text prefixes through PatchInstaller and any attribute-based patches in the assembly.
 */
using BepInEx;
using BepInEx.Logging;
using BepInEx.Unity.IL2CPP;
using HarmonyLib;

namespace ChatPrefixesClient;

[BepInPlugin(PluginGuid, PluginName, PluginVersion)]
public class Plugin : BasePlugin
{
    public const string PluginGuid = "elrivan.chatprefixes.client";
    public const string PluginName = "Chat Prefixes Client";
    public const string PluginVersion = "1.0.0";

    internal static ManualLogSource Logger = null!;

    public override void Load()
    {
        // Assigned first because PatchInstaller logs through Plugin.Logger.
        Logger = Log;
        Logger.LogInfo($"[ChatPrefixesClient] {PluginName} v{PluginVersion} loading...");

        try
        {
            var harmony = new Harmony(PluginGuid);
            PatchInstaller.Install(harmony);
            harmony.PatchAll(typeof(Plugin).Assembly);
            Logger.LogInfo("[ChatPrefixesClient] rich-text hooks installed.");
        }
        catch (System.Exception ex)
        {
            // Errors are only logged; the "loaded" message below still prints.
            Logger.LogError($"[ChatPrefixesClient] patch failed: {ex}");
        }

        Logger.LogInfo($"[ChatPrefixesClient] {PluginName} v{PluginVersion} loaded.");
    }
}

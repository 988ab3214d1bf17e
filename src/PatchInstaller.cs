using System;
using System.Reflection;
using HarmonyLib;
using TMPro;
using UnityEngine;

namespace ChatPrefixesClient;

// Installs runtime hooks that flip on TMP rich-text when a string set on a TMP
// component contains colour tag markup. These are broad prefix patches on core TMP
// accessors; the cheap markup check returns early for strings that don't
// contain "<color=" or "<#".
internal static class PatchInstaller
{
    internal static void Install(Harmony harmony)
    {
        Patch(harmony, typeof(TextMeshProUGUI), "set_text", nameof(RichTextHooks.UiText));
        Patch(harmony, typeof(TextMeshProUGUI), "SetText", nameof(RichTextHooks.UiSetText));
        // TextMeshProUGUI and TextMeshPro derive from TMP_Text, so the base patches may hit the
        // same setter; a second prefix only repeats an idempotent richText set.
        Patch(harmony, typeof(TMP_Text), "set_text", nameof(RichTextHooks.UiText));
        Patch(harmony, typeof(TMP_Text), "SetText", nameof(RichTextHooks.UiSetText));
        Patch(harmony, typeof(TextMeshPro), "set_text", nameof(RichTextHooks.WorldText));
        Patch(harmony, typeof(TextMeshPro), "SetText", nameof(RichTextHooks.WorldSetText));
    }

    private static void Patch(Harmony harmony, Type type, string methodName, string prefixName)
    {
        try
        {
            // Only the single-string overload is looked up, so SetText overloads taking numbers or
            // char arrays are never hooked; null means this type has no such overload.
            var original = AccessTools.Method(type, methodName, new[] { typeof(string) });
            if (original == null)
            {
                Plugin.Logger.LogWarning($"[ChatPrefixesClient] not found: {type.Name}.{methodName}");
                return;
            }

            // The hook must stay non-public and static, or GetMethod returns null and the ! turns
            // that into an exception caught below.
            var prefix = typeof(RichTextHooks).GetMethod(prefixName,
                BindingFlags.NonPublic | BindingFlags.Static)!;
            harmony.Patch(original, prefix: new HarmonyMethod(prefix));
            Plugin.Logger.LogInfo($"[ChatPrefixesClient] patched {type.Name}.{methodName}");
        }
        catch (Exception ex)
        {
            // Any failure only logs and skips this one hook, so the other installs in Install
            // still run.
            Plugin.Logger.LogWarning($"[ChatPrefixesClient] patch {type.Name}.{methodName} failed: {ex.Message}");
        }
    }
}

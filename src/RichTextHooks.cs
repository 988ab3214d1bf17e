using TMPro;

namespace ChatPrefixesClient;

// Enables TMP rich-text when a string contains colour tag markup.
//
// The cheap substring check (`<color=` or `<#`) keeps the cost low on
// the TMP.set_text calls that don't use tags.
internal static class RichTextHooks
{
    /// <summary>
    /// Ordinal search; "&lt;COLOR=" or "&lt;b&gt;" alone do not count as tags.
    /// </summary>
    private static bool HasTags(string? value)
    {
        if (string.IsNullOrEmpty(value))
            return false;

        return value.IndexOf("<color=", System.StringComparison.Ordinal) >= 0
            || value.IndexOf("<#", System.StringComparison.Ordinal) >= 0;
    }

    private static void Enable(TMP_Text? text, string? value)
    {
        if (text == null || !HasTags(value))
            return;

        try
        {
            // Writes only when it is off, so rich text is switched on but never turned back off.
            if (!text.richText)
                text.richText = true;
        }
        catch
        {
        }
    }

    /// <summary>
    /// Harmony binds __instance to the target object and value to the same-named string parameter.
    /// </summary>
    internal static void UiText(TMP_Text __instance, string? value) => Enable(__instance, value);
    internal static void WorldText(TMP_Text __instance, string? value) => Enable(__instance, value);
    internal static void UiSetText(TMP_Text __instance, string? value) => Enable(__instance, value);
    internal static void WorldSetText(TMP_Text __instance, string? value) => Enable(__instance, value);
}

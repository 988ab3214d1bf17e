/*
 * Enables rich text on TextMeshPro labels that are given color-tagged text, so the tags are parsed
 * instead of printed. A prefix on every text assignment filters these labels and queues them. A
 * postfix on the client chat system's update then drains the queue and switches richText on, so
 * labels change only on that later pump, not inside the setter.
 */
using System.Collections.Generic;
using HarmonyLib;
using ProjectM.UI;
using TMPro;

namespace ChatPrefixesClient;

[HarmonyPatch(typeof(ClientChatSystem), "OnUpdate")]
internal static class PumpPatch
{
    [HarmonyPostfix]
    internal static void Postfix()
    {
        TextQueue.Process();
    }
}

[HarmonyPatch(typeof(TMP_Text), "set_text")]
internal static class SetTextPatch
{
    [HarmonyPrefix]
    internal static void Prefix(TMP_Text __instance, string value)
    {
        Hooks.Queue(__instance, value);
    }
}

internal static class Hooks
{
    private static bool HasTags(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return false;
        }

        // Only these two opening forms count, such as "<color=red>" or "<#ff0000>"; tags like
        // "<b>" alone do not queue the label.
        return value.IndexOf("<color=", System.StringComparison.Ordinal) >= 0 || value.IndexOf("<#", System.StringComparison.Ordinal) >= 0;
    }

    internal static void Queue(TMP_Text text, string value)
    {
        if (text == null || !HasTags(value))
        {
            return;
        }

        if (text.richText)
        {
            return;
        }

        TextQueue.Enqueue(text);
    }
}

internal static class TextQueue
{
    private static readonly List<TMP_Text> Pending = new();

    internal static void Enqueue(TMP_Text text)
    {
        if (text == null)
        {
            return;
        }

        lock (Pending)
        {
            // Past 200 entries the whole backlog is dropped, so those labels wait for their next
            // text assignment.
            if (Pending.Count > 200)
            {
                Pending.Clear();
            }

            if (!Pending.Contains(text))
            {
                Pending.Add(text);
            }
        }
    }

    internal static void Process()
    {
        TMP_Text[] batch;
        lock (Pending)
        {
            if (Pending.Count == 0)
            {
                return;
            }

            // Copying and clearing under the lock lets Enqueue keep adding while this batch is
            // processed outside it.
            batch = Pending.ToArray();
            Pending.Clear();
        }

        foreach (var text in batch)
        {
            try
            {
                if (text == null || text.richText)
                {
                    continue;
                }

                text.richText = true;
            }
            catch
            {
            }
        }
    }
}

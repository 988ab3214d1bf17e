/*
 * Checks when the plugin turns an element's rich text on: for color-tagged text set through either
 * setter on either element type, and for queued elements only once a chat update runs.
 */
using System;
using ProjectM.UI;
using TMPro;
using Xunit;

namespace ChatPrefixesClient.Tests;

// Harmony patches last for the process, so the plugin is loaded once, as the loader does, and the
// tests share one class so that they never run side by side.
public class PluginTests
{
    static PluginTests() => new Plugin().Load();

    private static readonly Action<TMP_Text, string?> SetByText = (element, value) => element.text = value;
    private static readonly Action<TMP_Text, string?> SetBySetText = (element, value) => element.SetText(value);

    [Fact]
    public void TaggedTextThroughEachSetterSwitchesRichTextOn()
    {
        // Every setter is tried on both element types, because each type's setters are patched on
        // their own.
        foreach (var set in new[] { SetByText, SetBySetText })
        {
            foreach (TMP_Text element in new TMP_Text[] { new TextMeshProUGUI(), new TextMeshPro() })
            {
                set(element, "<color=#ff0000>[Admin]</color> hi");
                Assert.True(element.richText);
            }
        }

        // The short hex form of the color tag counts too.
        var hexTagged = new TextMeshProUGUI { text = "<#00ff00>[Mod]</color> hi" };
        Assert.True(hexTagged.richText);
    }

    [Fact]
    public void OtherTextLeavesRichTextAsItIs()
    {
        // Matching is case-sensitive: uppercase COLOR stays off, as do other tags, plain, empty
        // and null text.
        foreach (var value in new[] { "<COLOR=red>x</COLOR>", "<b>bold</b>", "plain", "", null })
        {
            var element = new TextMeshProUGUI { text = value };
            Assert.False(element.richText);
        }

        // Once on, later plain text leaves rich text on.
        var rich = new TextMeshPro();
        rich.SetText("<color=red>x</color>");
        rich.SetText("plain");
        Assert.True(rich.richText);
    }

    [Fact]
    public void QueuedElementGetsRichTextAtTheNextChatUpdate()
    {
        var element = new TMP_Text();
        Hooks.Queue(element, "<color=red>[Admin]</color> hi");
        // Queue by itself changes nothing; the flag is set only when the chat update runs.
        Assert.False(element.richText);

        new ClientChatSystem().OnUpdate();
        Assert.True(element.richText);
    }

    [Fact]
    public void BacklogPast200EntriesIsDropped()
    {
        // 201 entries push the backlog past 200, so after one more entry and an update only that
        // last entry gets rich text.
        var dropped = new TMP_Text[201];
        for (var i = 0; i < dropped.Length; i++)
        {
            dropped[i] = new TMP_Text();
            Hooks.Queue(dropped[i], "<#ff0000>x");
        }

        var kept = new TMP_Text();
        Hooks.Queue(kept, "<#ff0000>x");
        new ClientChatSystem().OnUpdate();

        Assert.True(kept.richText);
        Assert.All(dropped, element => Assert.False(element.richText));
    }
}

// Does the host's part: loads the plugin as BepInEx's loader does, then sets each argument as the
// text of a chat line and of a world label, runs one chat update and prints what rich text each got.
using ChatPrefixesClient;
using ProjectM.UI;
using TMPro;

new Plugin().Load();

foreach (var message in args)
{
    var chatLine = new TextMeshProUGUI { text = message };
    var worldLabel = new TextMeshPro();
    worldLabel.SetText(message);
    new ClientChatSystem().OnUpdate();
    Console.WriteLine($"{message}: chat line richText={chatLine.richText}, world label richText={worldLabel.richText}");
}

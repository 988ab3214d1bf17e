// Stand-in for TextMesh Pro, the engine's text components: only the members the plugin calls.
// Harmony patches only methods a type declares itself, so each element type overrides the setters.
using System.Runtime.CompilerServices;

namespace TMPro
{
    public class TMP_Text : UnityEngine.Object
    {
        public bool richText { get; set; }

        public virtual string? text { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetText(string? value) => text = value;
    }

    public class TextMeshProUGUI : TMP_Text
    {
        public override string? text { [MethodImpl(MethodImplOptions.NoInlining)] set => base.text = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetText(string? value) => base.SetText(value);
    }

    public class TextMeshPro : TMP_Text
    {
        public override string? text { [MethodImpl(MethodImplOptions.NoInlining)] set => base.text = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetText(string? value) => base.SetText(value);
    }
}

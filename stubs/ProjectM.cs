// Stand-in for the game's chat system, whose OnUpdate the game runs each frame.
using System.Runtime.CompilerServices;

namespace ProjectM.UI
{
    public class ClientChatSystem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnUpdate()
        {
        }
    }
}

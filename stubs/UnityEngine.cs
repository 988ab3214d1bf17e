// Stand-in for UnityEngine's Object, the base of every engine object.
namespace UnityEngine
{
    public class Object
    {
    }
}

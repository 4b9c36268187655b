// Stand-in for UnityEngine.UI: the game names the namespace in using lines and calls nothing in it.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }
}

// A plain stand-in for the Unity engine's UI, written from the calls of this game's scripts: a
// text that shows nothing and a button that the host clicks.
namespace UnityEngine.UI;

public class Text : Behaviour
{
    public string text;
}

public class Button : Behaviour
{
}

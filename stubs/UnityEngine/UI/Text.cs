// Stand-in for the Unity engine: a UI text, which shows nothing and keeps its string.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}

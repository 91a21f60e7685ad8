// Stand-in for Unity's Text.
namespace UnityEngine.UI;

public class Text : Component {}

// Stand-in for Unity UI's Text: a label; nothing is drawn here, the start program prints it.
namespace UnityEngine.UI;

public class Text : Component
{
	public string text = "";
}

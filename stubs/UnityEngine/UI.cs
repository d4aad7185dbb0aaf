// Stand-in for the engine's UI text component: only the text it holds.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}
}

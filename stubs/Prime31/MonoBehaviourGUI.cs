// Stand-in for Prime31's MonoBehaviourGUI (not available here): a MonoBehaviour of which the game
// calls nothing.
namespace Prime31
{
	public class MonoBehaviourGUI : UnityEngine.MonoBehaviour
	{
	}
}

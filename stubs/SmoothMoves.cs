// Stand-in for the SmoothMoves add-on's BoneAnimation: a plain behaviour.
namespace SmoothMoves
{
	public class BoneAnimation : UnityEngine.MonoBehaviour
	{
	}
}

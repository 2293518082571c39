// Stand-in for the virtual button of the bought third-person controller asset, not the asset itself:
// only the field that Tutorial sets.
namespace Opsive.ThirdPersonController.Input
{
    public class UnityVirtualButton : UnityEngine.MonoBehaviour
    {
        public bool test1;
    }
}

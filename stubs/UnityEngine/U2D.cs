// Stand-in for the UnityEngine.U2D namespace: src only imports it and uses none of its types.
namespace UnityEngine.U2D
{
}

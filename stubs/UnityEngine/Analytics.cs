// Stand-in for the UnityEngine.Analytics namespace: src only imports it and uses none of its types.
namespace UnityEngine.Analytics
{
}

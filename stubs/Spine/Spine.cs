// Stand-in for the Spine runtime's Spine.Unity namespace: src only imports it and uses none of its types.
namespace Spine.Unity
{
}

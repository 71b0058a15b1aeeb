// Stand-in for the part of Unity's post-processing package that MaterialFactory calls.
// Written from its caller, not the package's code.
namespace UnityEngine.PostProcessing
{
    public static class GraphicsUtils
    {
        /// <summary>Destroys the object at once.</summary>
        public static void Destroy(Object obj) => StandIn.World.DestroyNow(obj);
    }
}

namespace UnityEngine.PostProcessing
{
    public static class GraphicsUtils
    {
        /// <summary>
        /// Destroys the object through the engine.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Object.Destroy(obj);
        }
    }
}

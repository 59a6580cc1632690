using System.Collections.Generic;

namespace Assets.Scripts.Helpers
{
    public static class ResourceCache
    {
        private static Dictionary<string, object> resources;

        static ResourceCache()
        {
            resources = new Dictionary<string, object>();
        }
    }
}

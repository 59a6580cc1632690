/*
 * Memoizes Resources.Load by path for the app's lifetime, so each asset path is loaded once;
 * entries are keyed by path alone, and a failed load's null is cached too.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Helpers
{
    public static class ResourceCache
    {
        private static Dictionary<string, object> resources;

        static ResourceCache()
        {
            resources = new Dictionary<string, object>();
        }

        public static T Load<T>(string path) where T : Object
        {
            object resource;
            if (!resources.TryGetValue(path, out resource))
            {
                resource = Resources.Load<T>(path);
                resources.Add(path, resource);
            }
            return (T)resource;
        }
    }
}

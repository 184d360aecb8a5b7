// Stand-in for Mono.Android's Android.Runtime attributes and resource id manager.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
    }

    /// <summary>Names an assembly's generated Resource class, so resource ids can be looked up by their fields.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// On a phone this rewrites a library's ids to the app's; here every assembly keeps the ids its
        /// Resource class declares, so there is nothing to rewrite.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}

using Newtonsoft.Json;

namespace RecipeApp.Helpers
{
    public static class CloneObject
    {
        /// <summary>
        /// A deep copy, made by a JSON round trip of the object's public properties.
        /// </summary>
        public static T Clone<T>(T source)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
        }
    }
}

// Stand-in for Mono.Android's Java types that 003 uses (Java.Lang.Object, JavaSystem); no Java runtime behind them.
namespace Java.Lang
{
    /// <summary>Root of the Android types; Dispose(bool) is where subclasses release what they hold.</summary>
    public class Object : global::System.IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis()
        {
            return global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}

// 003 imports these namespaces without naming a type from them; one type each lets the imports bind.
namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
    }
}

namespace Android.Animation
{
    public abstract class Animator : Java.Lang.Object
    {
    }
}

namespace Android.InputMethodServices
{
    public class InputMethodService : Java.Lang.Object
    {
    }
}

namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object
    {
    }
}

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
    }
}

namespace Android.Content.PM
{
    public abstract class PackageManager : Java.Lang.Object
    {
    }
}

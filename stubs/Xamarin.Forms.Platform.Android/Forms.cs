// Stand-in for the Android platform head of Xamarin.Forms (Forms.Init and the services it sets): one UI thread
// runs posted work, async continuations, timers and animation ticks; renderers are registered from ExportRenderer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        static bool initialized;

        /// <summary>Starts the UI thread and sets what Forms needs from a platform; no Android Context exists here.</summary>
        public static void Init()
        {
            if (initialized)
                return;
            Looper.Main = new Looper();
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            // The idiom is fixed to Phone in this stub, unlike Forms.Init on Android, which picks
            // it from the device's configuration and can set Tablet for a large screen.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            initialized = true;
        }
    }

    class AndroidDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(PhoneScreen.Width * ScalingFactor, PhoneScreen.Height * ScalingFactor);
        public override Size ScaledScreenSize => new Size(PhoneScreen.Width, PhoneScreen.Height);
        public override double ScalingFactor => PhoneScreen.Density;
    }

    /// <summary>The device's own styles (Device.Styles); the app uses none, so there are none.</summary>
    class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    class AndroidPlatformServices : IPlatformServices
    {
        Assembly[] assemblies;

        public bool IsInvokeRequired => !Looper.Main.IsCurrent;
        /// <summary>
        /// The theme is always Light in this stub, unlike Forms on Android, which reports Dark when
        /// the system's night mode is on.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => Looper.Main.Post(action);
        public Ticker CreateTicker() => new LooperTicker();

        /// <summary>A timer ends with the app that started it (a new start is a new process).</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var app = Application.Current;
            Looper.Main.PostDelayed(interval, () =>
            {
                if (app == Application.Current && callback())
                    StartTimer(interval, callback);
            });
        }

        /// <summary>The app's package: every assembly beside the program that builds on Forms (loaded here, as a phone loads its package).</summary>
        public Assembly[] GetAssemblies()
        {
            if (assemblies == null)
            {
                var core = typeof(Element).Assembly;
                foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                {
                    try { Assembly.LoadFrom(file); }
                    catch (BadImageFormatException) { }
                }
                assemblies = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => a == core || !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == core.GetName().Name)).ToArray();
            }
            return assemblies;
        }

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }
        /// <summary>
        /// Every name gives Color.Default in this stub, unlike Forms on Android, which looks the
        /// name up among the platform's colour resources.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new System.Net.Http.HttpClient())
            {
                var response = await client.GetAsync(uri, cancellationToken).ConfigureAwait(false);
                return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync().ConfigureAwait(false) : null;
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new AppStorageFile();
        /// <summary>
        /// The address is only printed in this stub, unlike Forms on Android, which starts an
        /// activity to view it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine("open " + uri);
        public void QuitApplication() => PhoneScreen.Quit();

        /// <summary>A view with a renderer measures its native view; nothing else is drawn here, so a leaf view's natural size
        /// comes from its text (8 units a character, 20 a line), else 40 square.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            if (Xamarin.Forms.Platform.Android.Platform.GetRenderer(view) is IVisualElementRenderer renderer)
            {
                int Spec(double constraint) => double.IsInfinity(constraint)
                    ? global::Android.Views.View.MeasureSpec.MakeMeasureSpec(0, global::Android.Views.MeasureSpecMode.Unspecified)
                    : global::Android.Views.View.MeasureSpec.MakeMeasureSpec((int)(constraint * PhoneScreen.Density), global::Android.Views.MeasureSpecMode.AtMost);
                renderer.View.Measure(Spec(widthConstraint), Spec(heightConstraint));
                return new SizeRequest(new Size(renderer.View.MeasuredWidth / PhoneScreen.Density, renderer.View.MeasuredHeight / PhoneScreen.Density));
            }
            string text = (view as Label)?.FormattedText?.ToString() ?? (view as Label)?.Text ?? (view as Button)?.Text
                ?? (view as InputView)?.Text ?? (view as InputView)?.Placeholder;
            if (view is InputView || view is Picker)
                return new SizeRequest(new Size(Math.Min(widthConstraint, 200), 48));
            if (text == null)
                return new SizeRequest(new Size(40, 40));
            double width = text.Length * 8 + (view is Button ? 32 : 0);
            double lines = 1;
            if (!double.IsInfinity(widthConstraint) && width > widthConstraint && widthConstraint > 0)
            {
                lines = Math.Ceiling(width / widthConstraint);
                width = widthConstraint;
            }
            return new SizeRequest(new Size(width, lines * 20 + (view is Button ? 28 : 0)));
        }
    }

    /// <summary>The app's own file store, as a phone gives each app one (Forms keeps its image cache there): a folder under
    /// local application data, which the path follows on every call.</summary>
    class AppStorageFile : IIsolatedStorageFile
    {
        static string Full(string path) => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "isolated-storage", path);

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    /// <summary>Animation ticks: every 16 ms on the UI thread while Forms has animations running.</summary>
    class LooperTicker : Ticker
    {
        int running;

        protected override void EnableTimer()
        {
            int me = ++running;
            Looper.Main.PostDelayed(TimeSpan.FromMilliseconds(16), () => Tick(me));
        }

        protected override void DisableTimer() => running++;

        void Tick(int me)
        {
            if (me != running)
                return;
            SendSignals(16);
            Looper.Main.PostDelayed(TimeSpan.FromMilliseconds(16), () => Tick(me));
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>The one UI thread: runs posted work in order and delayed work when due; it is also the thread's SynchronizationContext.</summary>
    internal sealed class Looper : SynchronizationContext
    {
        internal static Looper Main;
        readonly object gate = new object();
        readonly Queue<Action> queue = new Queue<Action>();
        readonly List<KeyValuePair<DateTime, Action>> delayed = new List<KeyValuePair<DateTime, Action>>();
        readonly Thread thread;
        internal readonly List<Exception> Crashes = new List<Exception>();
        internal Action AfterWork;
        internal DateTime LastWork = DateTime.UtcNow;

        internal Looper()
        {
            thread = new Thread(Run) { IsBackground = true, Name = "UI" };
            thread.Start();
        }

        internal bool IsCurrent => Thread.CurrentThread == thread;

        internal bool IsIdle
        {
            get { lock (gate) return queue.Count == 0 && !delayed.Any(d => d.Key <= DateTime.UtcNow) && !running; }
        }

        bool running;

        internal void Post(Action action)
        {
            lock (gate)
            {
                queue.Enqueue(action);
                Monitor.PulseAll(gate);
            }
        }

        internal void PostDelayed(TimeSpan delay, Action action)
        {
            lock (gate)
            {
                delayed.Add(new KeyValuePair<DateTime, Action>(DateTime.UtcNow + delay, action));
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>Lets the time pass for delayed work at once: what falls due within it runs now.</summary>
        internal void Advance(TimeSpan time)
        {
            lock (gate)
            {
                for (int i = 0; i < delayed.Count; i++)
                    delayed[i] = new KeyValuePair<DateTime, Action>(delayed[i].Key - time, delayed[i].Value);
                Monitor.PulseAll(gate);
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => { d(state); return true; });

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Async void handlers of the app that have not ended yet (they may wait on work off the UI thread).</summary>
        internal int Operations;

        public override void OperationStarted() => Interlocked.Increment(ref Operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref Operations);

        /// <summary>Runs the function on the UI thread and waits for its result.</summary>
        internal T Invoke<T>(Func<T> function)
        {
            if (IsCurrent)
                return function();
            T result = default(T);
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { result = function(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                throw new InvalidOperationException(error.Message, error);
            return result;
        }

        void Run()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action next = null;
                lock (gate)
                {
                    while (next == null)
                    {
                        if (queue.Count > 0)
                        {
                            next = queue.Dequeue();
                            break;
                        }
                        var now = DateTime.UtcNow;
                        int due = delayed.FindIndex(d => d.Key <= now);
                        if (due >= 0)
                        {
                            next = delayed[due].Value;
                            delayed.RemoveAt(due);
                            break;
                        }
                        if (delayed.Count == 0)
                            Monitor.Wait(gate);
                        else
                            Monitor.Wait(gate, TimeSpan.FromTicks(Math.Max(1, (delayed.Min(d => d.Key) - now).Ticks)));
                    }
                    running = true;
                }
                try
                {
                    next();
                    AfterWork?.Invoke();
                }
                catch (Exception e)
                {
                    // An exception nothing caught ends the app on a phone; here it is reported and kept for the driver.
                    Console.Error.WriteLine("UI thread: unhandled " + e);
                    lock (Crashes) Crashes.Add(e);
                }
                lock (gate)
                {
                    running = false;
                    LastWork = DateTime.UtcNow;
                }
            }
        }
    }
}

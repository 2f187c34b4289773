// Test harness: one run of the game in a fresh load context, with its own data folder and server stand-in.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.Json.Nodes;
using System.Threading;

namespace Game.Tests
{
    /// <summary>
    /// Boots the game through the Player's Host (simulated time) in a new collectible AssemblyLoadContext, so that
    /// the game's and the stand-ins' static state starts blank in every session. The server stand-in runs here,
    /// outside that context, on a free loopback port.
    /// </summary>
    public sealed class GameSession : IDisposable
    {
        /// <summary>Loads the game's assemblies from the test output folder into a context of their own.</summary>
        sealed class GameContext : AssemblyLoadContext
        {
            public GameContext() : base("game", isCollectible: true) { }

            protected override Assembly Load(AssemblyName name)
            {
                var file = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
                return File.Exists(file) ? LoadFromAssemblyPath(file) : null;
            }
        }

        GameContext mContext;
        readonly bool mMap;
        Func<string, string> mRun;
        IDisposable mHost;

        public string DataDir { get; }
        /// <summary>The server stand-in: SetAnswer, and Requests for what the game sent.</summary>
        public GameServer.Server Server { get; }

        /// <summary>Starts the server, lets beforeBoot set answers, then boots the game (with the Map scene's objects when map).</summary>
        public GameSession(Action<GameServer.Server> beforeBoot = null, bool map = true)
        {
            mMap = map;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
            DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            Server = new GameServer.Server();
            Server.Start(0);
            beforeBoot?.Invoke(Server);
            Boot();
        }

        void Boot()
        {
            Environment.SetEnvironmentVariable("GAME_DATA", DataDir);
            Environment.SetEnvironmentVariable("GAME_SERVER", Server.BaseUrl);
            mContext = new GameContext();
            var hostType = mContext.LoadFromAssemblyName(new AssemblyName("Player")).GetType("Player.Host", true);
            var host = Activator.CreateInstance(hostType, new object[] { true }); // simulated time
            mHost = (IDisposable)host;
            mRun = hostType.GetMethod("Run").CreateDelegate<Func<string, string>>(host);
            var start = hostType.GetMethod("Start").CreateDelegate<Action>(host);
            OnFrameLoop<object>(() => { start(); return null; });
            if (mMap) Call(typeof(MapScene), nameof(MapScene.Build));
        }

        /// <summary>
        /// Runs a public static method of this test assembly inside the game's context, where it reaches the game's types,
        /// with the frame loop's SynchronizationContext, as the frame loop runs a tap: an await in it goes on there.
        /// </summary>
        public object Call(Type type, string method, params object[] args)
        {
            var copy = mContext.LoadFromAssemblyName(type.Assembly.GetName()).GetType(type.FullName, true);
            var install = Load("Stubs").GetType("UnityEngine.PlayerLoop", true).GetMethod("Install");
            return OnFrameLoop(() => { install.Invoke(null, null); return copy.GetMethod(method).Invoke(null, args); });
        }

        /// <summary>Runs Player commands, one a line; gives back what they printed.</summary>
        public string Run(string commands) { return OnFrameLoop(() => mRun(commands)); }

        public string Show() { return Run("show"); }

        /// <summary>What show prints, a line each.</summary>
        public string[] Screen() { return Lines(Show()); }

        /// <summary>The body of the last request the game sent to the endpoint.</summary>
        public string Body(string endpoint) { return Server.Requests.Last(r => r.Endpoint == endpoint).Body; }

        /// <summary>A session that ticked the agreement and logged in with WeChat: the main screen.</summary>
        public static GameSession LoggedIn(Action<GameServer.Server> beforeBoot = null)
        {
            var game = new GameSession(beforeBoot);
            game.Run("wait 3\nclick UiUserAgree/BtnAgree\nclick UiLogin/BtnLoginWechat\nwait 8");
            return game;
        }

        public static string[] Lines(string output) { return output.Split('\n', StringSplitOptions.RemoveEmptyEntries); }

        /// <summary>The line that show prints for a toast.</summary>
        public static string Toast(string text) { return "UiToast/TxtTips [Text] \"" + text + "\""; }

        /// <summary>The server stand-in's default answer of the endpoint.</summary>
        public static JsonNode Answer(string endpoint)
        {
            return JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "answers", endpoint + ".json")));
        }

        public string Wait(double seconds) { return Run("wait " + seconds.ToString(CultureInfo.InvariantCulture)); }

        /// <summary>An assembly of the running game's context (e.g. "Assembly-CSharp", "Stubs"), to reach its types.</summary>
        public Assembly Load(string assemblyName) { return mContext.LoadFromAssemblyName(new AssemblyName(assemblyName)); }

        /// <summary>Starts the game anew in a new context on the same data folder and server, as after closing the app.</summary>
        public void Restart()
        {
            Stop();
            Boot();
        }

        /// <summary>The frame loop installs its own SynchronizationContext; the test thread gets its own back afterwards.</summary>
        static T OnFrameLoop<T>(Func<T> call)
        {
            var saved = SynchronizationContext.Current;
            try { return call(); }
            finally { SynchronizationContext.SetSynchronizationContext(saved); }
        }

        void Stop()
        {
            mHost?.Dispose();
            mHost = null;
            mRun = null;
            mContext?.Unload();
            mContext = null;
        }

        public void Dispose()
        {
            Stop();
            Server.Dispose();
            try { Directory.Delete(DataDir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}

// Stand-in for the Unity player: makes the AppStart object, runs frames 30 to a second and carries out typed commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using QFramework;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Runs the game. Real-time mode (the program): frames in real time, commands from a reader between frames.
    /// Simulated mode (the tests): `wait` runs its frames at once, each 1/30 s long, each after the web answers
    /// in flight have come, so that they land on the same frame every run.
    /// </summary>
    public sealed class Host : IDisposable
    {
        public const int FramesPerSecond = 30;
        const float FrameTime = 1f / FramesPerSecond;
        /// <summary>How long a simulated frame waits at most for web requests in flight.</summary>
        static readonly TimeSpan IOTimeout = TimeSpan.FromSeconds(3);

        readonly bool mSimulated;
        GameServer.Server mServer;
        double mClock, mResumeAt; // real-time mode: seconds since the start, and when the next command may run

        public Host(bool simulated) { mSimulated = simulated; }

        /// <summary>Set by `quit` or by the game's Application.Quit; no command or frame runs after it.</summary>
        public bool Quitting { get; private set; }

        /// <summary>Starts the server stand-in if GAME_SERVER is unset, then boots the game through AppStart.</summary>
        public void Start()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER")))
            {
                mServer = new GameServer.Server();
                mServer.Start(0);
                Environment.SetEnvironmentVariable("GAME_SERVER", mServer.BaseUrl);
            }
            PlayerLoop.Install();
            new GameObject("AppStart").AddComponent<AppStart>();
        }

        /// <summary>Real-time mode: runs frames and the lines of input between them until quit or the end of input.</summary>
        public void RunRealTime(TextReader input)
        {
            var lines = new ConcurrentQueue<string>();
            new Thread(() =>
            {
                string line;
                while ((line = input.ReadLine()) != null) lines.Enqueue(line);
                lines.Enqueue(null); // the end of input
            }) { IsBackground = true }.Start();

            var watch = Stopwatch.StartNew();
            double next = 0;
            while (!Quitting)
            {
                next += FrameTime;
                double ahead = next - watch.Elapsed.TotalSeconds;
                if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
                else if (ahead < -1) next = watch.Elapsed.TotalSeconds; // far behind: do not hurry to catch up
                double now = watch.Elapsed.TotalSeconds;
                PlayerLoop.Tick((float)(now - mClock));
                mClock = now;
                if (Application.QuitRequested) Quitting = true;
                while (!Quitting && mClock >= mResumeAt && lines.TryDequeue(out var line))
                {
                    if (line == null) { Quitting = true; break; }
                    Console.Out.Write(Run(line));
                    Console.Out.Flush();
                }
            }
        }

        /// <summary>Simulated mode: one frame of 1/30 s, once no web request is in flight (or the wait timed out).</summary>
        public void Frame()
        {
            var waited = Stopwatch.StartNew();
            while (PlayerLoop.PendingIO > 0 && waited.Elapsed < IOTimeout) Thread.Sleep(1);
            PlayerLoop.Tick(FrameTime);
            if (Application.QuitRequested) Quitting = true;
        }

        /// <summary>Carries out the commands, one a line, and gives back what they printed.</summary>
        public string Run(string commands)
        {
            // Commands run game code (taps, typing): its awaits must come back on the frame loop.
            PlayerLoop.Install();
            var output = new StringWriter();
            foreach (var raw in commands.Split('\n'))
            {
                var line = raw.Trim();
                if (line.Length == 0) continue;
                if (Quitting) break;
                Command(line, output);
            }
            return output.ToString();
        }

        void Command(string line, TextWriter output)
        {
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (verb)
            {
                case "show":
                    Show(output);
                    break;
                case "quit":
                    Quitting = true;
                    break;
                case "wait":
                    if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) && seconds >= 0) Wait(seconds);
                    else output.WriteLine("wait needs seconds: " + line);
                    break;
                case "click":
                    Pointer(rest, output, true, true, true);
                    break;
                case "press":
                    Pointer(rest, output, true, false, false);
                    break;
                case "release":
                    Pointer(rest, output, false, true, false);
                    break;
                case "toggle":
                {
                    int cut = rest.LastIndexOf(' ');
                    string state = cut < 0 ? "" : rest.Substring(cut + 1);
                    if (state != "on" && state != "off") { output.WriteLine("toggle needs PATH on|off: " + line); break; }
                    var toggle = Widget<Toggle>(rest.Substring(0, cut).Trim(), output);
                    if (toggle != null) toggle.isOn = state == "on";
                    break;
                }
                case "type":
                {
                    int cut = rest.IndexOf(' ');
                    string text = cut < 0 ? "" : rest.Substring(cut + 1);
                    var field = Widget<InputField>(cut < 0 ? rest : rest.Substring(0, cut), output);
                    if (field == null) break;
                    field.text = text;
                    field.onEndEdit.Invoke(text);
                    break;
                }
                default:
                    output.WriteLine("unknown command: " + line);
                    break;
            }
        }

        void Wait(float seconds)
        {
            if (!mSimulated) { mResumeAt = mClock + seconds; return; }
            int frames = (int)Math.Round(seconds * FramesPerSecond);
            for (int i = 0; i < frames && !Quitting; i++) Frame();
        }

        /// <summary>A tap (down, up, click), a press (down) or a release (up), sent as the event system sends them.</summary>
        static void Pointer(string path, TextWriter output, bool down, bool up, bool click)
        {
            var go = Find(path, output);
            if (go == null) return;
            var data = new PointerEventData(EventSystem.current);
            bool handled = false;
            if (down) handled |= ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
            if (up) handled |= ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
            if (click) handled |= ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
            if (!handled) output.WriteLine(path + " takes no taps");
        }

        /// <summary>The active, interactable widget of type T at the path, or null after a line saying why not.</summary>
        static T Widget<T>(string path, TextWriter output) where T : Selectable
        {
            var go = Find(path, output);
            if (go == null) return null;
            var widget = go.GetComponents<T>().FirstOrDefault(w => w.enabled);
            if (widget == null) output.WriteLine(path + " is no " + typeof(T).Name);
            else if (!widget.IsInteractable()) output.WriteLine(path + " is disabled");
            else return widget;
            return null;
        }

        /// <summary>The active object at the path under the open panels, or null after a line saying it is missing or inactive.</summary>
        static GameObject Find(string path, TextWriter output)
        {
            GameObject inactive = null;
            foreach (var panel in Panels())
                foreach (var (p, go) in Walk(panel.gameObject, panel.gameObject.name))
                {
                    if (p != path) continue;
                    if (go.activeInHierarchy) return go;
                    inactive = inactive ?? go;
                }
            output.WriteLine(inactive != null ? path + " is inactive" : "no widget " + path);
            return null;
        }

        /// <summary>The panels under the UI root's layers, bottom-most first: layer order, then sibling order.</summary>
        static IEnumerable<UIPanel> Panels()
        {
            foreach (UILevel level in Enum.GetValues(typeof(UILevel)))
                foreach (Transform child in UIRoot.Instance.GetLayer(level))
                {
                    var panel = child.GetComponent<UIPanel>();
                    if (panel != null) yield return panel;
                }
        }

        /// <summary>Each open, active panel, top-most last, with its active widgets.</summary>
        static void Show(TextWriter output)
        {
            foreach (var panel in Panels().Where(p => p.gameObject.activeInHierarchy))
            {
                output.WriteLine("== " + panel.gameObject.name);
                foreach (var (path, go) in Walk(panel.gameObject, panel.gameObject.name))
                {
                    var kind = go.activeInHierarchy ? Describe(go) : null;
                    if (kind != null) output.WriteLine(path + " [" + kind);
                }
            }
        }

        /// <summary>The object and those under it in sibling order, with their paths; holder objects are left out of both.</summary>
        static IEnumerable<(string, GameObject)> Walk(GameObject go, string path)
        {
            if (go.name != Placeholder.HolderName) yield return (path, go);
            for (int i = 0; i < go.transform.childCount; i++)
            {
                var child = go.transform.GetChild(i).gameObject;
                foreach (var item in Walk(child, child.name == Placeholder.HolderName ? path : path + "/" + child.name))
                    yield return item;
            }
        }

        /// <summary>"Kind] value" for the object's widget, or null if it has none.</summary>
        static string Describe(GameObject go)
        {
            T Part<T>() where T : Behaviour { return go.GetComponents<T>().FirstOrDefault(c => c.enabled); }
            if (Part<Button>() is Button button) return "Button]" + (button.IsInteractable() ? "" : " disabled");
            if (Part<Toggle>() is Toggle toggle) return "Toggle] " + (toggle.isOn ? "on" : "off");
            if (Part<InputField>() is InputField field) return "InputField] " + Quote(field.text);
            if (Part<Slider>() is Slider slider) return "Slider] " + Number(slider.value);
            if (Part<Text>() is Text text) return "Text] " + Quote(text.text);
            if (Part<TMP_Text>() is TMP_Text tmp) return "Text] " + Quote(tmp.text);
            if (Part<Image>() is Image image) return "Image] " + Number(image.fillAmount);
            return null;
        }

        static string Quote(string s)
        {
            return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n") + "\"";
        }

        static string Number(float v) { return ((double)v).ToString("0.###", CultureInfo.InvariantCulture); }

        public void Dispose()
        {
            mServer?.Dispose();
            mServer = null;
        }
    }
}

// The Launcher: the host's part of the Unity player, and no more. It sets the data root, builds the
// start scene (a GameObject holding Client.GameStart), runs the engine stand-in's frame loop at the
// pace of real time, and feeds it a person's input from a script file or standard input:
//   click PATH | type PATH TEXT | drag PATH DX DY | wait SECONDS | frames N | dump | quit
// (drag: a touch pressed on PATH moved DX, DY pixels and released, delivered as NGUI delivers a drag; on
// the on-screen joystick, which the start scene holds beside GameStart, as the joystick takes a touch:
// pressed, moved at a finger's pace over the frames, released)
// Usage: dotnet run --project Launcher -- [--data DIR] [--script FILE] [--map-host FROM=TO ...]
// The hosts the game names are pointed at this machine by the map-host lines of launcher.conf
// beside this file (or --map-host). The game's StreamingAssets (data tables, settings) are copied
// from Launcher/StreamingAssets into the data root.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Launcher
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string dataRoot = "data", script = null;
            var hostMaps = new List<string>();
            string conf = Path.Combine(AppContext.BaseDirectory, "launcher.conf");
            if (File.Exists(conf))
            {
                foreach (string line in File.ReadAllLines(conf))
                {
                    string[] kv = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                    if (kv.Length == 2 && kv[0] == "map-host") hostMaps.Add(kv[1]);
                }
            }
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--data": dataRoot = args[i + 1]; break;
                    case "--script": script = args[i + 1]; break;
                    case "--map-host": hostMaps.Add(args[i + 1]); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            foreach (string map in hostMaps)
            {
                string[] kv = map.Split('=');
                WWW.HostMap[kv[0]] = kv[1];
            }

            EngineHost.Init(dataRoot);
            // The data tables and settings the game ships in its StreamingAssets (Launcher/StreamingAssets).
            CopyFolder(Path.Combine(AppContext.BaseDirectory, "StreamingAssets"), Application.streamingAssetsPath);
            // The layouts of the prefabs the repo doesn't hold (Launcher/Resources, see the engine's PrefabLayouts).
            CopyFolder(Path.Combine(AppContext.BaseDirectory, "Resources"), Path.Combine(Application.dataPath, "Resources"));
            Type start = typeof(UICamera).Assembly.GetType("Client.GameStart");
            if (start == null)
            {
                Console.Error.WriteLine("Client.GameStart is not in the build (see build/left-out.txt)");
                return 1;
            }
            new GameObject("GameStart").AddComponent(start);
            // The on-screen joystick the scene holds, kept over the scene loads as the game's own UI is (the
            // game's input registers it as the system starts, after the login scene's load).
            GameObject joystick = new GameObject("Joystick");
            joystick.AddComponent<ETCJoystick>();
            UnityEngine.Object.DontDestroyOnLoad(joystick);
            RunFrames(1);

            TextReader input = script != null ? new StreamReader(script) : Console.In;
            string command;
            while ((command = input.ReadLine()) != null && !EngineHost.QuitRequested)
            {
                command = command.Trim();
                if (command.Length == 0 || command.StartsWith("#")) continue;
                string[] words = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (!Run(words)) break;
                }
                catch (Exception e)
                {
                    Console.WriteLine("> " + command + ": " + e.Message);
                }
            }
            return 0;
        }

        static bool Run(string[] words)
        {
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    RunFrames((int)Math.Ceiling(float.Parse(words[1]) / EngineHost.FrameStep));
                    break;
                case "frames":
                    RunFrames(int.Parse(words[1]));
                    break;
                case "click":
                    UICamera.Click(Find(words[1]));
                    RunFrames(1);
                    break;
                case "drag":
                    string[] delta = words[2].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    GameObject dragged = Find(words[1]);
                    Vector2 move = new Vector2(float.Parse(delta[0], CultureInfo.InvariantCulture), float.Parse(delta[1], CultureInfo.InvariantCulture));
                    ETCJoystick joystick = dragged.GetComponent<ETCJoystick>();
                    if (joystick != null)
                    {
                        DragJoystick(joystick, move);
                        break;
                    }
                    UICamera.Drag(dragged, move);
                    RunFrames(1);
                    break;
                case "type":
                    Find(words[1]).GetComponent<UIInput>().value = words.Length > 2 ? words[2] : string.Empty;
                    RunFrames(1);
                    break;
                case "dump":
                    GameObject root = GameObject.Find("UI Root");
                    if (root == null) Console.WriteLine("(no UI Root)");
                    else Dump(root.transform, 0);
                    break;
                default:
                    Console.WriteLine("unknown command " + words[0]);
                    break;
            }
            return true;
        }

        // A finger's pace on the screen: pixels a frame (300 a second at the engine's 30 frames a second).
        const float TouchPace = 10f;

        // A touch on the joystick as the event system hands it to the joystick: the press, the finger's move
        // a step each frame at TouchPace, and the release; the joystick pushes while its thumb is off centre.
        static void DragJoystick(ETCJoystick joystick, Vector2 move)
        {
            joystick.OnPointerDown(null);
            RunFrames(1);
            int steps = Math.Max(1, (int)Math.Ceiling(move.magnitude / TouchPace));
            for (int i = 0; i < steps; i++)
            {
                joystick.OnDrag(move / steps);
                RunFrames(1);
            }
            joystick.OnPointerUp(null);
            RunFrames(1);
        }

        static void CopyFolder(string from, string to)
        {
            if (!Directory.Exists(from)) return;
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        // The object a person's input names: the active object named by the path's first part, then its
        // children as they stand (the engine's Find would make a missing child up inside a placeholder).
        static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            GameObject first = GameObject.Find(parts[0]);
            bool there = false;
            Transform found = first != null ? Walk(first.transform, parts, 1, ref there) : null;
            if (found == null) throw new ArgumentException((there ? "no active object at " : "no object at ") + path);
            return found.gameObject;
        }

        static Transform Walk(Transform t, string[] parts, int next, ref bool there)
        {
            if (next == parts.Length)
            {
                there = true;
                return t.gameObject.activeInHierarchy ? t : null;
            }
            for (int i = 0; i < t.childCount; i++)
            {
                Transform child = t.GetChild(i);
                if (child.name != parts[next]) continue;
                Transform found = Walk(child, parts, next + 1, ref there);
                if (found != null) return found;
            }
            return null;
        }

        // One frame every step of real time, so that sockets and HTTP answers arrive as they would.
        static void RunFrames(int n)
        {
            var clock = Stopwatch.StartNew();
            for (int i = 0; i < n && !EngineHost.QuitRequested; i++)
            {
                EngineHost.RunFrame();
                int ahead = (int)((i + 1) * EngineHost.FrameStep * 1000 - clock.ElapsedMilliseconds);
                if (ahead > 0) Thread.Sleep(ahead);
            }
        }

        static void Dump(Transform t, int depth)
        {
            if (!t.gameObject.activeSelf) return;
            var line = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
            UILabel label = t.GetComponent<UILabel>();
            if (label != null) line.Append(" \"").Append(label.text).Append('"');
            // A bar (an HP bar, a progress bar) shows how full it is.
            UISlider bar = t.GetComponent<UISlider>();
            if (bar != null) line.Append(" [").Append(bar.value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)).Append(']');
            Console.WriteLine(line);
            for (int i = 0; i < t.childCount; i++) Dump(t.GetChild(i), depth + 1);
        }
    }
}

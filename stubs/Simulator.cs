// Stand-in for the flight simulator, the host that can't be had here. It plays a scenario file (the
// simulator's variables over time), serves those variables and prints what the effects would show.
// It renders nothing and computes no effect: the project's own code does.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Media.Media3D;

namespace Stubs
{
    public class Simulator
    {
        private readonly object gate = new object();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private readonly Dictionary<string, double> values = new Dictionary<string, double> { ["flight"] = 1 };
        private readonly List<(long At, string Name, double Value)> steps = new List<(long, string, double)>();
        private readonly Dictionary<string, (bool On, int Level, double X, double Y, double Z)> shown =
            new Dictionary<string, (bool, int, double, double, double)>();
        private readonly long endMs;
        private int next;
        private bool open = true;

        public Simulator(string path) : this(File.ReadAllLines(path))
        {
        }

        public Simulator(string[] lines)
        {
            long? end = null;
            for (int i = 0; i < lines.Length; i++)
            {
                string[] words = lines[i].Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                string rest = string.Join(" ", words.Skip(1));
                switch (words[0])
                {
                    case "model": ModelPath = rest; break;
                    case "variant": Variant = rest; break;
                    case "attach": AttachPoints = int.Parse(rest, CultureInfo.InvariantCulture); break;
                    case "steady": Steady = rest == "1"; break;
                    case "end": end = long.Parse(rest, CultureInfo.InvariantCulture); break;
                    case "at" when words.Length > 1:
                        long at = long.Parse(words[1], CultureInfo.InvariantCulture);
                        foreach (string pair in words.Skip(2))
                        {
                            string[] nameValue = pair.Split('=');
                            if (nameValue.Length != 2)
                            {
                                throw new FormatException($"scenario line {i + 1}: '{pair}' is not name=value");
                            }
                            steps.Add((at, nameValue[0], double.Parse(nameValue[1], CultureInfo.InvariantCulture)));
                        }
                        break;
                    default:
                        throw new FormatException($"scenario line {i + 1}: '{lines[i]}' is not a scenario line");
                }
            }
            steps = steps.OrderBy(step => step.At).ToList();
            endMs = end ?? (steps.Count > 0 ? steps[steps.Count - 1].At : 0);
        }

        public string ModelPath { get; } = "";
        public string Variant { get; } = "";
        public int AttachPoints { get; }
        public bool Steady { get; }
        public bool IsOpen { get { lock (gate) { return open; } } }
        public bool InFlight => Read("flight") != 0;
        public bool Paused => Read("paused") != 0;
        public bool Loading => Read("loading") != 0;

        public double Read(string name)
        {
            lock (gate)
            {
                return values.TryGetValue(name, out double value) ? value : 0;
            }
        }

        public void Set(string name, double value)
        {
            lock (gate)
            {
                values[name] = value;
            }
        }

        /// <summary>Applies the scenario's values that are due; false once the connection is closed.</summary>
        public bool Advance()
        {
            lock (gate)
            {
                long now = clock.ElapsedMilliseconds;
                for (; next < steps.Count && steps[next].At <= now; next++)
                {
                    values[steps[next].Name] = steps[next].Value;
                }
                if (now >= endMs)
                {
                    open = false;
                }
                return open;
            }
        }

        public void Close()
        {
            lock (gate)
            {
                open = false;
            }
        }

        public void Load(string name, List<string> assets, bool mirrored, int attachPoint, int tier, float scale,
            Point3D position, Dictionary<string, double> settings)
        {
            string extra = string.Concat(settings.Select(setting => $" {setting.Key}={Number(setting.Value)}"));
            Console.WriteLine($"load {name} [{string.Join(", ", assets)}] s={mirrored} t={attachPoint} T={tier} " +
                $"U={Number(scale)} ({Number(position.X)}, {Number(position.Y)}, {Number(position.Z)}){extra}");
        }

        public void Show(string name, bool on, int level, double x, double y, double z, int k)
        {
            lock (gate)
            {
                shown.TryGetValue(name, out var last);
                shown[name] = (on, level, x, y, z);
                if (on != last.On || (on && (level != last.Level || x != last.X || y != last.Y || z != last.Z)))
                {
                    Console.WriteLine(on
                        ? $"{clock.ElapsedMilliseconds} {name} on {level} ({Number(x)}, {Number(y)}, {Number(z)})"
                        : $"{clock.ElapsedMilliseconds} {name} off");
                }
            }
        }

        private static string Number(double value) => value.ToString("0.###", CultureInfo.InvariantCulture);
    }
}

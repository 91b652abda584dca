using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media.Media3D;
using Stubs;

namespace A
{
    /// <summary>
    /// The scene's link to the simulator: the clock, the live readings, the part settings, the helpers the
    /// controller computes with, and the output calls that end in the simulator's Show.
    /// </summary>
    public class Context
    {
        public Stopwatch Bp = Stopwatch.StartNew();
        public SimData Bi = new SimData();
        public bool Bo;
        public double Bn;
        public readonly Simulator Simulator;
        private readonly string settingsFolder;
        private readonly List<Action> updates = new List<Action>();

        public Context(Simulator simulator, string settingsFolder)
        {
            Simulator = simulator;
            this.settingsFolder = settingsFolder;
        }

        public AircraftInfo A() => new AircraftInfo(Simulator);

        public SimStatus a() => new SimStatus(Simulator);

        public void AddUpdate(Action update)
        {
            updates.Add(update);
        }

        /// <summary>Reads the simulator into Bo, Bi and Bi.ej, then runs every update handed over, in order.</summary>
        public void Tick()
        {
            Bo = Simulator.InFlight;
            Fill(Bi);
            Fill(Bi.ej);
            foreach (Action update in updates)
            {
                update();
            }
        }

        private void Fill(object readings)
        {
            foreach (FieldInfo field in readings.GetType().GetFields().Where(field => field.FieldType == typeof(double)))
            {
                field.SetValue(readings, Simulator.Read(field.Name));
            }
        }

        /// <summary>
        /// The part list of a scene, kept in settings/name.txt: written with the defaults when missing
        /// (Key false), else its values applied to the parts (Key true).
        /// </summary>
        public KeyValuePair<bool, List<ModelPart>> A(string name, List<ModelPart> parts)
        {
            string path = Path.Combine(settingsFolder, name + ".txt");
            if (!File.Exists(path))
            {
                List<string> lines = new List<string>();
                foreach (ModelPart part in parts)
                {
                    lines.Add(part.bm + "=" + (part.bN ? "on" : "off"));
                    foreach (PartState state in part.bo ?? new List<PartState>())
                    {
                        lines.Add(part.bm + "." + state.Bx + "=" + state.DoubleValue.ToString(CultureInfo.InvariantCulture));
                    }
                }
                Directory.CreateDirectory(settingsFolder);
                File.WriteAllLines(path, lines);
                return new KeyValuePair<bool, List<ModelPart>>(false, parts);
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] keyValue = line.Split('=');
                string[] names = keyValue[0].Trim().Split('.');
                ModelPart part = parts.Find(p => p.bm == names[0]);
                if (keyValue.Length != 2 || names.Length > 2 || part == null)
                {
                    continue;
                }
                string value = keyValue[1].Trim();
                if (names.Length == 1 && (value == "on" || value == "off"))
                {
                    part.bN = value == "on";
                }
                PartState state = names.Length == 2 ? part.bo?.Find(s => s.Bx == names[1]) : null;
                if (state != null && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                {
                    state.DoubleValue = a(state.bC, state.bc, number);
                }
            }
            return new KeyValuePair<bool, List<ModelPart>>(true, parts);
        }

        /// <summary>v clamped to min..max.</summary>
        public double a(double min, double max, double v) => v < min ? min : v > max ? max : v;

        /// <summary>(v - from) / (to - from), clamped to 0..1.</summary>
        public double B(double from, double to, double v) => a(0, 1, (v - from) / (to - from));

        /// <summary>Moves current toward target by the fraction up of the gap when rising, down when falling.</summary>
        public double A(double target, double current, double up, double down) =>
            current + (target - current) * (target > current ? up : down);

        /// <summary>Moves current toward target by at most step.</summary>
        public double A(double target, double current, double step) =>
            target > current ? Math.Min(target, current + step) : Math.Max(target, current - step);

        /// <summary>scale times the curve k of (v - min) / (max - min), clamped to 0..1.</summary>
        public double A(double scale, double v, double min, double max, CurveKind k)
        {
            double x = a(0, 1, (v - min) / (max - min));
            switch (k)
            {
                case CurveKind.Quadratic: return scale * x * x;
                case CurveKind.SineIn: return scale * (1 - Math.Cos(x * Math.PI / 2));
                case CurveKind.SineOut: return scale * Math.Sin(x * Math.PI / 2);
                default: return scale * x;
            }
        }

        /// <summary>
        /// The point at (v - min) / (max - min), clamped to 0..1, on the map: linear between the two
        /// nearest keys, the first or last point outside them, and (0, 0, 0) for no map.
        /// </summary>
        public Point3D A(double min, double max, double v, Dictionary<float, Point3D> map)
        {
            if (map == null || map.Count == 0)
            {
                return new Point3D(0, 0, 0);
            }
            double x = a(0, 1, (v - min) / (max - min));
            List<float> keys = map.Keys.OrderBy(key => key).ToList();
            if (x <= keys[0])
            {
                return map[keys[0]];
            }
            for (int i = 1; i < keys.Count; i++)
            {
                if (x <= keys[i])
                {
                    Point3D from = map[keys[i - 1]];
                    Point3D to = map[keys[i]];
                    double w = (x - keys[i - 1]) / (keys[i] - keys[i - 1]);
                    return new Point3D(from.X + (to.X - from.X) * w, from.Y + (to.Y - from.Y) * w, from.Z + (to.Z - from.Z) * w);
                }
            }
            return map[keys[keys.Count - 1]];
        }

        public void A(Actor actor, EffectInstance effect, bool on, int level)
        {
            A(actor, effect, on, level, effect.aX.X, effect.aX.Y, effect.aX.Z, 0);
        }

        public void A(Actor actor, EffectInstance effect, bool on, int level, Point3D p, int k)
        {
            A(actor, effect, on, level, p.X, p.Y, p.Z, k);
        }

        /// <summary>
        /// Applies the actor's part settings (a part that is off sends its effects off; each Brightness,
        /// Dimmer or Level state listing the effect scales its level), records on and level on the
        /// effect and shows it.
        /// </summary>
        public void A(Actor actor, EffectInstance effect, bool on, int level, double x, double y, double z, int k)
        {
            foreach (ModelPart part in actor.m ?? new List<ModelPart>())
            {
                if (!part.bN && part.Ids.Contains(effect.Id))
                {
                    on = false;
                }
                foreach (PartState state in part.bo ?? new List<PartState>())
                {
                    if ((state.BU == AnimationMode.Brightness || state.BU == AnimationMode.Dimmer || state.BU == AnimationMode.Level)
                        && state.Bu.Contains(effect.Id))
                    {
                        level = (int)Math.Round(level * state.DoubleValue / 100);
                    }
                }
            }
            effect.On = on;
            effect.Level = level;
            Simulator.Show(effect.Id.ToString(), on, level, x, y, z, k);
        }
    }
}

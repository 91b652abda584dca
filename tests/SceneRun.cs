/*
 * Builds a complete effect scene over a scripted Simulator for one test. It lets the test set
 * variables and tick the context, exposes the instances and their on/off checks, and removes the
 * temporary settings folder when disposed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using A;
using App.Effects;
using Stubs;

namespace Effects.Tests
{
    /// <summary>The scene joined as src/Program.cs joins it, on a simulator whose variables the test sets.</summary>
    internal sealed class SceneRun : IDisposable
    {
        public readonly Simulator Simulator;
        public readonly Context Context;
        public readonly EffectScene Scene;
        /// <summary>
        /// A new GUID for every run means that runs alive at the same time never share a settings
        /// file.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "effects-tests-" + Guid.NewGuid().ToString("N"));

        public SceneRun(string variant = "text152", bool steady = true, string model = "text33", string[] settings = null, string end = "")
        {
            // The script lines give the model path, variant, attach and steady state. The end line
            // goes last, so the default empty end adds a blank line.
            Simulator = new Simulator(new[]
            {
                $"model SimObjects\\text0\\text151\\{model}\\aircraft.cfg", "variant " + variant, "attach 12",
                "steady " + (steady ? 1 : 0), end
            });
            // Settings are written before the Context is built on the folder, so the scene starts
            // from them. When no settings are given, nothing is written here.
            if (settings != null)
            {
                Directory.CreateDirectory(Folder);
                File.WriteAllLines(Path.Combine(Folder, "text26.txt"), settings);
            }
            Context = new Context(Simulator, Folder);
            Scene = new EffectScene(new EffectTable(Simulator), Context);
            Scene.CaptureAssembly();
            Scene.Initialize();
            Scene.RebuildParts();
            Scene.LoadEffects();
            Scene.ScheduleUpdate();
        }

        /// <summary>
        /// Tests address the first instance registered under each id.
        /// </summary>
        public EffectInstance this[EffectId id] => Scene.O[id][0];

        /// <summary>
        /// Returns this so that a Tick can follow in the same expression.
        /// </summary>
        public SceneRun Set(params (string Name, double Value)[] values)
        {
            foreach (var (name, value) in values)
            {
                Simulator.Set(name, value);
            }
            return this;
        }

        public void Tick(int times = 1)
        {
            for (int i = 0; i < times; i++)
            {
                Context.Tick();
            }
        }

        /// <summary>Ticks every 10 ms for ms milliseconds, so the worker thread reads the table meanwhile.</summary>
        public void TickFor(int ms)
        {
            Stopwatch clock = Stopwatch.StartNew();
            // Elapsed time, not a tick count, bounds the loop, so the number of ticks depends on
            // scheduling.
            while (clock.ElapsedMilliseconds < ms)
            {
                Tick();
                Thread.Sleep(10);
            }
        }

        public bool Lit(params EffectId[] ids) => ids.All(id => this[id].B());

        public bool Dark(params EffectId[] ids) => ids.All(id => !this[id].On);

        public void Dispose()
        {
            Simulator.Close();
            // The folder exists only if settings were given or the scene wrote its own file there.
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }
        }
    }
}

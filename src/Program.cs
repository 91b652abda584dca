/*
 * Runs the effect scene against a scenario file: checks the arguments, builds the simulator,
 * context and scene, sets the scene up in a fixed order, then ticks the context every 50 ms until
 * the scenario ends. Usage errors return 1, and the simulator is closed even when setup throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using A;
using Stubs;

namespace App.Effects
{
    /// <summary>Effects &lt;scenario&gt; [--test &lt;EffectId name&gt;]...: plays the scene on a scenario of the simulator stand-in.</summary>
    internal static class Program
    {
        internal static int Main(string[] args)
        {
            if (args.Length == 0 || !File.Exists(args[0]))
            {
                Console.WriteLine(args.Length == 0 ? "usage: Effects <scenario> [--test <EffectId name>]..." : "No such scenario file: " + args[0]);
                return 1;
            }
            List<EffectId> tests = new List<EffectId>();
            // After the scenario path the arguments must come in "--test name" pairs. A trailing
            // "--test" with no name reports "--test" itself as unknown.
            for (int i = 1; i < args.Length; i += 2)
            {
                string name = args[i] == "--test" && i + 1 < args.Length ? args[i + 1] : args[i];
                if (args[i] != "--test" || Array.IndexOf(Enum.GetNames(typeof(EffectId)), name) < 0)
                {
                    Console.WriteLine("Unknown effect name or argument: " + name);
                    return 1;
                }
                tests.Add(Enum.Parse<EffectId>(name));
            }
            Simulator simulator = new Simulator(args[0]);
            try
            {
                Context context = new Context(simulator, "settings");
                EffectScene scene = new EffectScene(new EffectTable(simulator), context);
                scene.CaptureAssembly();
                scene.Initialize();
                Console.WriteLine(scene.B);
                scene.E.ForEach(Console.WriteLine);
                scene.e.ForEach(Console.WriteLine);
                scene.RebuildParts();
                // Runs after RebuildParts because LoadEffects reads the part states in m for each
                // effect's settings.
                scene.LoadEffects();
                // An id that is not registered in O throws KeyNotFoundException here.
                tests.ForEach(id => scene.O[id][0].aV.Active = true);
                scene.ScheduleUpdate();
                // Advance applies the scenario values that are due and returns false once the end
                // time is reached. Each Tick then refreshes the readings before running the
                // scene's update.
                while (simulator.Advance())
                {
                    context.Tick();
                    Thread.Sleep(50);
                }
            }
            finally
            {
                // The controller's worker thread runs until the connection closes.
                simulator.Close();
            }
            return 0;
        }
    }
}

/*
 * Checks the settings file in the run folder. A first run writes the defaults, and a later run
 * applies the saved lines and skips the ones it cannot use.
 */
using System.IO;
using System.Linq;
using Xunit;
using static A.EffectId;

namespace Effects.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void FirstRunWritesTheDefaultsOfEveryPartAndState()
        {
            using SceneRun run = new SceneRun();
            string[] lines = File.ReadAllLines(Path.Combine(run.Folder, "text26.txt"));
            Assert.False(run.Scene.b);
            // With no saved file, the written defaults come to 36 lines.
            Assert.Equal(36, lines.Length);
            Assert.Contains("text55=on", lines);
            Assert.Contains("text99.text103=1.5", lines);
        }

        [Fact]
        public void SavedValuesApplyClampedAndBadLinesAreSkipped()
        {
            using SceneRun run = new SceneRun(settings: new[]
            {
                "nonsense", "text999=off", "text99.text58=abc", "text99.text58=60", "text99.text101=500", "text139=off",
                "text55.text58=20"
            });
            // Lines that do not parse, or that name nothing known, are passed over without failing
            // the run.
            Assert.True(run.Scene.b);
            Assert.Equal(50, run.Scene.m[0].bo[0].DoubleValue);
            // These inputs put the scene where the saved levels and off states show after a single
            // tick.
            run.Set(("dq", -56), ("Eb", 300), ("EC", 100), ("dO", 50), ("dh", 60), ("eE", 100)).Tick();
            Assert.Equal(30, run[Sweep1].Level);
            Assert.Equal(35, run[Sweep5].Level);
            Assert.True(run.Dark(GroundLight1, GroundLightFront) && run.Lit(Sweep2));
        }
    }
}

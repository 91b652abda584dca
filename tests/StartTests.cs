/*
 * Checks that the model folder in the script selects the model index, full scale and layout. Also
 * checks that Program.Main plays a scenario to its end and returns 1 on bad input.
 */
using System.IO;
using App.Effects;
using Xunit;
using static A.EffectId;

namespace Effects.Tests
{
    public class StartTests
    {
        [Fact]
        public void ModelPathPicksTheModelIndexAndItsLayout()
        {
            using (SceneRun run = new SceneRun("text152", model: "text33"))
            {
                Assert.Equal(127, run.Scene.O.Count);
                Assert.Equal(1, run.Scene.I);
                Assert.Equal(-30.348, run[BarLeft].aw[0].X);
                Assert.Equal(50, run.Scene.controller.FullScale);
            }
            // Upper-case TEXT39 still resolves to index 7, so matching the model folder ignores
            // case.
            using (SceneRun run = new SceneRun("text153", model: "TEXT39"))
            {
                Assert.Equal(7, run.Scene.I);
                Assert.Equal(170, run.Scene.controller.FullScale);
                Assert.Equal(-33.075, run[BarLeft].aw[0].X);
            }
            // An unknown model gets index -1 and full scale 0, yet it still gets the same 127
            // instances.
            using (SceneRun run = new SceneRun("text152", model: "text41"))
            {
                Assert.Equal(-1, run.Scene.I);
                Assert.Equal(0, run.Scene.controller.FullScale);
                Assert.Equal(127, run.Scene.O.Count);
            }
        }

        [Fact]
        public void StartPlaysAScenarioToItsEndAndRefusesAMissingFileOrUnknownName()
        {
            string scenario = Path.GetTempFileName();
            File.WriteAllLines(scenario, new[] { "model x\\text0\\text151\\text33\\a.cfg", "variant text152", "at 0 Ed=80", "end 300" });
            // Main is expected to return 0 once the scenario runs to its end, and 1 for a misspelt
            // effect name or a missing file.
            Assert.Equal(0, Program.Main(new[] { scenario, "--test", "GroundLight1" }));
            Assert.Equal(1, Program.Main(new[] { scenario, "--test", "GroundLite1" }));
            Assert.Equal(1, Program.Main(new[] { scenario + ".missing" }));
            File.Delete(scenario);
        }
    }
}

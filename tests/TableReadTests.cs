/*
 * Each test here needs a scene older than 10 s. The fixture starts six scenes together and waits
 * for all of them, so the wait is paid once for the class. A fresh scene, made inside a test,
 * shows the state before that point.
 */
using System;
using System.Linq;
using System.Threading;
using Xunit;
using static A.EffectId;

namespace Effects.Tests
{
    /// <summary>Scenes started together, so that they share the 10 s before the controller reads the table.</summary>
    public sealed class WarmScenes : IDisposable
    {
        internal readonly SceneRun Switches = new SceneRun();
        internal readonly SceneRun Tilt = new SceneRun(model: "text39");
        internal readonly SceneRun Main = new SceneRun();
        internal readonly SceneRun Flash = new SceneRun();
        internal readonly SceneRun Front = new SceneRun();
        internal readonly SceneRun Ending = new SceneRun(end: "end 10000");

        public WarmScenes()
        {
            // Waiting for 10100 ms on each scene's clock leaves a margin beyond the 10 s point
            // where the table is first read.
            while (All.Any(run => run.Context.Bp.ElapsedMilliseconds < 10100))
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// A new array is built on each use and lists every scene, so both the wait and disposal
        /// cover them all.
        /// </summary>
        private SceneRun[] All => new[] { Switches, Tilt, Main, Flash, Front, Ending };

        public void Dispose()
        {
            foreach (SceneRun run in All)
            {
                run.Dispose();
            }
        }
    }

    /// <summary>The outputs driven by table values, which the worker thread reads from 10 s after the start.</summary>
    public class TableReadTests : IClassFixture<WarmScenes>
    {
        private readonly WarmScenes warm;

        public TableReadTests(WarmScenes warm)
        {
            this.warm = warm;
        }

        [Fact]
        public void SwitchVariableReachesItsOutputsOnlyAfterTenSeconds()
        {
            // A scene younger than 10 s must stay dark even with the switch variable set.
            using (SceneRun fresh = new SceneRun())
            {
                fresh.Set(("text1", 1)).TickFor(300);
                Assert.True(fresh.Dark(TopLeft, TopRight));
            }
            warm.Switches.Set(("text1", 1)).TickFor(300);
            Assert.True(warm.Switches.Lit(TopLeft, TopRight, TopCenter));
            // Models 7 and 8 read a separate flag for the top center output, which takes its own level.
            warm.Tilt.Set(("text1", 0), ("text2", 1)).TickFor(300);
            Assert.True(warm.Tilt.Lit(TopCenter) && warm.Tilt.Dark(TopLeft));
        }

        [Fact]
        public void MainOutputsFollowTheSmoothedInputsScaledByRange()
        {
            SceneRun run = warm.Main;
            // TickFor gives the worker time to read the new inputs. The extra 300 ticks let the
            // smoothed values settle before the level is checked.
            run.Set(("de", 3), ("text3", 1)).TickFor(200);
            run.Tick(300);
            Assert.True(run.Lit(MainLeft) && run[MainLeft].Level == 50);
            Assert.True(run.Dark(MainRight, TopLeft));
            // Raising dS alone is expected to darken MainLeft within 100 ticks.
            run.Set(("dS", 40000)).Tick(100);
            Assert.True(run.Dark(MainLeft));
        }

        [Fact]
        public void FlashPairFollowsInputsAndBoostAboveDh60OutsideMode1()
        {
            SceneRun run = warm.Flash;
            run.Set(("text3", 1), ("text4", 1), ("dh", 220), ("ef", 0.5)).TickFor(200);
            run.Tick(300);
            Assert.Equal(74, run[FlashLeft].Level);
            Assert.True(run.Lit(FlashLeft) && run.Dark(FlashRight));
            // Setting de to 1 darkens both outputs after a single tick.
            run.Set(("de", 1)).Tick();
            Assert.True(run.Dark(FlashLeft, FlashRight));
        }

        [Fact]
        public void FrontOutputsShowOnceRainHasBuiltUpBelowDh60()
        {
            SceneRun run = warm.Front;
            // The inputs alone leave the front outputs dark until eE builds up. After that the two
            // sides take different levels, and raising dh to 90 darkens them again.
            run.Set(("text3", 1), ("text4", 0.4), ("dh", 30)).TickFor(200);
            Assert.True(run.Dark(FrontLeft, FrontRight));
            run.Set(("eE", 5000)).Tick();
            Assert.Equal(25, run[FrontLeft].Level);
            Assert.Equal(10, run[FrontRight].Level);
            Assert.True(run.Dark(FrontLowLeft));
            run.Set(("dh", 90)).Tick();
            Assert.True(run.Dark(FrontLeft, FrontRight));
        }

        [Fact]
        public void ScenarioEndClosesTheConnectionAndTheWorkerStopsReading()
        {
            SceneRun run = warm.Ending;
            // By the time this runs, the scenario has reached its end line, so Advance returns
            // false.
            Assert.False(run.Simulator.Advance());
            Assert.False(run.Scene.L.a(0));
            // The pause gives the worker time to see the closed connection before the switch is
            // set.
            Thread.Sleep(50);
            run.Set(("text1", 1)).TickFor(300);
            Assert.True(run.Dark(TopLeft));
        }
    }
}

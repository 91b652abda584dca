/*
 * Drives the whole scene through its per-tick update. Each test sets simulator readings, ticks,
 * and checks the On and Level that each effect was last given by Context's output call. The tests
 * cover the groups whose levels follow the live readings, the flight gate and the test switch. Two
 * tests sleep past one and three seconds, so their outcomes rest on elapsed real time.
 */
using System.Linq;
using System.Threading;
using A;
using Xunit;
using static A.EffectId;

namespace Effects.Tests
{
    /// <summary>The output groups that follow the live readings alone (no table values).</summary>
    public class OutputGroupTests
    {
        /// <summary>
        /// With these readings Sweep1 gets 50 and Sweep2 17, while Sweep5 and Sweep6 share the one
        /// level 58. Raising dq to -30 darkens all six.
        /// </summary>
        [Fact]
        public void FourChannelLevelsScaleEachReadingAndCombineTheLastPair()
        {
            using SceneRun run = new SceneRun();
            run.Set(("dq", -56), ("Eb", 300), ("EC", 100)).Tick();
            Assert.Equal(new[] { 50, 17, 58, 58 }, new[] { Sweep1, Sweep2, Sweep5, Sweep6 }.Select(id => run[id].Level));
            Assert.True(run.Lit(Sweep1, Sweep2, Sweep5, Sweep6) && run.Dark(Sweep3, Sweep4));
            run.Set(("dq", -30)).Tick();
            Assert.True(run.Dark(Sweep1, Sweep2, Sweep3, Sweep4, Sweep5, Sweep6));
        }

        /// <summary>
        /// At first only the first pair of sets (BeamA, BeamB) shows, at level 50. Once dR is 8 the
        /// other sets (BeamC, BeamD) light. Setting eE to 0 darkens them all.
        /// </summary>
        [Fact]
        public void BeamOutputsShowTheStripOrItsFillAndSwitchSetsWithDR()
        {
            using SceneRun run = new SceneRun();
            run.Set(("eE", 100), ("dO", 15), ("Ef", 33700), ("EG", -9200)).Tick();
            Assert.Equal(50, run[BeamA1].Level);
            Assert.True(run.Lit(BeamA1) && run.Dark(BeamB1, BeamA2));
            Assert.Equal(50, run[BeamB2].Level);
            run.Set(("dR", 8)).Tick();
            Assert.True(run.Lit(BeamC1, BeamD2));
            run.Set(("eE", 0)).Tick();
            Assert.True(run.Dark(BeamA1, BeamB2, BeamC1, BeamD2));
        }

        [Fact]
        public void MarkerOutputsFollowTheReadingsBelowDh20AndSwitchSetsWithDR()
        {
            using SceneRun run = new SceneRun();
            run.Set(("eE", 100), ("Ef", 8000)).Tick();
            Assert.Equal(50, run[MarkerA1].Level);
            // An output can be on at level 0, which is not the same as lit.
            Assert.True(run[MarkerA2].On && run[MarkerA2].Level == 0);
            run.Set(("dR", 8)).Tick();
            Assert.True(run.Lit(MarkerB1) && run.Dark(MarkerA1));
            run.Set(("dh", 30)).Tick();
            Assert.True(run.Dark(MarkerB1, MarkerB2));
        }

        /// <summary>
        /// Ed 80 gives level 49. dh 200 takes the level down to 0 while the output stays on, and eF
        /// 6 switches all four glows off.
        /// </summary>
        [Fact]
        public void GlowLevelFollowsEdLessTheSpeedPenalty()
        {
            using SceneRun run = new SceneRun();
            run.Set(("Ed", 80)).Tick();
            Assert.Equal(49, run[Glow1].Level);
            run.Set(("dh", 200)).Tick();
            Assert.True(run[Glow1].On && run[Glow1].Level == 0);
            run.Set(("eF", 6)).Tick();
            Assert.True(run.Dark(Glow1, Glow2, Glow3, Glow4));
        }

        /// <summary>
        /// With steady off the levels flicker, so only a range is checked, after two ticks.
        /// </summary>
        [Fact]
        public void RingOutputsLightOnePairAStepWithinTheFlickerRange()
        {
            using SceneRun run = new SceneRun(steady: false);
            run.Set(("dh", 200), ("do", 8), ("Er", 40), ("ES", 40)).Tick(2);
            Assert.InRange(run[RingC1].Level, 68, 100);
            Assert.InRange(run[RingC3].Level, 68, 100);
            Assert.True(run.Dark(RingA1));
            run.Set(("dh", 40)).Tick();
            Assert.True(run.Dark(RingC1, RingC3));
        }

        [Fact]
        public void FourCornerLevelsUseTheVariantsMultiplier()
        {
            using SceneRun run = new SceneRun();
            run.Set(("Ef", 46700)).Tick();
            Assert.True(run.Lit(Indicator1) && run[Indicator1].Level == 40 && run.Dark(Indicator2));
            run.Set(("Ef", 700)).Tick();
            Assert.True(run.Dark(Indicator1));
        }

        /// <summary>
        /// The same readings under another variant string leave Spinner1 dark.
        /// </summary>
        [Fact]
        public void SpinnersLightBelowDh100OnTheirVariantOnly()
        {
            using SceneRun run = new SceneRun("text25");
            run.Set(("dh", 25), ("Ed", 24), ("EE", 28), ("Ee", 10)).Tick();
            Assert.Equal(75, run[Spinner1].Level);
            Assert.Equal(15, run[Spinner2].Level);
            Assert.True(run.Dark(Spinner3));
            run.Set(("dh", 120)).Tick();
            Assert.True(run.Dark(Spinner1, Spinner2));

            using SceneRun other = new SceneRun("text152");
            other.Set(("dh", 25), ("Ed", 24)).Tick();
            Assert.True(other.Dark(Spinner1));
        }

        /// <summary>
        /// HeadlightB1 lights only on the tick its reading rises. A second tick with the same
        /// readings darkens it.
        /// </summary>
        [Fact]
        public void HeadlightCornersLightWhenTheirReadingRisesInTheSetOfDq()
        {
            using SceneRun run = new SceneRun();
            run.Set(("dq", -20), ("dH", 1), ("Ef", 25), ("Ed", 10)).Tick();
            Assert.True(run.Lit(HeadlightB1) && run[HeadlightB1].Level == 50);
            run.Tick();
            Assert.True(run.Dark(HeadlightB1));
            run.Set(("dq", -10), ("Ed", 20)).Tick();
            Assert.True(run.Lit(HeadlightA1) && run.Dark(HeadlightB1));
            run.Set(("dH", 0), ("Ed", 30)).Tick();
            Assert.True(run.Dark(HeadlightA1, HeadlightB1));
        }

        /// <summary>
        /// After six ticks StripLeft7 is still off, and the seventh tick turns every strip on.
        /// </summary>
        [Fact]
        public void StripOutputsShowEveryPairOverSevenSteps()
        {
            using SceneRun run = new SceneRun(steady: false);
            EffectId[] strips = { StripLeft1, StripLeft4, StripLeft7, StripRight1, StripRight4, StripRight7 };
            run.Set(("dh", 200), ("do", 9)).Tick(6);
            Assert.False(run[StripLeft7].On);
            run.Tick();
            Assert.All(strips, id => Assert.True(run[id].On));
            Assert.All(strips, id => Assert.InRange(run[id].Level, -1, 100));
            run.Set(("dh", 100)).Tick();
            Assert.True(run.Dark(strips));
        }

        [Fact]
        public void GroundLightsFollowDhAndRainBelowDO100()
        {
            using SceneRun run = new SceneRun();
            run.Set(("dO", 50), ("dh", 60), ("eE", 100)).Tick();
            Assert.All(new[] { GroundLight1, GroundLight2, GroundLight3, GroundLight4, GroundLightFront },
                id => Assert.True(run.Lit(id) && run[id].Level == 50));
            run.Set(("dO", 150)).Tick();
            Assert.True(run.Dark(GroundLight1, GroundLightFront));
        }

        /// <summary>
        /// eE 100000 gives Blade3 level 100. dh 4 drops it to 17, and dh 100 darkens the blades.
        /// </summary>
        [Fact]
        public void BladesFollowTheLevelBnOverDh()
        {
            using SceneRun run = new SceneRun();
            run.Set(("dR", 4), ("eE", 100000)).Tick();
            Assert.True(run.Lit(Blade1, Blade3, Blade10) && run[Blade3].Level == 100);
            run.Set(("dh", 4)).Tick();
            Assert.Equal(17, run[Blade3].Level);
            run.Set(("dh", 100)).Tick();
            Assert.True(run.Dark(Blade1, Blade3, Blade10));
        }

        /// <summary>
        /// FloorLight5 stays dark until dH is set, lights at 50, and is dark again once more than a
        /// second has passed.
        /// </summary>
        [Fact]
        public void FloorLightBlinksForOneSecondAtTheLevelTakenBeforeItsConditionHeld()
        {
            using SceneRun run = new SceneRun();
            run.Set(("dX", 1), ("dn", -2.5)).Tick();
            Assert.True(run.Dark(FloorLight5));
            run.Set(("dH", 1)).Tick();
            Assert.True(run.Lit(FloorLight5) && run[FloorLight5].Level == 50);
            Thread.Sleep(1100);
            run.Tick();
            Assert.True(run.Dark(FloorLight5));
            run.Set(("dX", 0)).Tick();
            Assert.True(run.Dark(FloorLight1, FloorLight5));
        }

        /// <summary>
        /// The first tick shows both underglows at 75. After a hundred ticks under load and dX back
        /// at 0, the level falls to 9, and the underglows go dark once three seconds have passed.
        /// </summary>
        [Fact]
        public void UnderglowReleasesItsChargeAndGoesOffThreeSecondsLater()
        {
            using SceneRun run = new SceneRun();
            run.Tick();
            Assert.True(run.Lit(UnderglowLeft, UnderglowRight) && run[UnderglowLeft].Level == 75);
            run.Set(("dX", 1), ("dz", 150), ("EA", 150), ("dx", 1), ("dY", 1), ("dh", 15)).Tick(100);
            Assert.True(run.Lit(UnderglowLeft));
            run.Set(("dX", 0)).Tick();
            Assert.Equal(9, run[UnderglowLeft].Level);
            Thread.Sleep(3100);
            run.Tick();
            Assert.True(run.Dark(UnderglowLeft, UnderglowRight));
        }

        /// <summary>
        /// Context.Tick sets Bo from Simulator.InFlight, which reads "flight". With flight at 0 no
        /// effect is on after three ticks, even though the readings would light several groups.
        /// </summary>
        [Fact]
        public void NoOutputWhileTheSimulatorReportsNoFlight()
        {
            using SceneRun run = new SceneRun();
            run.Set(("flight", 0), ("eE", 100), ("dO", 15), ("Ef", 33700), ("Ed", 80), ("dq", -56), ("Eb", 300)).Tick(3);
            Assert.All(run.Scene.O.Values, effects => Assert.False(effects[0].On));
            run.Set(("flight", 1)).Tick();
            Assert.True(run.Lit(BeamA1, Glow1, Sweep1));
        }

        /// <summary>
        /// aV.Active is what TestSwitch.D reports. Setting it on GroundLight1 alone still leaves
        /// the output dark at dO 150, but once dH is set the whole ground group shows at level 100.
        /// </summary>
        [Fact]
        public void TestSwitchForcesItsGroupOn()
        {
            using SceneRun run = new SceneRun();
            run[GroundLight1].aV.Active = true;
            run.Set(("dO", 150)).Tick();
            Assert.True(run.Dark(GroundLight1));
            run.Set(("dH", 1)).Tick();
            Assert.All(new[] { GroundLight1, GroundLight2, GroundLight3, GroundLight4, GroundLightFront },
                id => Assert.True(run.Lit(id) && run[id].Level == 100));
        }
    }
}

/*
 * Checks the Context and PathHelper helpers against values that can be worked out by hand, and
 * runs one short scene that drives Bn to both of its limits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using A;
using Stubs;
using Xunit;

namespace Effects.Tests
{
    /// <summary>The rules the outputs rest on: the context's helpers, the model path and the level Bn.</summary>
    public class RuleTests
    {
        private readonly Context context = new Context(new Simulator(new string[0]), "unused");

        [Fact]
        public void ClampAndNormalise()
        {
            Assert.Equal(new[] { 1.0, 0.0, 0.5 }, new[] { context.a(0, 1, 2), context.a(0, 1, -1), context.a(0, 1, 0.5) });
            // -3 is a tenth of the way from 0 to -30, which gives the expected 0.1 even though the
            // range runs downward.
            Assert.Equal(0.1, context.B(0, -30, -3), 10);
            Assert.Equal(new[] { 0.0, 1.0 }, new[] { context.B(0, -30, 3), context.B(0, -30, -60) });
        }

        [Fact]
        public void SmoothingRisesAndFallsByItsOwnFractionOrStep()
        {
            // Rising from 0 toward 10 by 0.3 of the gap gives 3. Falling from 10 toward 0 by 0.6
            // of the gap gives 4.
            Assert.Equal(3, context.A(10, 0, 0.3, 0.6), 10);
            Assert.Equal(4, context.A(0, 10, 0.3, 0.6), 10);
            // A step of 3 from 9 toward 10 is expected to stop at 10 rather than overshoot to 12.
            Assert.Equal(new[] { 3.0, 10.0, 7.0 }, new[] { context.A(10, 0, 3), context.A(10, 9, 3), context.A(0, 10, 3) });
        }

        [Fact]
        public void CurvesOfEachKindTheControllerUses()
        {
            // 60 out of 120 is 0.5, which squared is 0.25, and 0.25 times 120 gives 30. An input
            // of 200, past the range of 100, is expected to stay at 100.
            Assert.Equal(30, context.A(120, 60, 0, 120, CurveKind.Quadratic), 10);
            Assert.Equal(1 - Math.Sqrt(0.5), context.A(1, 0.5, 0, 1, CurveKind.SineIn), 10);
            Assert.Equal(Math.Sqrt(0.5), context.A(1, 0.5, 0, 1, CurveKind.SineOut), 10);
            Assert.Equal(100, context.A(100, 200, 0, 100, CurveKind.SineOut), 10);
        }

        [Fact]
        public void MapInterpolatesBetweenKeysHoldsOutsideThemAndIsZeroWithoutOne()
        {
            // The keys are fractions of the 0..100 range and are inserted out of order. The input
            // 50 sits midway between the points at 25 and 75.
            var map = new Dictionary<float, Point3D> { { 0.75f, new Point3D(3, 2, 1) }, { 0.25f, new Point3D(1, 2, 3) } };
            Point3D middle = context.A(0, 100, 50, map);
            Assert.Equal((2.0, 2.0, 2.0), (middle.X, middle.Y, middle.Z));
            Assert.Equal(1, context.A(0, 100, 10, map).X);
            Assert.Equal(3, context.A(0, 100, 250, map).X);
            Assert.Equal(0, context.A(0, 100, 50, null).X);
        }

        [Fact]
        public void ModelFolderFollowsTheRootWithEitherSeparator()
        {
            // The root match is expected to ignore case and separator style, while the returned
            // folder keeps its own case. A path that leaves the root, or ends at it, gives an
            // empty string.
            string root = PathHelper.A("text0", "text151");
            Assert.Equal("text33", PathHelper.a(@"C:\Sim\text0\text151\text33\a.cfg", root));
            Assert.Equal("Text34", PathHelper.a("sim/TEXT0/text151/Text34/a.cfg", root));
            Assert.Equal("", PathHelper.a(@"C:\Sim\text0\other\text33\a.cfg", root));
            Assert.Equal("", PathHelper.a(@"C:\Sim\text0\text151", root));
        }

        [Fact]
        public void LevelBnStaysWithinZeroToHundred()
        {
            using SceneRun run = new SceneRun();
            run.Set(("dR", 4), ("eE", 1e6)).Tick();
            Assert.Equal(100, run.Context.Bn);
            run.Set(("eE", -1e6)).Tick();
            Assert.Equal(0, run.Context.Bn);
        }
    }
}

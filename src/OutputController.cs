/*
 * Keeps a set of scene effects in step with readings taken from Source and Host. The constructor
 * starts a polling thread that calls RefreshReadings about every 5 ms. RefreshReadings copies
 * keyed values from Source into fields in three groups: one read on every pass, one at most every
 * 66 ms and one at most every 1000 ms. UpdateState, called from outside, turns those fields and
 * Host.l.Bi values into the shared state the output methods read: smoothed inputs, phaseTime,
 * stabilityFactor, modeIndex, smoothedPosition, boostLevel, Host.l.Bn and limitsAligned. Each
 * Update* output method then passes every effect it owns, taken as Host.O[id][0], to Host.l.A,
 * either with true and a level or with false and a value of zero or below. Each output method also
 * reads at least one effect's aV.D() as a test switch that forces fixed levels, and running these
 * methods before UpdateState means they use the values stored by the previous call.
 */
using System;
using System.Windows.Media.Media3D;
using A;
using StringResources;

namespace App.Effects
{
    /// <summary>
    /// Holds every cached reading, smoothed value, timestamp and step counter that the update
    /// methods share between calls. RefreshReadings writes the raw fields on the polling thread,
    /// and UpdateState and the output methods read them, so one instance carries state from frame
    /// to frame.
    /// </summary>
    internal class OutputController
    {
        /// <summary>
        /// RefreshReadings reads every raw value through Source.A with a StringTable key. RunLoop
        /// keeps polling while Source.a(0) returns true, and RefreshReadings reads nothing while
        /// Source.DG.cE is true.
        /// </summary>
        internal EffectTable Source;
        /// <summary>
        /// Every method here goes through Host. It supplies the millisecond clock Bp, the Bi
        /// reading block, the effect table O indexed by EffectId and then [0], the test hooks on
        /// each effect, and the l.A call that receives each effect's flag and level.
        /// </summary>
        internal EffectScene Host;
        internal string sourceTag = StringTable.GetText0();
        /// <summary>
        /// UpdateMainOutputs passes this value back into Host.l.A with each new target and the
        /// constants 0.3 and 0.3. The stored value therefore carries over between calls, and -300
        /// is only its starting point.
        /// </summary>
        private double rangeFactor = -300;
        /// <summary>
        /// UpdateState copies the clock into this field. RefreshReadings compares its two refresh
        /// stamps with it, so before the first UpdateState it stays 0 and neither timed block runs,
        /// because 0 + 66 &lt; 0 is false.
        /// </summary>
        private double elapsedMs;
        /// <summary>
        /// FullScale and Multiplier default to 0 and are set from outside. While Multiplier is 0,
        /// UpdateFourCornerLevels gives level 0 everywhere. UpdateHeadlightOutputs divides by
        /// FullScale, and a 0 there gives infinity or NaN, on which Convert.ToInt32 throws
        /// OverflowException, even under test.
        /// </summary>
        internal double FullScale;
        /// <summary>
        /// UpdateFourCornerLevels multiplies by this value. For example, Ef 23700 with Multiplier
        /// 100 gives (23700 - 700) / 46000 * 100 = 50.
        /// </summary>
        internal double Multiplier;
        /// <summary>
        /// underglowCharge starts at 75, so the first release in UpdateUnderglowOutputs can show a
        /// level before any gain has built up.
        /// </summary>
        private double underglowCharge = 75;
        /// <summary>
        /// UpdateState moves phaseTime forward only after more than 60 ms, so the waves in Flicker
        /// change in steps of at least 60 ms, not on every call.
        /// </summary>
        private readonly double phaseInterval = 60;
        /// <summary>
        /// rawStability must stay negative for longer than this many milliseconds, counted from
        /// lastStableTime, before UpdateState pins stabilityFactor to 0.001.
        /// </summary>
        private readonly double stableTimeout = 60000.0;
        private int modeIndex;
        /// <summary>
        /// inputA to inputD are refreshed on every polling pass, and inputE to inputI only inside
        /// the 66 ms block. Both refreshes require dS under 33000 or eE positive; when that test
        /// fails the fields keep their last values. UpdateFrontOutputs uses inputA, inputB, inputE,
        /// inputF and inputG raw, and UpdateMainOutputs uses the smoothed copies.
        /// </summary>
        private double inputA;
        private double inputB;
        private double inputC;
        private double inputD;
        private double inputE;
        private double inputF;
        private double inputG;
        private double inputH;
        private double inputI;
        /// <summary>
        /// UpdateMainOutputs compares this flag with exactly 1 and multiplies it into mainLevel.
        /// secondaryFlag copies it unless Host.I is 7 or 8, in which case secondaryFlag gets its
        /// own key.
        /// </summary>
        private double primaryFlag;
        private double secondaryFlag;
        /// <summary>
        /// UpdateMainOutputs lights each intake output only when its flag equals exactly 1, unless
        /// effect 177's test switch is on.
        /// </summary>
        private double leftIntakeFlag;
        private double rightIntakeFlag;
        /// <summary>
        /// UpdateState rebuilds these smoothed copies of inputA to inputI on every call.
        /// UpdateMainOutputs and UpdateFlashOutputs read only these copies, never the raw inputs.
        /// </summary>
        private double smoothA;
        private double smoothB;
        private double smoothC;
        private double smoothD;
        private double smoothE;
        private double smoothF;
        private double smoothG;
        private double smoothH;
        private double smoothI;
        private double boostLevel;
        /// <summary>
        /// UpdateMainOutputs rebuilds this value on every call and multiplies it into each level it
        /// derives. When it falls below 0.001, that method's off value changes from -1 to -15.
        /// </summary>
        private double outputScale;
        private double modeFactor;
        /// <summary>
        /// UpdateFrontOutputs smooths Bi.eE into this field with 0.01 and 0.01. That group stays
        /// dark until the value exceeds 1, unless a test switch is on.
        /// </summary>
        private double submergeLevel;
        /// <summary>
        /// UpdateState smooths positionInput into this field. Almost every Point3D lookup passes it
        /// as the third argument to Host.l.A together with the range 1 to 2400.
        /// </summary>
        private double smoothedPosition;
        /// <summary>
        /// These fields hold the last times the slow and fast blocks in RefreshReadings ran. Each
        /// block runs again once its stamp plus its interval is below elapsedMs.
        /// </summary>
        private double slowRefreshTime;
        private double fastRefreshTime;
        /// <summary>
        /// The raw slow-read value before smoothing. A reading of -1 is replaced by 0, so
        /// smoothedOffset never takes -1 as an input.
        /// </summary>
        private double rawOffset;
        /// <summary>
        /// UpdateState rebuilds this point from smoothedPosition and Host.G. UpdateBladeOutputs
        /// reads only its Y, after subtracting 1.
        /// </summary>
        private Point3D offsetPoint = new Point3D(0, 0, 0);
        /// <summary>
        /// The slow block reads tiltInput and rawOffset at most once per second. The fast block,
        /// every 66 ms, reads positionInput, the eight limits and inputE to inputI.
        /// </summary>
        private readonly double slowRefreshInterval = 1000;
        private readonly double fastRefreshInterval = 66;
        private double smoothedOffset;
        /// <summary>
        /// Effect 21 in UpdateGroundLights and effect 27 in UpdateFloorLights read this flag as
        /// their condition. UpdateState sets it again on every call.
        /// </summary>
        private bool limitsAligned;
        /// <summary>
        /// The fast block reads these eight values every 66 ms. UpdateGroundLights and
        /// UpdateFloorLights compare them with fixed thresholds of 80, 200, 230 or 300, and
        /// UpdateState checks limitB and limitD against 226.
        /// </summary>
        private double limitA;
        private double limitB;
        private double limitD;
        private double limitC;
        private double limitF;
        private double limitE;
        private double limitG;
        private double limitH;
        /// <summary>
        /// For each floor light, the time its condition last failed. Once the condition holds
        /// again, the light shows its latched level only until this stamp plus 1000 ms. A stamp of
        /// 0 at start means a condition that holds from the beginning shows nothing once the clock
        /// is past 1000.
        /// </summary>
        private double blinkStart1;
        private double blinkStart2;
        private double blinkStart3;
        private double blinkStart4;
        private double blinkStart5;
        private double blinkStart7;
        private double blinkStart6;
        private double blinkStart8;
        private double blinkStart9;
        /// <summary>
        /// The level each floor light latched when its condition last failed. Light 1 latches dj *
        /// 300 and the others dn * -20, and the test switch sets all nine to 100.
        /// </summary>
        private int blinkLevel1;
        private int blinkLevel2;
        private int blinkLevel3;
        private int blinkLevel4;
        private int blinkLevel5;
        private int blinkLevel6;
        private int blinkLevel7;
        private int blinkLevel8;
        private int blinkLevel9;
        private long underglowReleaseTime;
        /// <summary>
        /// The time base for Flicker. UpdateState sets it to the current clock only when more than
        /// phaseInterval has passed.
        /// </summary>
        private double phaseTime;
        private double lastStableTime;
        /// <summary>
        /// The strip and ring groups read this value as their gate, and Flicker multiplies its
        /// non-steady result by it.
        /// </summary>
        private double stabilityFactor;
        /// <summary>
        /// Holds 1 - |eF / 3|, which is 1 at eF 0, 0 at eF ±3 and negative beyond that. For
        /// example, eF 4.5 gives -0.5.
        /// </summary>
        private double rawStability;
        private int stripStep;
        private int ringStep;
        /// <summary>
        /// The Ed, EE, Ee and EF readings from the previous active call of UpdateHeadlightOutputs.
        /// A corner lights only on a call where its reading has risen above the stored value.
        /// </summary>
        private double lastCornerA;
        private double lastCornerB;
        private double lastCornerC;
        private double lastCornerD;
        /// <summary>
        /// UpdateState adds this change to Host.l.Bn on each call. When dR is not 4 and Bn is not
        /// positive, it is not recomputed, and the value from the last computed call is applied
        /// again.
        /// </summary>
        private double levelDelta;
        /// <summary>
        /// Refreshed in the slow block only while inputH is 1 or effect 165's test switch is on;
        /// otherwise it keeps its last value. The tilt cones in UpdateMainOutputs use it as their
        /// position input.
        /// </summary>
        private double tiltInput;
        private double positionInput;

        /// <summary>
        /// Assigns Host and Source before starting the thread because RunLoop reads both at once.
        /// The thread is started without setting IsBackground, so by default it is a foreground
        /// thread and runs until Source.a(0) returns false.
        /// </summary>
        internal OutputController(EffectScene host, EffectTable source)
        {
            Host = host;
            Source = source;
            System.Threading.Thread worker = new System.Threading.Thread(RunLoop);
            worker.Start();
        }

        /// <summary>
        /// Loops while Source.a(0) returns true. It calls RefreshReadings only while both
        /// Host.l.a().H() and Host.j are true, and it sleeps 5 ms on every pass whether or not the
        /// gate opened.
        /// </summary>
        private void RunLoop()
        {
            while (Source.a(0))
            {
                if (Host.l.a().H() && Host.j)
                {
                    RefreshReadings();
                }
                System.Threading.Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Copies keyed values from Source into this class's fields; it stores values and switches
        /// no output itself. Nothing is read while Source.DG.cE is true or before the clock passes
        /// 10000 ms, so the fields keep their defaults or their last values during that time.
        /// </summary>
        internal void RefreshReadings()
        {
            if (!Source.DG.cE && Host.l.Bp.ElapsedMilliseconds > 10000L)
            {
                // The first group is read on every pass, but only while dS is under 33000 or eE is
                // positive. When neither holds, the flags and inputA to inputD keep whatever they
                // last held.
                if (Host.l.Bi.ej.dS < 33000.0 || Host.l.Bi.eE > 0)
                {
                    primaryFlag = Source.A(StringTable.GetText1());
                    // A Host.I of 7 or 8 reads secondaryFlag from its own key. Any other value
                    // makes it a copy of primaryFlag, so the 169 output in UpdateMainOutputs then
                    // follows the same flag as 167 and 168.
                    if (Host.I == 7 || Host.I == 8)
                    {
                        secondaryFlag = Source.A(StringTable.GetText2());
                    }
                    else
                    {
                        secondaryFlag = primaryFlag;
                    }
                    inputA = Source.A(StringTable.GetText3());
                    inputB = Source.A(StringTable.GetText4());
                    inputC = Source.A(StringTable.GetText5());
                    inputD = Source.A(StringTable.GetText6());
                    leftIntakeFlag = Source.A(StringTable.GetText7());
                    rightIntakeFlag = Source.A(StringTable.GetText8());
                }
                // This is the 66 ms block. With fastRefreshTime 1000 it runs when elapsedMs is
                // 1067 (1066 < 1067) and waits at 1066. It restamps from elapsedMs, not from the
                // clock, so its cadence follows UpdateState's calls.
                if (fastRefreshTime + fastRefreshInterval < elapsedMs)
                {
                    fastRefreshTime = Double.MinValue;

                    positionInput = Source.A(StringTable.GetText9());
                    limitA = Source.A(StringTable.GetText10());
                    limitB = Source.A(StringTable.GetText11());
                    limitC = Source.A(StringTable.GetText12());
                    limitD = Source.A(StringTable.GetText13());
                    limitE = Source.A(StringTable.GetText14());
                    limitF = Source.A(StringTable.GetText15());
                    limitG = Source.A(StringTable.GetText16());
                    limitH = Source.A(StringTable.GetText17());
                    // Uses the same dS and eE test as the first group, but inputE to inputI are
                    // refreshed only at this 66 ms cadence.
                    if (Host.l.Bi.ej.dS < 33000.0 || Host.l.Bi.eE > 0)
                    {
                        inputE = Source.A(StringTable.GetText18());
                        inputF = Source.A(StringTable.GetText19());
                        inputG = Source.A(StringTable.GetText20());
                        inputH = Source.A(StringTable.GetText21());
                        inputI = Source.A(StringTable.GetText22());
                    }
                    fastRefreshTime = elapsedMs;
                }

                // This is the 1000 ms block for the tilt reading and the offset. It uses the same
                // elapsedMs comparison as the fast block, so it too waits for UpdateState to move
                // elapsedMs.
                if (slowRefreshTime + slowRefreshInterval < elapsedMs)
                {
                    slowRefreshTime = Double.MinValue;
                    // Effect 165's test switch also refreshes tiltInput, so the tilt cones in
                    // UpdateMainOutputs take a position from the current reading during a test
                    // even when inputH is not 1.
                    if (inputH == 1 || Host.O[(EffectId)165][0].aV.D())
                    {
                        tiltInput = Source.A(StringTable.GetText23());
                    }
                    rawOffset = Source.A(StringTable.GetText24());
                    if (rawOffset == -1)
                    {
                        rawOffset = 0;
                    }
                    // Host.l.A receives the new reading, the previous smoothedOffset and the
                    // constants 0.5 and 0.05. Because this runs inside the slow block,
                    // smoothedOffset changes at most once per second.
                    smoothedOffset = Host.l.A(rawOffset, smoothedOffset, 0.5, 0.05);
                    slowRefreshTime = elapsedMs;
                }
            }
        }

        /// <summary>
        /// Runs once per frame before the output methods and derives the state they read. It stamps
        /// the clock, moves phaseTime, works out stability, smooths the inputs and the position,
        /// updates Host.l.Bn within 0 to 100 and sets limitsAligned.
        /// </summary>
        internal void UpdateState()
        {
            elapsedMs = Host.l.Bp.ElapsedMilliseconds;

            // phaseTime jumps to the clock only after more than 60 ms. For example, at phaseTime
            // 1000 it stays put until elapsedMs reaches 1061.
            if (phaseTime + phaseInterval < elapsedMs)
            {
                phaseTime = elapsedMs;
            }

            // 3f makes the division use floating point. For example, eF 1.5 gives 1 - 0.5 = 0.5,
            // and eF -6 gives 1 - 2 = -1.
            rawStability = 1 - Math.Abs(Host.l.Bi.eF / 3f);

            if (rawStability < 0 && lastStableTime + stableTimeout < Host.l.Bp.ElapsedMilliseconds)
            {
                // 0.001 is above 0, so the stabilityFactor > 0 gates in the strip and ring
                // groups stay open, at a very low scale.
                stabilityFactor = 0.001;
            }
            else
            {
                // The stamp moves only while stable, so 60 s of instability reach the branch above.
                if (rawStability >= 0)
                {
                    lastStableTime = Host.l.Bp.ElapsedMilliseconds;
                }
                // Here stabilityFactor copies rawStability and can be negative. The strip and
                // ring groups stay off unless it is above 0, and Flicker's non-steady result is
                // multiplied by it.
                stabilityFactor = rawStability;
            }

            // The target is the slow-read offset plus Bi.ef. UpdateFlashOutputs scales by
            // boostLevel, and UpdateMainOutputs adds half of it to outputScale.
            boostLevel = Host.l.A(smoothedOffset + Host.l.Bi.ef, boostLevel, 0.05, 0.05);

            // All nine inputs are smoothed with the same constants 0.3 and 0.6, and each with its
            // own previous value, so changing the constants on one line changes only that channel.
            smoothA = Host.l.A(inputA, smoothA, 0.3, 0.6);
            smoothB = Host.l.A(inputB, smoothB, 0.3, 0.6);
            smoothC = Host.l.A(inputC, smoothC, 0.3, 0.6);
            smoothD = Host.l.A(inputD, smoothD, 0.3, 0.6);
            smoothE = Host.l.A(inputE, smoothE, 0.3, 0.6);
            smoothF = Host.l.A(inputF, smoothF, 0.3, 0.6);
            smoothG = Host.l.A(inputG, smoothG, 0.3, 0.6);
            smoothH = Host.l.A(inputH, smoothH, 0.3, 0.6);
            smoothI = Host.l.A(inputI, smoothI, 0.3, 0.6);

            // UpdateMainOutputs maps only 0 to 3, and UpdateFlashOutputs turns its pair off
            // when this is 1.
            modeIndex = Convert.ToInt32(Host.l.Bi.ej.de);
            // This call takes three arguments and a single constant, 25, unlike the four-argument
            // smoothing above. Its result is the position every later Point3D lookup with the
            // range 1 to 2400 reads.
            smoothedPosition = Host.l.A(positionInput, smoothedPosition, 25);
            // Uses the same lookup with range 1 to 2400 as the effect points, but with Host.G as
            // the base instead of an effect's aw.
            offsetPoint = Host.l.A(1, 2400, smoothedPosition, Host.G);

            // The branch for dR 4 adds eE to the sum. Otherwise the same formula without eE runs
            // only while Bn is positive, and if neither case applies levelDelta keeps its previous
            // value.
            if (Host.l.Bi.ej.dR == 4)
            {
                // Each term is divided by 1000 and the result is rounded to 5 places. At Bn 50,
                // the last term adds -50 * 0.8 / 1000 = -0.04 per call, and the curve term is
                // divided by (100 - 50) * 0.01 + 1 = 1.5. The curve term drops out entirely when
                // dH is 1, because it is multiplied by 1 - dH.
                levelDelta = Math.Round((Host.l.Bi.eE + Host.l.a(-20000, 0, Host.l.Bi.ej.Ef + Host.l.Bi.ej.EG + Host.l.Bi.ej.Eg + Host.l.Bi.ej.EH) * 0.01 * (-1) - Host.l.a(0, 100, Host.l.Bi.ej.dq - 15) * 0.01 - Host.l.A(120, Host.l.a(0, 250, Math.Abs(Host.l.Bi.ej.dh)), 0, 120, CurveKind.Quadratic) * 0.9 * (1 - Host.l.Bi.ej.dH) / ((100 - Host.l.Bn) * 0.01 + 1) - Host.l.Bn * 0.8) / 1000, 5);
            }
            else if (Host.l.Bn > 0)
            {
                levelDelta = Math.Round((Host.l.a(-20000, 0, Host.l.Bi.ej.Ef + Host.l.Bi.ej.EG + Host.l.Bi.ej.Eg + Host.l.Bi.ej.EH) * 0.01 * (-1) - Host.l.a(0, 100, Host.l.Bi.ej.dq - 15) * 0.01 - Host.l.A(120, Host.l.a(0, 250, Math.Abs(Host.l.Bi.ej.dh)), 0, 120, CurveKind.Quadratic) * 0.9 * (1 - Host.l.Bi.ej.dH) / ((100 - Host.l.Bn) * 0.01 + 1) - Host.l.Bn * 0.8) / 1000, 5);
            }

            // Keeps Bn between 0 and 100. For example, Bn 99.98 with a delta of 0.05 becomes
            // exactly 100, and Bn 0.01 with a delta of -0.04 becomes 0.
            if (Host.l.Bn + levelDelta < 0)
            {
                Host.l.Bn = 0;
            }
            else if (Host.l.Bn + levelDelta > 100)
            {
                Host.l.Bn = 100;
            }
            else
            {
                Host.l.Bn += levelDelta;
            }

            // For example, limits A 100, B 117, C 50 and D 60 are aligned. Raising B to 118 makes
            // the gap 18, which is not under 18, and a limitB or limitD of 226 or more clears the
            // flag as well.
            limitsAligned = Math.Abs(limitB - limitA) < 18 &&
                Math.Abs(limitD - limitC) < 18 &&
                (limitD < 226 && limitB < 226);
        }

        /// <summary>
        /// Sums four waves of phaseTime, passes each through Host.l.a(-1, 1, ...) and returns 1
        /// plus 0.4 times the sum. The x and y arguments shift each wave's phase, so different
        /// effects get different values at the same time. scale multiplies the wave amplitude of 4
        /// before the Host.l.a call, and the ring group passes 0.05.
        /// </summary>
        private double Flicker(double x, double y, bool steady, float scale = 1)
        {
            // When Host.l.A().DI is true, no waves are computed and 0 is returned.
            // UpdateGlowOutputs then multiplies by 1 + 0 = 1, and the strip and ring groups get a
            // product of 0.
            if (!Host.l.A().DI)
            {
                // Two waves advance with +phaseTime and two with -phaseTime. The divisors 83, 45,
                // 8 and 5 set how quickly each one changes as phaseTime steps forward.
                double wave1 = Host.l.a(-1, 1, Math.Sin((phaseTime + (y * 5.9845 + x * 8.0564)) / 83 / Math.PI) * 4 * scale);
                double wave2 = Host.l.a(-1, 1, Math.Cos((phaseTime + (y * 2.2816 + x * 5.9845)) / 45 / Math.PI) * 4 * scale);
                double wave3 = Host.l.a(-1, 1, Math.Sin((-phaseTime + (y * 1.0564 + x * 3.3545)) / 8 / Math.PI) * 4 * scale);
                double wave4 = Host.l.a(-1, 1, Math.Cos((-phaseTime + (y * 8.3545 + x * 2.2816)) / 5 / Math.PI) * 4 * scale);
                double result = 0;
                // steady ignores stabilityFactor. The strip and ring groups pass their test
                // switch here, so a forced output is not dimmed by stability.
                if (steady)
                {
                    // For example, waves summing to 0.5 give 1 + 0.2 = 1.2, and a sum of 0 gives
                    // exactly 1.
                    result = 1 + (wave1 + wave2 + wave3 + wave4) * 0.4;
                }
                else
                {
                    // For example, a base of 1.2 with stabilityFactor 0.001 gives 0.0012, which
                    // the check below replaces with -1. A negative stabilityFactor also ends below
                    // 0.007.
                    result = (1 + (wave1 + wave2 + wave3 + wave4) * 0.4) * stabilityFactor;
                }
                // UpdateGlowOutputs uses the result as 1 + Flicker, so -1 makes that factor exactly 0,
                // and a return of 0 leaves it at 1.
                if (result < 0.007)
                {
                    result = -1d;
                }
                return result;
            }
            return 0;
        }

        /// <summary>
        /// Drives effects 115 to 120 from Eb, EC, Ec and ED, scaled by a factor taken from dq.
        /// Effects 119 and 120 share levelE, which is taken before the test override, so a test
        /// forces 115 to 118 to 100 and leaves 119 and 120 at their computed level.
        /// </summary>
        internal void UpdateFourChannelLevels()
        {
            int levelA = 0;
            int levelB = 0;
            int levelC = 0;
            int levelD = 0;
            int levelE = 0;
            // This reduces to (-dq - 36) / 20. For example, dq -56 gives 1, dq -36 gives 0, and
            // any dq above -36 gives a negative scale, so the levels below come out at zero or
            // less.
            double scale = (-Host.l.Bi.ej.dq - 36) * 100 / 20 / 100;
            // Each ratio is the reading divided by 600, so Eb 1200 gives 2 before Host.l.a(0,
            // 10000, ...).
            double ratioA = Host.l.Bi.ej.Eb / 6 / 100;
            double ratioB = Host.l.Bi.ej.EC / 6 / 100;
            double ratioC = Host.l.Bi.ej.Ec / 6 / 100;
            double ratioD = Host.l.Bi.ej.ED / 6 / 100;

            levelA = Convert.ToInt32(scale * Host.l.a(0, 10000, ratioA) * 100);
            levelB = Convert.ToInt32(scale * Host.l.a(0, 10000, ratioB) * 100);
            levelC = Convert.ToInt32(scale * Host.l.a(0, 10000, ratioC) * 100);
            levelD = Convert.ToInt32(scale * Host.l.a(0, 10000, ratioD) * 100);

            // levelB / 2 is integer division, so levelA 40 and levelB 25 give 40 + 12 = 52.
            levelE = levelA + levelB / 2;
            if (Host.O[(EffectId)115][0].aV.D())
            {
                levelA = 100;
                levelB = 100;
                levelC = 100;
                levelD = 100;
            }

            // A positive level is sent with true. A zero or negative level is sent unchanged with
            // false, so the off value here depends on the reading rather than being a fixed
            // constant.
            if (levelA > 0)
            {
                Host.l.A(Host, Host.O[(EffectId)115][0], true, levelA);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)115][0], false, levelA);
            }

            if (levelB > 0)
            {
                Host.l.A(Host, Host.O[(EffectId)116][0], true, levelB);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)116][0], false, levelB);
            }

            if (levelC > 0)
            {
                Host.l.A(Host, Host.O[(EffectId)117][0], true, levelC);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)117][0], false, levelC);
            }

            if (levelD > 0)
            {
                Host.l.A(Host, Host.O[(EffectId)118][0], true, levelD);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)118][0], false, levelD);
            }

            if (levelE > 0)
            {
                Host.l.A(Host, Host.O[(EffectId)119][0], true, levelE);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)119][0], false, levelE);
            }

            if (levelE > 0)
            {
                Host.l.A(Host, Host.O[(EffectId)120][0], true, levelE);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)120][0], false, levelE);
            }
        }

        /// <summary>
        /// Maps Ef, EG, Eg and EH to effects 121 to 124 as (x - 700) / 46000 * Multiplier. For
        /// example, Ef 23700 with Multiplier 100 gives 50, and a reading under 700 gives a negative
        /// level, which is sent with false.
        /// </summary>
        internal void UpdateFourCornerLevels()
        {
            int levelA = Convert.ToInt32((Host.l.Bi.ej.Ef - 700) / 46000 * Multiplier);
            int levelB = Convert.ToInt32((Host.l.Bi.ej.EG - 700) / 46000 * Multiplier);
            int levelC = Convert.ToInt32((Host.l.Bi.ej.Eg - 700) / 46000 * Multiplier);
            int levelD = Convert.ToInt32((Host.l.Bi.ej.EH - 700) / 46000 * Multiplier);

            // A test switch on 121 forces all four corners to 100, whatever the readings or
            // Multiplier.
            if (Host.O[(EffectId)121][0].aV.D())
            {
                levelA = 100;
                levelB = 100;
                levelC = 100;
                levelD = 100;
            }

            if (levelA > 0)
            {
                Host.l.A(Host, Host.O[(EffectId)121][0], true, levelA);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)121][0], false, levelA);
            }

            if (levelB > 0)
            {
                Host.l.A(Host, Host.O[(EffectId)122][0], true, levelB);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)122][0], false, levelB);
            }

            if (levelC > 0)
            {
                Host.l.A(Host, Host.O[(EffectId)123][0], true, levelC);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)123][0], false, levelC);
            }

            if (levelD > 0)
            {
                Host.l.A(Host, Host.O[(EffectId)124][0], true, levelD);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)124][0], false, levelD);
            }

        }

        /// <summary>
        /// Lights effects 133 to 136 only while dh is under 100 and Host.l.A().Dn equals the text
        /// from StringTable.GetText25(). Otherwise all four are sent false with -15.
        /// </summary>
        internal void UpdateSpinnerOutputs()
        {
            if (Host.l.Bi.ej.dh < 100 && Host.l.A().Dn == StringTable.GetText25())
            {
                // proximity is 1 at dh 0 and 0 at dh 100. For example, dh 40 gives 0.6, and a
                // negative dh gives a value above 1.
                double proximity = 1 - Host.l.Bi.ej.dh / 100;
                // For example, proximity 0.6 with Host.l.a(0, 5, Ed - 24) returning 2 gives 0.6 *
                // (1 - 0.4) * 100 = 36.
                int levelA = Convert.ToInt32(proximity * (1 - Host.l.a(0, 5, Host.l.Bi.ej.Ed - 24) / 5) * 100);
                int levelB = Convert.ToInt32(proximity * (1 - Host.l.a(0, 5, Host.l.Bi.ej.EE - 24) / 5) * 100);
                int levelC = Convert.ToInt32(proximity * (1 - Host.l.a(0, 5, Host.l.Bi.ej.Ee - 24) / 5) * 100);
                int levelD = Convert.ToInt32(proximity * (1 - Host.l.a(0, 5, Host.l.Bi.ej.EF - 24) / 5) * 100);
                bool testActive = false;

                if (Host.O[(EffectId)133][0].aV.D())
                {
                    testActive = true;
                    levelA = 100;
                    levelB = 100;
                    levelC = 100;
                    levelD = 100;
                }

                // Besides a positive level, each corner's own reading must be above 15. The test
                // switch bypasses both checks and lights all four at 100.
                if ((levelA > 0 && Host.l.Bi.ej.Ed > 15) || testActive)
                {
                    // Each corner takes its point from its own aw with smoothedPosition, so the
                    // corners are positioned separately, not mirrored from one another.
                    Point3D pointA = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)133][0].aw);
                    Host.l.A(Host, Host.O[(EffectId)133][0], true, levelA, pointA, 0);
                }
                else
                {
                    // When only one corner is off, it gets false with five zeros. The -15 form is
                    // used only when the whole group is inactive.
                    Host.l.A(Host, Host.O[(EffectId)133][0], false, 0, 0, 0, 0, 0);
                }
                if ((levelB > 0 && Host.l.Bi.ej.EE > 15) || testActive)
                {
                    Point3D pointB = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)134][0].aw);
                    Host.l.A(Host, Host.O[(EffectId)134][0], true, levelB, pointB, 0);
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)134][0], false, 0, 0, 0, 0, 0);
                }
                if ((levelC > 0 && Host.l.Bi.ej.Ee > 15) || testActive)
                {
                    Point3D pointC = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)135][0].aw);
                    Host.l.A(Host, Host.O[(EffectId)135][0], true, levelC, pointC, 0);
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)135][0], false, 0, 0, 0, 0, 0);
                }
                if ((levelD > 0 && Host.l.Bi.ej.EF > 15) || testActive)
                {
                    Point3D pointD = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)136][0].aw);
                    Host.l.A(Host, Host.O[(EffectId)136][0], true, levelD, pointD, 0);
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)136][0], false, 0, 0, 0, 0, 0);
                }
            }

            else
            {
                Host.l.A(Host, Host.O[(EffectId)133][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)134][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)135][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)136][0], false, -15);
            }

        }

        /// <summary>
        /// Uses two banks of four effects, 125 to 128 and 129 to 132. The group is active while dq
        /// is below -5 and dH is 1, or while 125's test switch is on. A dq between -13 and -5 (both
        /// exclusive) selects the first bank and any lower dq selects the second; for example, dq
        /// -10 uses 125 to 128 and dq -20 uses 129 to 132. A test always uses the second bank at
        /// level 30.
        /// </summary>
        internal void UpdateHeadlightOutputs()
        {

            bool testActive = Host.O[(EffectId)125][0].aV.D();

            if ((Host.l.Bi.ej.dq < -5 && Host.l.Bi.ej.dH == 1) || testActive)
            {
                EffectId idA = (EffectId)129;
                EffectId idB = (EffectId)130;
                EffectId idC = (EffectId)131;
                EffectId idD = (EffectId)132;

                // Whichever bank is not selected is sent false with -15 on every active call, so
                // switching banks turns the old bank off on the same call.
                if (!testActive)
                {
                    if (Host.l.Bi.ej.dq > -13 && Host.l.Bi.ej.dq < -5)
                    {
                        Host.l.A(Host, Host.O[(EffectId)129][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)130][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)131][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)132][0], false, -15);
                        idA = (EffectId)125;
                        idB = (EffectId)126;
                        idC = (EffectId)127;
                        idD = (EffectId)128;
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[(EffectId)125][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)126][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)127][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)128][0], false, -15);
                    }
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)125][0], false, -15);
                    Host.l.A(Host, Host.O[(EffectId)126][0], false, -15);
                    Host.l.A(Host, Host.O[(EffectId)127][0], false, -15);
                    Host.l.A(Host, Host.O[(EffectId)128][0], false, -15);
                }

                // Both points come from the aw of 129 and 130. The third and fourth corners reuse
                // them with X negated, so the layout is mirrored: A and D share the outer point,
                // and B and C share the inner one.
                Point3D outerPoint = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)129][0].aw);
                Point3D innerPoint = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)130][0].aw);

                // A corner lights only on a call where Ed rose since the last active call and El
                // is 0. On a call with no rise it is switched off, so a steady reading turns the
                // corner off on the next call.
                if (((lastCornerA < Host.l.Bi.ej.Ed) && (Host.l.Bi.ej.El == 0)) || testActive)
                {
                    // level is Ef / FullScale * 100. For example, Ef 3000 with FullScale 10000
                    // gives 30, and only levels from 1 to 99 light the corner, so 100 or more
                    // turns it off.
                    int level = Convert.ToInt32(Host.l.Bi.ej.Ef / FullScale * 100);
                    if (testActive)
                    {
                        level = 30;
                    }
                    if (((level < 100 && level > 0) && (Host.l.Bi.ej.Ed > 0)) || testActive)
                    {
                        Host.l.A(Host, Host.O[idA][0], true, level, outerPoint.X, outerPoint.Y, outerPoint.Z, 0);
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[idA][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    Host.l.A(Host, Host.O[idA][0], false, 0, 0, 0, 0, 0);
                }
                // The stored reading is updated after each corner on every active call, so the
                // next rise is measured from this call's value.
                lastCornerA = Host.l.Bi.ej.Ed;

                if (((lastCornerB < Host.l.Bi.ej.EE) && (Host.l.Bi.ej.EM == 0)) || testActive)
                {
                    int level = Convert.ToInt32(Host.l.Bi.ej.EG / FullScale * 100);
                    if (testActive)
                    {
                        level = 30;
                    }
                    if (((level < 100 && level > 0) && (Host.l.Bi.ej.EE > 0)) || testActive)
                    {
                        Host.l.A(Host, Host.O[idB][0], true, level, innerPoint.X, innerPoint.Y, innerPoint.Z, 0);
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[idB][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    Host.l.A(Host, Host.O[idB][0], false, 0, 0, 0, 0, 0);
                }
                lastCornerB = Host.l.Bi.ej.EE;

                if (((lastCornerC < Host.l.Bi.ej.Ee) && (Host.l.Bi.ej.Em == 0)) || testActive)
                {
                    int level = Convert.ToInt32(Host.l.Bi.ej.Eg / FullScale * 100);
                    if (testActive)
                    {
                        level = 30;
                    }
                    if (((level < 100 && level > 0) && (Host.l.Bi.ej.Ee > 0)) || testActive)
                    {
                        Host.l.A(Host, Host.O[idC][0], true, level, -innerPoint.X, innerPoint.Y, innerPoint.Z, 0);
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[idC][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    Host.l.A(Host, Host.O[idC][0], false, 0, 0, 0, 0, 0);
                }
                lastCornerC = Host.l.Bi.ej.Ee;

                if (((lastCornerD < Host.l.Bi.ej.EF) && (Host.l.Bi.ej.EN == 0)) || testActive)
                {
                    int level = Convert.ToInt32(Host.l.Bi.ej.EH / FullScale * 100);
                    if (testActive)
                    {
                        level = 30;
                    }
                    if (((level < 100 && level > 0) && (Host.l.Bi.ej.EF > 0)) || testActive)
                    {
                        Host.l.A(Host, Host.O[idD][0], true, level, -outerPoint.X, outerPoint.Y, outerPoint.Z, 0);
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[idD][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    Host.l.A(Host, Host.O[idD][0], false, 0, 0, 0, 0, 0);
                }
                lastCornerD = Host.l.Bi.ej.EF;

            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)125][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)126][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)127][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)128][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)129][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)130][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)131][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)132][0], false, -15);
            }
        }

        /// <summary>
        /// Active while eE is positive or 81's test switch is on. Below dO 50 it uses one set of
        /// effects: 81 to 89, or 91 to 98 plus 90 when dR is 8. From dO 50 up to under 500 with dR
        /// 4 or 8, only that dR's set is sent false with 0. In every other case, including an
        /// inactive group, all eighteen effects are sent false with -15.
        /// </summary>
        internal void UpdateBeamOutputs()
        {
            if (Host.l.Bi.eE > 0 || Host.O[(EffectId)81][0].aV.D())
            {
                if (Host.l.Bi.ej.dO < 50)
                {
                    EffectId stripA = (EffectId)81;
                    EffectId fillA = (EffectId)85;
                    EffectId stripB = (EffectId)82;
                    EffectId fillB = (EffectId)86;
                    EffectId stripC = (EffectId)83;
                    EffectId fillC = (EffectId)87;
                    EffectId stripD = (EffectId)84;
                    EffectId fillD = (EffectId)88;
                    EffectId bubbles = (EffectId)89;
                    if (Host.l.Bi.ej.dR == 8)
                    {
                        stripA = (EffectId)91;
                        fillA = (EffectId)95;
                        stripB = (EffectId)92;
                        fillB = (EffectId)96;
                        stripC = (EffectId)93;
                        fillC = (EffectId)97;
                        stripD = (EffectId)94;
                        fillD = (EffectId)98;
                        bubbles = (EffectId)90;
                    }

                    // depth is Host.l.a(0, 1, -(dO - 65) / 50). For example, dO 15 gives 1, dO 40
                    // gives 0.5 and dO 65 gives 0.
                    double depth = Host.l.a(0, 1, -(Host.l.Bi.ej.dO - 15 - 50) / 50);
                    // For example, Ef 33700 at dO 15 and depth 1 gives (33000 / 66000 * 100 - 0) *
                    // 1 = 50. When dO is above 15, the second term subtracts more as eE rises.
                    int levelA = Convert.ToInt32(((Host.l.Bi.ej.Ef - 700) / 66000 * 100 - (Host.l.Bi.ej.dO - 15) / 2 * (Host.l.Bi.eE / 100f)) * depth);
                    int levelB = Convert.ToInt32(((Host.l.Bi.ej.EG - 700) / 66000 * 100 - (Host.l.Bi.ej.dO - 15) / 2 * (Host.l.Bi.eE / 100f)) * depth);
                    int levelC = Convert.ToInt32(((Host.l.Bi.ej.Eg - 700) / 66000 * 100 - (Host.l.Bi.ej.dO - 15) / 2 * (Host.l.Bi.eE / 100f)) * depth);
                    int levelD = Convert.ToInt32(((Host.l.Bi.ej.EH - 700) / 66000 * 100 - (Host.l.Bi.ej.dO - 15) / 2 * (Host.l.Bi.eE / 100f)) * depth);
                    // The full-level override checks the selected strip's own switch, which is 91
                    // when dR is 8, not the 81 switch that also opens the block.
                    if (Host.O[stripA][0].aV.D())
                    {
                        levelA = 100;
                        levelB = 100;
                        levelC = 100;
                        levelD = 100;
                    }
                    // A positive level lights the strip and turns the fill off. A level below -2
                    // does the reverse. Levels from -2 to 0 turn both off.
                    if (levelA > 0)
                    {
                        Host.l.A(Host, Host.O[stripA][0], true, levelA);
                        Host.l.A(Host, Host.O[fillA][0], false, 0, 0, 0, 0, 0);
                    }
                    else if (levelA < -2)
                    {
                        Host.l.A(Host, Host.O[stripA][0], false, 0, 0, 0, 0, 0);
                        // The fill level is Host.l.B(0, -30, level) times 100. For corners A and D
                        // that product is halved, and for B and C it is not.
                        Host.l.A(Host, Host.O[fillA][0], true, Convert.ToInt32(Host.l.B(0, -30, levelA) * 100 / 2));
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[stripA][0], false, 0, 0, 0, 0, 0);
                        Host.l.A(Host, Host.O[fillA][0], false, 0, 0, 0, 0, 0);
                    }

                    if (levelB > 0)
                    {
                        Host.l.A(Host, Host.O[stripB][0], true, levelB);
                        Host.l.A(Host, Host.O[fillB][0], false, 0, 0, 0, 0, 0);
                    }
                    else if (levelB < -2)
                    {
                        Host.l.A(Host, Host.O[stripB][0], false, 0, 0, 0, 0, 0);
                        Host.l.A(Host, Host.O[fillB][0], true, Convert.ToInt32(Host.l.B(0, -30, levelB) * 100));
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[stripB][0], false, 0, 0, 0, 0, 0);
                        Host.l.A(Host, Host.O[fillB][0], false, 0, 0, 0, 0, 0);
                    }

                    if (levelC > 0)
                    {
                        Host.l.A(Host, Host.O[stripC][0], true, levelC);
                        Host.l.A(Host, Host.O[fillC][0], false, 0, 0, 0, 0, 0);
                    }
                    else if (levelC < -2)
                    {
                        Host.l.A(Host, Host.O[stripC][0], false, 0, 0, 0, 0, 0);
                        Host.l.A(Host, Host.O[fillC][0], true, Convert.ToInt32(Host.l.B(0, -30, levelC) * 100));
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[stripC][0], false, 0, 0, 0, 0, 0);
                        Host.l.A(Host, Host.O[fillC][0], false, 0, 0, 0, 0, 0);
                    }

                    if (levelD > 0)
                    {
                        Host.l.A(Host, Host.O[stripD][0], true, levelD);
                        Host.l.A(Host, Host.O[fillD][0], false, 0, 0, 0, 0, 0);
                    }
                    else if (levelD < -2)
                    {
                        Host.l.A(Host, Host.O[stripD][0], false, 0, 0, 0, 0, 0);
                        Host.l.A(Host, Host.O[fillD][0], true, Convert.ToInt32(Host.l.B(0, -30, levelD) * 100 / 2));
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[stripD][0], false, 0, 0, 0, 0, 0);
                        Host.l.A(Host, Host.O[fillD][0], false, 0, 0, 0, 0, 0);
                    }

                    // Bubbles need @do above 1 and dh above 70. Their level is Host.l.a(0, 1, @do
                    // / 9) times depth times 100; for example, @do 4.5 passes 0.5 into that call.
                    if (Host.l.Bi.ej.@do > 1 && Host.l.Bi.ej.dh > 70)
                    {
                        double bubbleLevel = Host.l.a(0, 1, Host.l.Bi.ej.@do / 9);
                        Host.l.A(Host, Host.O[bubbles][0], true, Convert.ToInt32(bubbleLevel * depth * 100));
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[bubbles][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    // In this range only the set that dR selects is sent false with 0, and the
                    // other set keeps whatever it was last given.
                    if (Host.l.Bi.ej.dO < 500 && (Host.l.Bi.ej.dR == 4 || Host.l.Bi.ej.dR == 8))
                    {
                        if (Host.l.Bi.ej.dR == 4) {
                            Host.l.A(Host, Host.O[(EffectId)81][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)82][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)83][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)84][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)85][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)86][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)87][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)88][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)89][0], false, 0);
                        }
                        else if (Host.l.Bi.ej.dR == 8) {
                            Host.l.A(Host, Host.O[(EffectId)91][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)92][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)93][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)94][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)95][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)96][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)97][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)98][0], false, 0);
                            Host.l.A(Host, Host.O[(EffectId)90][0], false, 0);
                        }
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[(EffectId)81][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)82][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)83][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)84][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)85][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)86][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)87][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)88][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)91][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)92][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)93][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)94][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)95][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)96][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)97][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)98][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)89][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)90][0], false, -15);
                    }
                }
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)81][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)82][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)83][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)84][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)85][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)86][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)87][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)88][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)91][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)92][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)93][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)94][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)95][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)96][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)97][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)98][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)89][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)90][0], false, -15);
            }
        }

        /// <summary>
        /// Lights effects 107 to 110, or 111 to 114 when dR is 8. Each level is fade times (reading
        /// - 3000) / 10000. For example, fade 50 with Ef 7000 gives 50 * 0.4 = 20.
        /// </summary>
        internal void UpdateMarkerOutputs()
        {
            // fade is 100 minus Host.l.a(0, 100, dh * 10), so it shrinks as dh grows.
            float fade = Convert.ToSingle(100 - Host.l.a(0, 100, Host.l.Bi.ej.dh * 10));

            int levelA = Convert.ToInt32(fade * ((Host.l.Bi.ej.Ef - 3000) / 10000));
            int levelB = Convert.ToInt32(fade * ((Host.l.Bi.ej.EG - 3000) / 10000));
            int levelC = Convert.ToInt32(fade * ((Host.l.Bi.ej.Eg - 3000) / 10000));
            int levelD = Convert.ToInt32(fade * ((Host.l.Bi.ej.EH - 3000) / 10000));
            bool testActive = false;

            if (Host.O[(EffectId)107][0].aV.D())
            {
                testActive = true;
                levelA = 100;
                levelB = 100;
                levelC = 100;
                levelD = 100;
            }

            // The markers are lit only while eE is positive and dh is under 20, or while 107's
            // test switch is on. Otherwise all eight are sent false with -15.
            if ((Host.l.Bi.eE > 0 && Host.l.Bi.ej.dh < 20) || testActive)
            {
                EffectId idA = (EffectId)107;
                EffectId idB = (EffectId)108;
                EffectId idC = (EffectId)109;
                EffectId idD = (EffectId)110;

                // A test keeps 107 to 110 even when dR is 8, because the swap to 111 to 114 is
                // skipped under test.
                if (Host.l.Bi.ej.dR == 8 && !testActive)
                {
                    idA = (EffectId)111;
                    idB = (EffectId)112;
                    idC = (EffectId)113;
                    idD = (EffectId)114;

                    Host.l.A(Host, Host.O[(EffectId)107][0], false, -15);
                    Host.l.A(Host, Host.O[(EffectId)108][0], false, -15);
                    Host.l.A(Host, Host.O[(EffectId)109][0], false, -15);
                    Host.l.A(Host, Host.O[(EffectId)110][0], false, -15);
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)111][0], false, -15);
                    Host.l.A(Host, Host.O[(EffectId)112][0], false, -15);
                    Host.l.A(Host, Host.O[(EffectId)113][0], false, -15);
                    Host.l.A(Host, Host.O[(EffectId)114][0], false, -15);
                }

                // Each level goes through Host.l.a(0, 100, ...) and Math.Round before
                // Convert.ToInt32, and it is sent with true even when it comes out as 0.
                Host.l.A(Host, Host.O[idA][0], true, Convert.ToInt32(Math.Round(Host.l.a(0, 100, levelA))));
                Host.l.A(Host, Host.O[idB][0], true, Convert.ToInt32(Math.Round(Host.l.a(0, 100, levelB))));
                Host.l.A(Host, Host.O[idC][0], true, Convert.ToInt32(Math.Round(Host.l.a(0, 100, levelC))));
                Host.l.A(Host, Host.O[idD][0], true, Convert.ToInt32(Math.Round(Host.l.a(0, 100, levelD))));
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)107][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)108][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)109][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)110][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)111][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)112][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)113][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)114][0], false, -15);
            }
        }

        /// <summary>
        /// Builds outputScale from a range factor taken from dS, a mode factor taken from
        /// modeIndex, and boostLevel. It then sets the main pair 167 and 168, effect 169, the
        /// intakes 177 and 178, the pairs 137 and 138, the singles 151, 157 and 158, the tilt cones
        /// 165 and 166, and the boost cones 159 to 161.
        /// </summary>
        internal void UpdateMainOutputs()
        {
            double modeWeight = 0;
            int offLevel;

            // Any modeIndex outside 0 to 3 leaves modeWeight at 0.
            switch (modeIndex)
            {
                case 0:
                    modeWeight = 0.8;
                    break;
                case 1:
                    modeWeight = 0.7;
                    break;
                case 2:
                    modeWeight = 0.8;
                    break;
                case 3:
                    modeWeight = 1;
                    break;
            }
            // Above dS 32000 the target is 0. Otherwise the curve input is (32000 - Host.l.a(1,
            // 99999, dS + 200)) / 32000, so a result of 16000 from that call gives 0.5.
            if (Host.l.Bi.ej.dS > 32000)
            {
                rangeFactor = Host.l.A(0, rangeFactor, 0.3, 0.3);
            }
            else
            {
                rangeFactor = Host.l.A(Host.l.A(1, (32000 - Host.l.a(1, 99999, Host.l.Bi.ej.dS + 200)) / 32000, 0, 1, CurveKind.SineIn), rangeFactor, 0.3, 0.3);
            }

            // Like rangeFactor, modeFactor is fed back as the previous value on each call, so a
            // change in modeIndex reaches outputScale through the 0.05 smoothing, not at once.
            modeFactor = Host.l.A(Host.l.A(1, modeWeight, 0, 1, CurveKind.SineIn), modeFactor, 0.05, 0.05);
            outputScale = rangeFactor * modeFactor + boostLevel / 2;

            // Every off call in this method uses offLevel, which is -1 normally and -15 once
            // outputScale is under 0.001.
            offLevel = -1;
            if (outputScale < 0.001)
            {
                offLevel = -15;
            }

            // For example, primaryFlag 1 with outputScale 0.8 gives mainLevel 80.
            double mainLevel = primaryFlag * outputScale * 100;
            double tiltLevel = secondaryFlag * outputScale * 100;

            // 167's test switch sets both levels to 0 when its B() is true and to 100 otherwise. A
            // level of 0 still lights 167 and 168 if outputScale is above 0.001 and primaryFlag is
            // 1.
            if (Host.O[(EffectId)167][0].aV.D())
            {
                if (Host.O[(EffectId)167][0].B())
                {
                    mainLevel = 0;
                    tiltLevel = 0;
                }
                else
                {
                    mainLevel = 100;
                    tiltLevel = 100;
                }
            }

            if ((outputScale > 0.001 && primaryFlag == 1) || mainLevel > 0)
            {
                // The point comes from 159's aw, not 167's. Effect 168 gets the same point with X
                // negated.
                Point3D mainPoint = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)159][0].aw);
                Host.l.A(Host, Host.O[(EffectId)167][0], true, Convert.ToInt32(Math.Round(mainLevel, 0)), mainPoint, 0);
                Host.l.A(Host, Host.O[(EffectId)168][0], true, Convert.ToInt32(Math.Round(mainLevel, 0)), -mainPoint.X, mainPoint.Y, mainPoint.Z, 0);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)167][0], false, offLevel);
                Host.l.A(Host, Host.O[(EffectId)168][0], false, offLevel);
            }
            if ((outputScale > 0.001 && tiltLevel == 1) || tiltLevel > 0)
            {
                Host.l.A(Host, Host.O[(EffectId)169][0], true, Convert.ToInt32(Math.Round(tiltLevel, 0)));
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)169][0], false, offLevel);
            }

            // While 177's test switch is on, the outputScale check is skipped, so both intakes
            // show the forced 0 or 100 even at outputScale 0.
            bool intakeTest = Host.O[(EffectId)177][0].aV.D();
            double intakeLevel = outputScale * 100;

            if (intakeTest)
            {
                if (Host.O[(EffectId)177][0].B())
                {
                    intakeLevel = 0;
                }
                else
                {
                    intakeLevel = 100;
                }
            }

            if (outputScale > 0.001 || intakeTest)
            {
                if (leftIntakeFlag == 1 || intakeTest)
                {
                    Host.l.A(Host, Host.O[(EffectId)177][0], true, Convert.ToInt32(Math.Round(intakeLevel, 0)));
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)177][0], false, offLevel);
                }

                if (rightIntakeFlag == 1 || intakeTest)
                {
                    Host.l.A(Host, Host.O[(EffectId)178][0], true, Convert.ToInt32(Math.Round(intakeLevel, 0)));
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)178][0], false, offLevel);
                }
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)177][0], false, offLevel);
                Host.l.A(Host, Host.O[(EffectId)178][0], false, offLevel);
            }

            // Pair A averages smoothA and smoothB. For example, 0.5 and 1 with outputScale 0.8
            // give 0.75 * 0.8 * 100 = 60, and the output lights only above 0.1.
            double pairLevelA = (smoothA + smoothB) / 2 * outputScale * 100;

            if (Host.O[(EffectId)137][0].aV.D())
            {
                pairLevelA = 100;
            }
            if (pairLevelA > 0.1)
            {
                Host.l.A(Host, Host.O[(EffectId)137][0], true, Convert.ToInt32(Math.Round(pairLevelA, 0)));
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)137][0], false, offLevel);
            }
            
            double pairLevelB = (smoothC + smoothD) / 2 * outputScale * 100;

            if (Host.O[(EffectId)138][0].aV.D())
            {
                pairLevelB = 100;
            }

            if (pairLevelB > 0.1)
            {
                Host.l.A(Host, Host.O[(EffectId)138][0], true, Convert.ToInt32(Math.Round(pairLevelB, 0)));
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)138][0], false, offLevel);
            }

            double levelE = smoothE * outputScale * 100;

            if (Host.O[(EffectId)151][0].aV.D())
            {
                levelE = 100;
            }

            if (levelE > 0.1)
            {
                Host.l.A(Host, Host.O[(EffectId)151][0], true, Convert.ToInt32(Math.Round(levelE, 0)));
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)151][0], false, offLevel);
            }

            double levelF = smoothF * outputScale * 100;
            if (Host.O[(EffectId)157][0].aV.D())
            {
                levelF = 100;
            }

            if (levelF > 0.1)
            {
                Host.l.A(Host, Host.O[(EffectId)157][0], true, Convert.ToInt32(Math.Round(levelF, 0)));
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)157][0], false, offLevel);
            }

            double levelG = smoothG * outputScale * 100;
            if (Host.O[(EffectId)158][0].aV.D())
            {
                levelG = 100;
            }

            if (levelG > 0.1)
            {
                Host.l.A(Host, Host.O[(EffectId)158][0], true, Convert.ToInt32(Math.Round(levelG, 0)));
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)158][0], false, offLevel);
            }

            double tiltConeLevel = smoothH * outputScale * 100;

            if (Host.O[(EffectId)165][0].aV.D())
            {
                tiltConeLevel = 100;
            }

            if (tiltConeLevel > 0.1)
            {
                // The tilt point uses the range 11 to 79 with tiltInput and 165's aw. Effect 165
                // gets X and Z negated, and 166 gets Z negated only.
                Point3D tiltPoint = Host.l.A(11, 79, tiltInput, Host.O[(EffectId)165][0].aw);
                Host.l.A(Host, Host.O[(EffectId)165][0], true, Convert.ToInt32(Math.Round(tiltConeLevel, 0)), -tiltPoint.X, tiltPoint.Y, -tiltPoint.Z, 0);
                Host.l.A(Host, Host.O[(EffectId)166][0], true, Convert.ToInt32(Math.Round(tiltConeLevel, 0)), tiltPoint.X, tiltPoint.Y, -tiltPoint.Z, 0);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)165][0], false, offLevel);
                Host.l.A(Host, Host.O[(EffectId)166][0], false, offLevel);
            }

            double boostConeLevel = smoothI * outputScale * 100;

            if (Host.O[(EffectId)159][0].aV.D())
            {
                boostConeLevel = 100;
            }

            if (boostConeLevel > 0.1)
            {
                // The cone point uses 159's aw with smoothedPosition. Effect 160 mirrors it on X,
                // and 161 gets no position.
                Point3D conePoint = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)159][0].aw);
                Host.l.A(Host, Host.O[(EffectId)159][0], true, Convert.ToInt32(Math.Round(boostConeLevel, 0)), conePoint, 0);
                Host.l.A(Host, Host.O[(EffectId)160][0], true, Convert.ToInt32(Math.Round(boostConeLevel, 0)), -conePoint.X, conePoint.Y, conePoint.Z, 0);
                Host.l.A(Host, Host.O[(EffectId)161][0], true, Convert.ToInt32(Math.Round(boostConeLevel, 0)));
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)159][0], false, offLevel);
                Host.l.A(Host, Host.O[(EffectId)160][0], false, offLevel);
                Host.l.A(Host, Host.O[(EffectId)161][0], false, offLevel);
            }
        }

        /// <summary>
        /// Lights the fixed-position pair 323 and 324 from the smoothed A/B and C/D averages,
        /// scaled by dh and boostLevel. For example, an average of 1 with a factor of 0.5 gives 1 *
        /// 0.5 * 150 - 1 = 74. A factor of 0 gives -1, which stays off.
        /// </summary>
        internal void UpdateFlashOutputs()
        {
            // dh enters as (dh - 60) / 160 through Host.l.a(0, 1, ...), so dh 140 passes 0.5 into
            // that call before the result is multiplied by boostLevel.
            double factor = Host.l.a(0, 1, (Host.l.Bi.ej.dh - 60) / 160) * boostLevel;
            double leftLevel = (smoothA + smoothB) / 2 * factor * 150 - 1;
            double rightLevel = (smoothC + smoothD) / 2 * factor * 150 - 1;

            if (Host.O[(EffectId)323][0].aV.D())
            {
                leftLevel = 100;
                rightLevel = 100;
            }

            // The test switch forces both levels to 100, but a modeIndex of 1 still keeps both
            // off.
            if (leftLevel > 0.001 && modeIndex != 1)
            {
                Host.l.A(Host, Host.O[(EffectId)323][0], true, Convert.ToInt32(Math.Round(leftLevel, 0)), -5.7, 0.16, 16.9, 0);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)323][0], false, -15);
            }
            if (rightLevel > 0.001 && modeIndex != 1)
            {
                Host.l.A(Host, Host.O[(EffectId)324][0], true, Convert.ToInt32(Math.Round(rightLevel, 0)), 5.7, 0.16, 16.9, 0);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)324][0], false, -15);
            }
        }

        /// <summary>
        /// Lights 189, 190, 194, 197 and 198 from the raw inputs A, B, E, F and G, times
        /// submergeLevel and heightFactor. heightFactor is 1 - dh / 60, so dh 30 gives 0.5, and any
        /// dh above 60 makes the product negative for positive inputs.
        /// </summary>
        internal void UpdateFrontOutputs()
        {
            double heightFactor = 1 - Host.l.Bi.ej.dh / 60;
            submergeLevel = Host.l.A(Host.l.Bi.eE, submergeLevel, 0.01, 0.01);

            // A test switch on 189, 194 or 197 opens the block. Effects 190 and 198 have their own
            // overrides but do not open it.
            bool testActive = Host.O[(EffectId)189][0].aV.D() || Host.O[(EffectId)194][0].aV.D() || Host.O[(EffectId)197][0].aV.D();

            if (submergeLevel > 1 || testActive)
            {
                // For example, submergeLevel 40, inputA 1 and heightFactor 0.5 give 20.
                double levelA = submergeLevel * inputA * heightFactor;
                if (Host.O[(EffectId)189][0].aV.D())
                {
                    levelA = 100;
                }
                if (levelA > 0.001)
                {
                    Host.l.A(Host, Host.O[(EffectId)189][0], true, Convert.ToInt32(Math.Round(levelA, 0)));
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)189][0], false, 0, 0, 0, 0, 0);
                }

                double levelB = submergeLevel * inputB * heightFactor;
                if (Host.O[(EffectId)190][0].aV.D())
                {
                    levelB = 100;
                }

                if (levelB > 0.001)
                {
                    Host.l.A(Host, Host.O[(EffectId)190][0], true, Convert.ToInt32(Math.Round(levelB, 0)));
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)190][0], false, 0, 0, 0, 0, 0);
                }

                double levelC = submergeLevel * inputE * heightFactor;
                if (Host.O[(EffectId)194][0].aV.D())
                {
                    levelC = 100;
                }
                if (levelC > 0.001)
                {
                    Host.l.A(Host, Host.O[(EffectId)194][0], true, Convert.ToInt32(Math.Round(levelC, 0)));
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)194][0], false, 0, 0, 0, 0, 0);
                }

                double levelD = submergeLevel * inputF * heightFactor;
                if (Host.O[(EffectId)197][0].aV.D())
                {
                    levelD = 100;
                }
                if (levelD > 0.001)
                {
                    Host.l.A(Host, Host.O[(EffectId)197][0], true, Convert.ToInt32(Math.Round(levelD, 0)));
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)197][0], false, 0, 0, 0, 0, 0);
                }

                double levelE = submergeLevel * inputG * heightFactor;
                if (Host.O[(EffectId)198][0].aV.D())
                {
                    levelE = 100;
                }
                if (levelE > 0.001)
                {
                    Host.l.A(Host, Host.O[(EffectId)198][0], true, Convert.ToInt32(Math.Round(levelE, 0)));
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)198][0], false, 0, 0, 0, 0, 0);
                }

            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)189][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)190][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)194][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)197][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)198][0], false, -15);
            }
        }

        /// <summary>
        /// Lights the glow effects 99 to 102 from Ed, EE, Ee and EF, minus a speed penalty and
        /// times 1 + Flicker. Effects 101 and 102 reuse the points of 100 and 99 with X negated.
        /// </summary>
        internal void UpdateGlowOutputs()
        {
            // Lit while eF is below 5 (signed, unlike the Math.Abs check in UpdateGroundLights)
            // or under test; otherwise off with -5.
            if (Host.l.Bi.eF < 5 || Host.O[(EffectId)99][0].aV.D())
            {
                double speedPenalty = 1;
                // Above dh 160 the penalty is (dh - 160) * 1.5, so dh 200 subtracts 60. At or
                // below 160 it is 1.
                if (Host.l.Bi.ej.dh > 160)
                {
                    speedPenalty = ((Host.l.Bi.ej.dh - 160) * 1.5);
                }
                // For example, Ed 80 gives (20 / 40) * 100 = 50, minus a penalty of 1 gives 49,
                // and that is multiplied by (1 + Flicker) before Host.l.a(0, 100, ...). When
                // Flicker returns -1, the level becomes 0.
                int levelA = Convert.ToInt32(Host.l.a(0, 100, ((Host.l.Bi.ej.Ed - 60) / 40 * 100 - speedPenalty) * (1 + Flicker(-20.9, -8.7, false))));
                int levelB = Convert.ToInt32(Host.l.a(0, 100, ((Host.l.Bi.ej.EE - 60) / 40 * 100 - speedPenalty) * (1 + Flicker(-11.88, 0.5, false))));
                int levelC = Convert.ToInt32(Host.l.a(0, 100, ((Host.l.Bi.ej.Ee - 60) / 40 * 100 - speedPenalty) * (1 + Flicker(11.88, 0.5, false))));
                int levelD = Convert.ToInt32(Host.l.a(0, 100, ((Host.l.Bi.ej.EF - 60) / 40 * 100 - speedPenalty) * (1 + Flicker(20.9, -8.7, false))));
                if (Host.O[(EffectId)99][0].aV.D())
                {
                    levelA = 100;
                    levelB = 100;
                    levelC = 100;
                    levelD = 100;
                }
                Point3D outerPoint = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)99][0].aw);
                Point3D innerPoint = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)100][0].aw);

                Host.l.A(Host, Host.O[(EffectId)99][0], true, levelA, outerPoint.X, outerPoint.Y, outerPoint.Z, 0);
                Host.l.A(Host, Host.O[(EffectId)100][0], true, levelB, innerPoint.X, innerPoint.Y, innerPoint.Z, 0);
                Host.l.A(Host, Host.O[(EffectId)101][0], true, levelC, -innerPoint.X, innerPoint.Y, innerPoint.Z, 0);
                Host.l.A(Host, Host.O[(EffectId)102][0], true, levelD, -outerPoint.X, outerPoint.Y, outerPoint.Z, 0);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)99][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)100][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)101][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)102][0], false, -5);
            }
        }

        /// <summary>
        /// Shows one mirrored pair per call, cycling stripStep through 0..6. Each pair is
        /// refreshed every seventh call, and the others keep their last level in between.
        /// </summary>
        internal void UpdateStripOutputs()
        {
            // altitudeFactor is a SineOut curve of dh - 60 over 0 to 100, divided by 100 and minus
            // 1. rateFactor is Host.l.a(0, 2, (@do - 5) / 2), and intensity is their average.
            double altitudeFactor = Host.l.A(100, Host.l.a(0, 100, Host.l.Bi.ej.dh - 60), 0, 100, CurveKind.SineOut) / 100 - 1;
            double rateFactor = Host.l.a(0, 2, (Host.l.Bi.ej.@do - 5) / 2);
            double intensity = (altitudeFactor + rateFactor) / 2;
            bool testActive = Host.O[(EffectId)39][0].aV.D();
            // Under test, intensity is set to 100 here, while the ring group uses 1. A steady
            // Flicker near 1 then gives products near 10000 before Host.l.a(-1, 100, ...).
            if (testActive)
            {
                intensity = 100;
            }

            // Needs stabilityFactor above 0, dh above 130 and intensity above 0.05, unless under
            // test. Otherwise all fourteen effects go off with -5.
            if ((stabilityFactor > 0 && Host.l.Bi.ej.dh > 130 && intensity > 0.05) || testActive)
            {
                // Each case positions a left effect, 39 to 45, from its own aw and sends its
                // partner, 52 to 58, the same point with X negated. The Flicker x moves out by 4
                // per step and y rises by 2, so each pair gets its own phase.
                switch (stripStep)
                {
                    case 0:
                        Point3D point0 = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)39][0].aw);

                        Host.l.A(Host, Host.O[(EffectId)39][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(-4, 0, testActive) * 100 * intensity))), point0, 0);
                        Host.l.A(Host, Host.O[(EffectId)52][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(4, 0, testActive) * 100 * intensity))), -point0.X, point0.Y, point0.Z, 0);
                        break;
                    case 1:
                        Point3D point1 = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)40][0].aw);
                        Host.l.A(Host, Host.O[(EffectId)40][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(-8, 2, testActive) * 100 * intensity))), point1, 0);
                        Host.l.A(Host, Host.O[(EffectId)53][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(8, 2, testActive) * 100 * intensity))), -point1.X, point1.Y, point1.Z, 0);
                        break;
                    case 2:
                        Point3D point2 = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)41][0].aw);
                        Host.l.A(Host, Host.O[(EffectId)41][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(-12, 4, testActive) * 100 * intensity))), point2, 0);
                        Host.l.A(Host, Host.O[(EffectId)54][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(12, 4, testActive) * 100 * intensity))), -point2.X, point2.Y, point2.Z, 0);
                        break;
                    case 3:
                        Point3D point3 = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)42][0].aw);
                        Host.l.A(Host, Host.O[(EffectId)42][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(-16, 6, testActive) * 100 * intensity))), point3, 0);
                        Host.l.A(Host, Host.O[(EffectId)55][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(16, 6, testActive) * 100 * intensity))), -point3.X, point3.Y, point3.Z, 0);
                        break;
                    case 4:
                        Point3D point4 = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)43][0].aw);
                        Host.l.A(Host, Host.O[(EffectId)43][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(-20, 8, testActive) * 100 * intensity))), point4, 0);
                        Host.l.A(Host, Host.O[(EffectId)56][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(20, 8, testActive) * 100 * intensity))), -point4.X, point4.Y, point4.Z, 0);
                        break;
                    case 5:
                        Point3D point5 = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)44][0].aw);
                        Host.l.A(Host, Host.O[(EffectId)44][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(-24, 10, testActive) * 100 * intensity))), point5, 0);
                        Host.l.A(Host, Host.O[(EffectId)57][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(24, 10, testActive) * 100 * intensity))), -point5.X, point5.Y, point5.Z, 0);
                        break;
                    case 6:
                        Point3D point6 = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)45][0].aw);
                        Host.l.A(Host, Host.O[(EffectId)45][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(-28, 12, testActive) * 100 * intensity))), point6, 0);
                        Host.l.A(Host, Host.O[(EffectId)58][0], true, Convert.ToInt32(Math.Round(Host.l.a(-1, 100, Flicker(28, 12, testActive) * 100 * intensity))), -point6.X, point6.Y, point6.Z, 0);
                        break;
                }

                // Resets after step 6, so each of the seven pairs is refreshed once every seven
                // calls while the group is active.
                if (stripStep >= 6)
                {
                    stripStep = 0;
                }
                else
                {
                    stripStep++;
                }
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)39][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)52][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)40][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)53][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)41][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)54][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)42][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)55][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)43][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)56][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)44][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)57][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)45][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)58][0], false, -5);
            }
        }

        /// <summary>
        /// ringStep runs 0..8 because it resets only after passing 7. A cycle is nine calls, and
        /// steps 0, 7 and 8 update nothing.
        /// </summary>
        internal void UpdateRingOutputs()
        {
            // Steps 1 to 6 each refresh one mirrored pair. Cases 1, 2 and 6 take the stored aX
            // point of 73, 65 or 68 and pass a position only to the right partner, with X negated.
            // Cases 3 to 5 compute the point from aw and smoothedPosition. rateFactor here is
            // offset by 4 instead of 5, and the dh gate is 50 instead of 130.
            double altitudeFactor = Host.l.A(100, Host.l.a(0, 100, Host.l.Bi.ej.dh - 60), 0, 100, CurveKind.SineOut) / 100 - 1;
            double rateFactor = Host.l.a(0, 2, (Host.l.Bi.ej.@do - 4) / 2);
            double intensity = (altitudeFactor + rateFactor) / 2;
            bool testActive = Host.O[(EffectId)73][0].aV.D();
            if (testActive)
            {
                intensity = 1;
            }

            if ((stabilityFactor > 0 && intensity > 0.05 && Host.l.Bi.ej.dh > 50) || testActive)
            {
                switch (ringStep)
                {

                    case 1:
                        // The left and right sides are scaled by Er / 40 and ES / 40, so Er 20
                        // gives 0.5.
                        double leftScale1 = Host.l.Bi.ej.Er / 40;
                        double rightScale1 = Host.l.Bi.ej.ES / 40;
                        if (testActive)
                        {
                            leftScale1 = 1;
                            rightScale1 = 1;
                        }

                        Point3D point1 = Host.O[(EffectId)73][0].aX;
                        // Math.Round is applied to Flicker times 100 times intensity before the
                        // side scale, so the scaled value can be fractional again when it reaches
                        // Host.l.a and Convert.ToInt32.
                        Host.l.A(Host, Host.O[(EffectId)73][0], true, Convert.ToInt32(Host.l.a(-1, 100, Math.Round(Flicker(-12.949, 0.35, testActive, 0.05f) * 100 * intensity) * leftScale1)));
                        Host.l.A(Host, Host.O[(EffectId)75][0], true, Convert.ToInt32(Host.l.a(-1, 100, Math.Round(Flicker(12.949, 0.35, testActive, 0.05f) * 100 * intensity) * rightScale1)), -point1.X, point1.Y, point1.Z, 0);
                        break;
                    case 2:
                        // The scale is (Eq - 70) / 100 and (ER - 70) / 100. The check below reads
                        // only Eq and zeroes both sides while it is under 10.
                        double leftScale2 = (Host.l.Bi.ej.Eq - 70) / 100;
                        double rightScale2 = (Host.l.Bi.ej.ER - 70) / 100;
                        if (Host.l.Bi.ej.Eq < 10)
                        {
                            leftScale2 = 0;
                            rightScale2 = 0;
                        }
                        if (testActive)
                        {
                            leftScale2 = 1;
                            rightScale2 = 1;
                        }
                        Point3D point2 = Host.O[(EffectId)65][0].aX;
                        Host.l.A(Host, Host.O[(EffectId)65][0], true, Convert.ToInt32(Host.l.a(-1, 100, Math.Round(Flicker(-11.547, -7.139, testActive, 0.05f) * 100 * intensity) * leftScale2)));
                        Host.l.A(Host, Host.O[(EffectId)69][0], true, Convert.ToInt32(Host.l.a(-1, 100, Math.Round(Flicker(11.547, -7.139, testActive, 0.05f) * 100 * intensity) * rightScale2)), -point2.X, point2.Y, point2.Z, 0);
                        break;
                    case 3:
                        double leftScale3 = Host.l.Bi.ej.Er / 40;
                        double rightScale3 = Host.l.Bi.ej.ES / 40;
                        if (testActive)
                        {
                            leftScale3 = 1;
                            rightScale3 = 1;
                        }

                        Point3D point3 = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)74][0].aw);
                        Host.l.A(Host, Host.O[(EffectId)74][0], true, Convert.ToInt32(Host.l.a(-1, 100, Math.Round(Flicker(-22.267, -8.261, testActive, 0.05f) * 100 * intensity) * leftScale3)), point3, 0);
                        Host.l.A(Host, Host.O[(EffectId)76][0], true, Convert.ToInt32(Host.l.a(-1, 100, Math.Round(Flicker(22.267, -8.261, testActive, 0.05f) * 100 * intensity) * rightScale3)), -point3.X, point3.Y, point3.Z, 0);
                        break;
                    case 4:
                        // Here the scale is Eq / 100 without an offset, so Eq 50 gives 0.5. The
                        // same under-10 cutoff on Eq zeroes both sides.
                        double leftScale4 = Host.l.Bi.ej.Eq / 100;
                        double rightScale4 = Host.l.Bi.ej.ER / 100;
                        if (Host.l.Bi.ej.Eq < 10)
                        {
                            leftScale4 = 0;
                            rightScale4 = 0;
                        }
                        if (testActive)
                        {
                            leftScale4 = 1;
                            rightScale4 = 1;
                        }
                        Point3D point4 = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)66][0].aw);
                        Host.l.A(Host, Host.O[(EffectId)66][0], true, Convert.ToInt32(Host.l.a(-1, 100, Math.Round(Flicker(-21, -12.8, testActive, 0.05f) * 100 * intensity) * leftScale4)), point4, 0);
                        Host.l.A(Host, Host.O[(EffectId)70][0], true, Convert.ToInt32(Host.l.a(-1, 100, Math.Round(Flicker(20, -12.8, testActive, 0.05f) * 100 * intensity) * rightScale4)), -point4.X, point4.Y, point4.Z, 0);
                        break;
                    case 5:
                        Point3D point5 = Host.l.A(1, 2400, smoothedPosition, Host.O[(EffectId)67][0].aw);
                        // Case 5 multiplies by 80 and uses no side scale, so only intensity and
                        // Flicker set the level.
                        Host.l.A(Host, Host.O[(EffectId)67][0], true, Convert.ToInt32(Host.l.a(-1, 100, Math.Round(Flicker(-11, -40.3, testActive, 0.05f) * 80 * intensity))), point5, 0);
                        Host.l.A(Host, Host.O[(EffectId)71][0], true, Convert.ToInt32(Host.l.a(-1, 100, Math.Round(Flicker(11, -40.3, testActive, 0.05f) * 80 * intensity))), -point5.X, point5.Y, point5.Z, 0);
                        break;
                    case 6:
                        // rateScale is Host.l.a(0, 2, (@do - 7) / 2). The level uses 50 *
                        // (intensity - 0.2), so for a positive Flicker an intensity at or below
                        // 0.2 gives zero or less.
                        double rateScale = Host.l.a(0, 2, (Host.l.Bi.ej.@do - 7) / 2);
                        if (testActive)
                        {
                            rateScale = 1;
                        }
                        Point3D point6 = Host.O[(EffectId)68][0].aX;
                        Host.l.A(Host, Host.O[(EffectId)68][0], true, Convert.ToInt32(Host.l.a(-1, 100, Math.Round(Flicker(-11, -40.3, testActive, 0.05f) * 50 * (intensity - 0.2)) * rateScale)));
                        Host.l.A(Host, Host.O[(EffectId)72][0], true, Convert.ToInt32(Host.l.a(-1, 100, Math.Round(Flicker(11, -40.3, testActive, 0.05f) * 50 * (intensity - 0.2)) * rateScale)), -point6.X, point6.Y, point6.Z, 0);
                        break;
                }
                if (ringStep > 7)
                {
                    ringStep = 0;
                }
                else
                {
                    ringStep++;
                }
            }
            else
            {
                // All twelve ring effects go off with -5 when the gate fails, whichever step
                // ringStep is on.
                Host.l.A(Host, Host.O[(EffectId)65][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)69][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)66][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)70][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)67][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)71][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)68][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)72][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)73][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)75][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)74][0], false, -5);
                Host.l.A(Host, Host.O[(EffectId)76][0], false, -5);
            }
        }

        /// <summary>
        /// Lights effects 17 to 21. The test needs 17's switch and also dH equal to 1. Otherwise
        /// the group is active when eE is positive and dR is 4, or when |eF| is under 5, and in
        /// both cases dO must be under 100.
        /// </summary>
        internal void UpdateGroundLights()
        {
            bool testActive = false;
            if (Host.O[(EffectId)17][0].aV.D() && Host.l.Bi.ej.dH == 1)
            {
                testActive = true;
            }
            if (((Host.l.Bi.eE > 0 && Host.l.Bi.ej.dR == 4 || Math.Abs(Host.l.Bi.eF) < 5) && Host.l.Bi.ej.dO < 100) || testActive)
            {
                int level = 100;
                if (!testActive)
                {
                    // For example, if Host.l.a(0, 100, dh / 120) returns 0.5 and eE is 80, the
                    // level is round(0.5 * 0.8 * 100) = 40.
                    level = Convert.ToInt32(Math.Round(Host.l.a(0, 100, Host.l.Bi.ej.dh / 120) * (Host.l.Bi.eE / 100f) * 100));
                }
                // Effect 21 needs limitsAligned, and 18, 19, 17 and 20 need limitB, limitD, limitA
                // and limitC under 230 respectively. Each also needs a level above 1. An active
                // group switches individual effects off with -1 and an inactive one with -15.
                if ((limitsAligned && level > 1) || testActive)
                {
                    Host.l.A(Host, Host.O[(EffectId)21][0], true, level);
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)21][0], false, -1);
                }
                if ((limitB < 230 && level > 1) || testActive)
                {
                    Host.l.A(Host, Host.O[(EffectId)18][0], true, level);
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)18][0], false, -1);
                }
                if ((limitD < 230 && level > 1) || testActive)
                {
                    Host.l.A(Host, Host.O[(EffectId)19][0], true, level);
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)19][0], false, -1);
                }
                if ((limitA < 230 && level > 1) || testActive)
                {
                    Host.l.A(Host, Host.O[(EffectId)17][0], true, level);
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)17][0], false, -1);
                }
                if ((limitC < 230 && level > 1) || testActive)
                {
                    Host.l.A(Host, Host.O[(EffectId)20][0], true, level);
                }
                else
                {
                    Host.l.A(Host, Host.O[(EffectId)20][0], false, -1);
                }
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)17][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)18][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)19][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)20][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)21][0], false, -15);
            }
        }

        /// <summary>
        /// Drives the floor effects 27 to 35 while dX is exactly 1. Each effect has its own
        /// condition, based on a limit value or on limitsAligned. After a failure, the effect
        /// latches a level and a time, then shows that level for up to 1000 ms once its condition
        /// holds again.
        /// </summary>
        internal void UpdateFloorLights()
        {
            bool testActive = false;

            // 28's test switch restamps every start time on each call, so the clock stays under
            // start + 1000 and all nine effects stay at 100 for as long as the test is on.
            if (Host.O[(EffectId)28][0].aV.D())
            {
                testActive = true;
                blinkStart1 = Host.l.Bp.ElapsedMilliseconds;
                blinkStart2 = Host.l.Bp.ElapsedMilliseconds;
                blinkStart3 = Host.l.Bp.ElapsedMilliseconds;
                blinkStart4 = Host.l.Bp.ElapsedMilliseconds;
                blinkStart5 = Host.l.Bp.ElapsedMilliseconds;
                blinkStart6 = Host.l.Bp.ElapsedMilliseconds;
                blinkStart7 = Host.l.Bp.ElapsedMilliseconds;
                blinkStart8 = Host.l.Bp.ElapsedMilliseconds;
                blinkStart9 = Host.l.Bp.ElapsedMilliseconds;
                blinkLevel1 = 100;
                blinkLevel2 = 100;
                blinkLevel3 = 100;
                blinkLevel4 = 100;
                blinkLevel5 = 100;
                blinkLevel6 = 100;
                blinkLevel7 = 100;
                blinkLevel8 = 100;
                blinkLevel9 = 100;
            }
            // Any dX other than 1 sends all nine effects false with zeros and leaves the stamps
            // and latched levels untouched.
            if (Host.l.Bi.ej.dX == 1)
            {
                if (limitsAligned || testActive)
                {
                    if (Host.l.Bp.ElapsedMilliseconds < blinkStart1 + 1000)
                    {
                        Host.l.A(Host, Host.O[(EffectId)27][0], true, blinkLevel1);
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[(EffectId)27][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    // Light 1 latches dj * 300, so dj 0.2 gives 60. The others latch dn * -20, so
                    // dn -3 gives 60.
                    blinkLevel1 = Convert.ToInt32(Math.Round(Host.l.Bi.ej.dj * 300));
                    blinkStart1 = Host.l.Bp.ElapsedMilliseconds;
                    Host.l.A(Host, Host.O[(EffectId)27][0], false, 0, 0, 0, 0, 0);
                }

                if (limitF < 300 || testActive)
                {
                    if (Host.l.Bp.ElapsedMilliseconds < blinkStart2 + 1000)
                    {
                        Host.l.A(Host, Host.O[(EffectId)28][0], true, blinkLevel2);
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[(EffectId)28][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    blinkLevel2 = Convert.ToInt32(Math.Round(Host.l.Bi.ej.dn * -20));
                    blinkStart2 = Host.l.Bp.ElapsedMilliseconds;
                    Host.l.A(Host, Host.O[(EffectId)28][0], false, 0, 0, 0, 0, 0);
                }

                if (limitA < 230 || testActive)
                {
                    if (Host.l.Bp.ElapsedMilliseconds < blinkStart3 + 1000)
                    {
                        Host.l.A(Host, Host.O[(EffectId)29][0], true, blinkLevel3);
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[(EffectId)29][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    blinkLevel3 = Convert.ToInt32(Math.Round(Host.l.Bi.ej.dn * -20));
                    blinkStart3 = Host.l.Bp.ElapsedMilliseconds;
                    Host.l.A(Host, Host.O[(EffectId)29][0], false, 0, 0, 0, 0, 0);
                }

                if (limitH < 300 || testActive)
                {
                    if (Host.l.Bp.ElapsedMilliseconds < blinkStart4 + 1000)
                    {
                        Host.l.A(Host, Host.O[(EffectId)30][0], true, blinkLevel4);
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[(EffectId)30][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    blinkLevel4 = Convert.ToInt32(Math.Round(Host.l.Bi.ej.dn * -20));
                    blinkStart4 = Host.l.Bp.ElapsedMilliseconds;
                    Host.l.A(Host, Host.O[(EffectId)30][0], false, 0, 0, 0, 0, 0);
                }

                if (limitC < 230 || testActive)
                {
                    if (Host.l.Bp.ElapsedMilliseconds < blinkStart5 + 1000)
                    {
                        Host.l.A(Host, Host.O[(EffectId)31][0], true, blinkLevel5);
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[(EffectId)31][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    blinkLevel5 = Convert.ToInt32(Math.Round(Host.l.Bi.ej.dn * -20));
                    blinkStart5 = Host.l.Bp.ElapsedMilliseconds;
                    Host.l.A(Host, Host.O[(EffectId)31][0], false, 0, 0, 0, 0, 0);
                }

                // Effects 32 and 34 also need dH equal to 1. Without it they restamp on every call
                // and stay off.
                if ((limitE < 80 && Host.l.Bi.ej.dH == 1) || testActive)
                {
                    if (Host.l.Bp.ElapsedMilliseconds < blinkStart6 + 1000)
                    {
                        Host.l.A(Host, Host.O[(EffectId)32][0], true, blinkLevel6);
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[(EffectId)32][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    blinkLevel6 = Convert.ToInt32(Math.Round(Host.l.Bi.ej.dn * -20));
                    blinkStart6 = Host.l.Bp.ElapsedMilliseconds;
                    Host.l.A(Host, Host.O[(EffectId)32][0], false, 0, 0, 0, 0, 0);
                }

                if (limitB < 200 || testActive)
                {
                    if (Host.l.Bp.ElapsedMilliseconds < blinkStart7 + 1000)
                    {
                        Host.l.A(Host, Host.O[(EffectId)33][0], true, blinkLevel7);
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[(EffectId)33][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    blinkLevel7 = Convert.ToInt32(Math.Round(Host.l.Bi.ej.dn * -20));
                    blinkStart7 = Host.l.Bp.ElapsedMilliseconds;
                    Host.l.A(Host, Host.O[(EffectId)33][0], false, 0, 0, 0, 0, 0);
                }

                if ((limitG < 80 && Host.l.Bi.ej.dH == 1) || testActive)
                {
                    if (Host.l.Bp.ElapsedMilliseconds < blinkStart8 + 1000)
                    {
                        Host.l.A(Host, Host.O[(EffectId)34][0], true, blinkLevel8);
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[(EffectId)34][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    blinkLevel8 = Convert.ToInt32(Math.Round(Host.l.Bi.ej.dn * -20));
                    blinkStart8 = Host.l.Bp.ElapsedMilliseconds;
                    Host.l.A(Host, Host.O[(EffectId)34][0], false, 0, 0, 0, 0, 0);
                }

                if (limitD < 200 || testActive)
                {
                    if (Host.l.Bp.ElapsedMilliseconds < blinkStart9 + 1000)
                    {
                        Host.l.A(Host, Host.O[(EffectId)35][0], true, blinkLevel9);
                    }
                    else
                    {
                        Host.l.A(Host, Host.O[(EffectId)35][0], false, 0, 0, 0, 0, 0);
                    }
                }
                else
                {
                    blinkLevel9 = Convert.ToInt32(Math.Round(Host.l.Bi.ej.dn * -20));
                    blinkStart9 = Host.l.Bp.ElapsedMilliseconds;
                    Host.l.A(Host, Host.O[(EffectId)35][0], false, 0, 0, 0, 0, 0);
                }
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)27][0], false, 0, 0, 0, 0, 0);
                Host.l.A(Host, Host.O[(EffectId)28][0], false, 0, 0, 0, 0, 0);
                Host.l.A(Host, Host.O[(EffectId)29][0], false, 0, 0, 0, 0, 0);
                Host.l.A(Host, Host.O[(EffectId)30][0], false, 0, 0, 0, 0, 0);
                Host.l.A(Host, Host.O[(EffectId)31][0], false, 0, 0, 0, 0, 0);
                Host.l.A(Host, Host.O[(EffectId)32][0], false, 0, 0, 0, 0, 0);
                Host.l.A(Host, Host.O[(EffectId)33][0], false, 0, 0, 0, 0, 0);
                Host.l.A(Host, Host.O[(EffectId)34][0], false, 0, 0, 0, 0, 0);
                Host.l.A(Host, Host.O[(EffectId)35][0], false, 0, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// While dX is above 0, underglowCharge builds up and 37 and 38 are not updated. On the first
        /// call after dX drops to 0 or below, both are lit once at the charge, the charge is
        /// cleared and the time is stamped. They are switched off once 37's B() is true and 3000 ms
        /// have passed.
        /// </summary>
        internal void UpdateUnderglowOutputs()
        {
            bool testActive = false;

            // A test sets the charge to 200, which skips the build-up branch, so each test call
            // releases at Host.l.a(0, 100, 200) and restamps the release time.
            if (Host.O[(EffectId)37][0].aV.D())
            {
                testActive = true;
                underglowCharge = 200;
                underglowReleaseTime = 0;
            }
            if (Host.l.Bi.ej.dX > 0 && !testActive)
            {
                // throttleFactor is (dz + EA) / 300, and rateFactor averages dx and dY. The gain
                // curve's argument is 200 - underglowCharge, so gain shrinks as the charge nears 200.
                // The drain grows with the charge and with |dh| above 15.
                double throttleFactor = (Host.l.Bi.ej.dz + Host.l.Bi.ej.EA) / 300;
                double rateFactor = (Host.l.Bi.ej.dx + Host.l.Bi.ej.dY) / 2;
                double gain = Host.l.A(200, Host.l.a(0, 200, (200 - underglowCharge)), 0, 200, CurveKind.SineOut) / 200 * (throttleFactor * rateFactor) / 10;
                double drain = Host.l.A(200, Host.l.a(0, 200, underglowCharge), 0, 200, CurveKind.SineIn) / 200 * Host.l.A(300, Host.l.a(0, 300, -15 + Math.Abs(Host.l.Bi.ej.dh)), 0, 300, CurveKind.SineIn) / 10;
                underglowCharge = underglowCharge + gain;
                underglowCharge = underglowCharge - drain;

                // Only the lower bound is enforced here, so the charge can never go negative but
                // has no cap in this branch.
                if (underglowCharge < 0)
                {
                    underglowCharge = 0;
                }
            }
            else
            {
                if ((underglowCharge > 0) || testActive)
                {
                    // The (int) cast truncates toward zero, unlike the Convert.ToInt32 used
                    // elsewhere, so 42.9 gives 42.
                    Host.l.A(Host, Host.O[(EffectId)37][0], true, (int)Host.l.a(0, 100, underglowCharge));
                    Host.l.A(Host, Host.O[(EffectId)38][0], true, (int)Host.l.a(0, 100, underglowCharge));
                    underglowCharge = 0;
                    underglowReleaseTime = Host.l.Bp.ElapsedMilliseconds;
                }
                else
                {
                    if (Host.O[(EffectId)37][0].B() && Host.l.Bp.ElapsedMilliseconds > underglowReleaseTime + 3000)
                    {
                        Host.l.A(Host, Host.O[(EffectId)37][0], false, -15);
                        Host.l.A(Host, Host.O[(EffectId)38][0], false, -15);
                    }
                }
            }
        }

        /// <summary>
        /// level is Bn / 100 / (|dh| * 1.2 + 1) * 100. For example, Bn 60 at dh 0 gives 60, and at
        /// dh 5 the divisor is 7, giving about 8.57, which converts to 9.
        /// </summary>
        internal void UpdateBladeOutputs()
        {
            int level = Convert.ToInt32(Host.l.Bn / 100 / (Math.Abs(Host.l.Bi.ej.dh) * 1.2 + 1) * 100);

            // 333's test switch forces 100 for all ten blade effects, because they share one
            // level.
            if (Host.O[(EffectId)333][0].aV.D())
            {
                level = 100;
            }
            if (level > 1)
            {
                // Effects 333 and 334 are positioned from Eq over the range 0 to 100, with their
                // own aw, rather than from smoothedPosition.
                Point3D pointA = Host.l.A(0, 100, Host.l.Bi.ej.Eq, Host.O[(EffectId)333][0].aw);
                Point3D pointB = Host.l.A(0, 100, Host.l.Bi.ej.Eq, Host.O[(EffectId)334][0].aw);

                Host.l.A(Host, Host.O[(EffectId)333][0], true, level, pointA, 0);
                Host.l.A(Host, Host.O[(EffectId)334][0], true, level, pointB, 0);

                // Effects 335, 336, 339 and 340 get only a Y offset of offsetPoint.Y - 1, 337 and
                // 338 get zero offsets, and 341 and 342 get no position at all.
                Host.l.A(Host, Host.O[(EffectId)335][0], true, level, 0, offsetPoint.Y - 1, 0, 0);
                Host.l.A(Host, Host.O[(EffectId)336][0], true, level, 0, offsetPoint.Y - 1, 0, 0);

                Host.l.A(Host, Host.O[(EffectId)337][0], true, level, 0, 0, 0, 0);
                Host.l.A(Host, Host.O[(EffectId)338][0], true, level, 0, 0, 0, 0);

                Host.l.A(Host, Host.O[(EffectId)339][0], true, level, 0, offsetPoint.Y - 1, 0, 0);
                Host.l.A(Host, Host.O[(EffectId)340][0], true, level, 0, offsetPoint.Y - 1, 0, 0);

                Host.l.A(Host, Host.O[(EffectId)341][0], true, level);
                Host.l.A(Host, Host.O[(EffectId)342][0], true, level);
            }
            else
            {
                Host.l.A(Host, Host.O[(EffectId)333][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)334][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)335][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)336][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)337][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)338][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)339][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)340][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)341][0], false, -15);
                Host.l.A(Host, Host.O[(EffectId)342][0], false, -15);
            }
        }
    }
}

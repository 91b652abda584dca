using A;
using StringResources;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media.Media3D;
namespace App.Effects
{
    /// <summary>
    /// Besides controller, the class works through members inherited from Actor and overrides its
    /// hooks. Order matters: CaptureAssembly sets M, Initialize creates controller from M and L,
    /// and LoadEffects then reads controller.sourceTag and sets controller values through
    /// ApplyModelOffsets. RunUpdate, scheduled by ScheduleUpdate, dereferences controller on every
    /// pass. RebuildParts and the constructor do not touch controller, so they can run before
    /// Initialize.
    /// </summary>
    public class EffectScene : Actor
    {
        /// <summary>
        /// Stays null from construction until Initialize assigns it. LoadEffects reads
        /// controller.sourceTag while computing I, ApplyModelOffsets writes FullScale and
        /// Multiplier, and RunUpdate calls its update methods. Each of these would throw
        /// NullReferenceException if reached before Initialize.
        /// </summary>
        internal OutputController controller;
        /// <summary>
        /// Hands table and context to Actor unchanged, then overwrites inherited fields with this
        /// scene's constants and StringTable texts. It reads neither controller nor any O entry, so
        /// nothing here depends on Initialize or LoadEffects having run. Members named by letters
        /// keep the meanings Actor gives them; this constructor only assigns them.
        /// </summary>
        public EffectScene(EffectTable table, Context context) : base(table, context)
        {
            this.B = StringTable.GetText26();
            base.C = StringTable.GetText27();
            this.c = StringTable.GetText28();
            // E gets a text with a StringTable piece on each side of B, and e gets a piece
            // followed by B. Both calls use index 0 rather than appending at the end.
            this.E.Insert(0, StringTable.GetText29() + this.B + StringTable.GetText30());
            this.e.Insert(0, StringTable.GetText31() + this.B);
            // N gets exactly two entries, 0 then 1. Nothing else in this class reads or writes N,
            // g, H or h, so the values set here for g (0), H (6) and h (0) last unless code in
            // Actor changes them.
            this.N = new int[]
            {
                0,
                1
            };
            this.g = 0.0;
            this.H = 6.0;
            this.h = 0.0;
            // F holds nine texts, so F.IndexOf in LoadEffects yields 0 to 8, or -1 when nothing
            // matches. ApplyModelOffsets treats 0–6, 7–8 and -1 differently, and LoadEffects tests
            // for 7 or 8 in five places. Inserting or reordering entries shifts every index and
            // moves models between those branches. The looked-up value is lowercased first, so an
            // entry holding any upper-case letter can never match.
            this.F = new List<string>
            {
                StringTable.GetText32(),
                StringTable.GetText33(),
                StringTable.GetText34(),
                StringTable.GetText35(),
                StringTable.GetText36(),
                StringTable.GetText37(),
                StringTable.GetText38(),
                StringTable.GetText39(),
                StringTable.GetText40()
            };
            // f maps one key to a list of eleven texts. No other method in this class reads or
            // writes f.
            this.f = new Dictionary<string, List<string>>
            {
                {
                    StringTable.GetText41(),
                    new List<string>
                    {
                        StringTable.GetText42(),
                        StringTable.GetText43(),
                        StringTable.GetText44(),
                        StringTable.GetText45(),
                        StringTable.GetText46(),
                        StringTable.GetText47(),
                        StringTable.GetText48(),
                        StringTable.GetText49(),
                        StringTable.GetText50(),
                        StringTable.GetText51(),
                        StringTable.GetText52()
                    }
                }
            };
            base.G = new Dictionary<float, Point3D>
            {
                { 0, new Point3D(0.0, 0.0, 0.0) },
                { 0.5f, new Point3D(0.0, 0.0, 0.0) },
                { 1, new Point3D(0.0, 0.0, 0.0) }
            };
        }
        /// <summary>
        /// The assembly parameter is ignored: base.Initialize receives M, which this class assigns
        /// only in CaptureAssembly. The method always returns true, so a failure here surfaces only
        /// as an exception from the OutputController constructor or from base.Initialize, never as
        /// false.
        /// </summary>
        public override bool Initialize(Assembly assembly = default(Assembly))
        {
            // Each call builds a new OutputController and replaces any earlier one. The FullScale
            // and Multiplier values that ApplyModelOffsets set on the old controller are not
            // carried over; LoadEffects must run again to set them on the new one.
            this.controller = new OutputController(this, this.L);
            // The controller is assigned before the base call. So if base.Initialize leads into
            // LoadEffects or RunUpdate, those methods already find controller set.
            base.Initialize(this.M);
            return true;
        }
        /// <summary>
        /// The part list is built only when m is null, so later calls reuse the cached list. Every
        /// call, whether it built the list or not, then passes B and m to l.A. The Key and Value of
        /// the returned pair overwrite b and m, so the list kept for the next call is whatever l.A
        /// returned.
        /// </summary>
        public override void RebuildParts()
        {
            // The two Console writes bracket the whole method, including the l.A call. If the
            // second line never appears in the output, the method stopped somewhere between them.
            Console.WriteLine(StringTable.GetText53());
            // Only null triggers a build. A non-null m, even an empty list, goes straight to l.A,
            // and no part is created.
            if (this.m == null)
            {
                // Parts are collected in this local list and stored in m only at the end. So m
                // never holds a partly built list.
                List<ModelPart> list = new List<ModelPart>();
                // Every part in this method sets bN = true. The first eleven also share
                // PartClass.Light, while their PartKind runs Front for parts 1–7, Rear for 8–10
                // and Flash for 11. Later parts use Body, Side, Lower and Rotor kinds, each with
                // its own PartClass.
                ModelPart part = new ModelPart(this)
                {
                    bM = StringTable.GetText54(),
                    bm = StringTable.GetText55(),
                    bO = PartKind.Front,
                    bn = PartClass.Light,
                    bN = true
                };
                // part.A receives the ids this part groups, and the same ids reappear in the Bu
                // lists of its states below. LoadEffects gives every id grouped by any part in
                // this method an entry, either through an EffectDefinition or as a Clone of
                // another entry.
                part.A(new List<EffectId> { EffectId.MainLeft, EffectId.MainRight });
                // The second text, GetText57, is shared with the Rear-kind and Flash-kind parts
                // whose bM is also GetText54. Those parts vary only the first bQ text.
                part.bQ = new List<string> { StringTable.GetText56(), StringTable.GetText57() };
                // This part has two states, both covering the same ids as part.A. In every state
                // built in this method, DoubleValue lies between bC and bc. For example, the
                // Offset state below starts at 0, inside -20 to 40, and the Brightness state at
                // 100 sits exactly on bc.
                part.bo = new List<PartState>
                {
                    new PartState(this)
                    {
                        // The GetText58/59/60 trio for Bx, BY and BZ recurs in the first state of
                        // the RearLeft/RearRight, MainCenter, Sweep and Blade parts. There the
                        // mode, bC and Bu may differ. Each of those is a separate PartState
                        // object, not a shared one.
                        Bx = StringTable.GetText58(),
                        BY = StringTable.GetText59(),
                        BZ = StringTable.GetText60(),
                        BU = AnimationMode.Brightness,
                        DoubleValue = 100.0,
                        bC = 50.0,
                        bc = 100.0,
                        Bu = new List<EffectId> { EffectId.MainLeft, EffectId.MainRight }
                    },
                    new PartState(this)
                    {
                        Bx = StringTable.GetText61(),
                        BY = StringTable.GetText62(),
                        BZ = StringTable.GetText63(),
                        BU = AnimationMode.Offset,
                        DoubleValue = 0.0,
                        bC = -20.0,
                        bc = 40.0,
                        By = true,
                        Bu = new List<EffectId> { EffectId.MainLeft, EffectId.MainRight }
                    }
                };
                // Parts are appended in build order, so each part's position is fixed by where it
                // is built: index 0 for this one, up to 23 for the Blade part at the end.
                list.Add(part);
                // Reassigning the local variable does not touch the part already added. The list
                // holds a reference to the previous object, and a new ModelPart is built here.
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText64(),
                    bm = StringTable.GetText65(),
                    bO = PartKind.Front,
                    bn = PartClass.Light,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText66(), StringTable.GetText67() };
                part.A(new List<EffectId> { EffectId.RearLeft, EffectId.RearRight });
                // This part has a single Brightness state with the same values as the first part's
                // first state, but with Bu limited to RearLeft and RearRight.
                part.bo = new List<PartState>
                {
                    new PartState(this)
                    {
                        // Built as a new PartState rather than reused, so each part owns its own
                        // state and its own Bu list.
                        Bx = StringTable.GetText58(),
                        BY = StringTable.GetText59(),
                        BZ = StringTable.GetText60(),
                        BU = AnimationMode.Brightness,
                        DoubleValue = 100.0,
                        bC = 50.0,
                        bc = 100.0,
                        Bu = new List<EffectId> { EffectId.RearLeft, EffectId.RearRight }
                    }
                };
                list.Add(part);
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText68(),
                    bm = StringTable.GetText69(),
                    bO = PartKind.Front,
                    bn = PartClass.Light,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText70(), StringTable.GetText71() };
                // This part groups a single id, and its one state's Bu repeats that same id.
                part.A(new List<EffectId> { EffectId.MainCenter });
                part.bo = new List<PartState>
                {
                    new PartState(this)
                    {
                        Bx = StringTable.GetText58(),
                        BY = StringTable.GetText59(),
                        BZ = StringTable.GetText60(),
                        BU = AnimationMode.Brightness,
                        DoubleValue = 100.0,
                        bC = 50.0,
                        bc = 100.0,
                        Bu = new List<EffectId> { EffectId.MainCenter }
                    }
                };
                list.Add(part);
                // The Bar, Secondary, Top and TopRear parts below set ids and bQ but leave bo
                // unassigned. Unlike the three parts above, they get no PartState list from this
                // method.
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText72(),
                    bm = StringTable.GetText73(),
                    bO = PartKind.Front,
                    bn = PartClass.Light,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText74(), StringTable.GetText75() };
                // Three ids; LoadEffects gives BarLeft and BarRight different S pairs and
                // BarCenter a larger U.
                part.A(new List<EffectId> { EffectId.BarLeft, EffectId.BarRight, EffectId.BarCenter });
                list.Add(part);
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText76(),
                    bm = StringTable.GetText77(),
                    bO = PartKind.Front,
                    bn = PartClass.Light,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText78(), StringTable.GetText79() };
                part.A(new List<EffectId> { EffectId.SecondaryLeft, EffectId.SecondaryRight });
                list.Add(part);
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText80(),
                    bm = StringTable.GetText81(),
                    bO = PartKind.Front,
                    bn = PartClass.Light,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText82(), StringTable.GetText83() };
                part.A(new List<EffectId> { EffectId.TopLeft, EffectId.TopRight, EffectId.TopCenter });
                list.Add(part);
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText84(),
                    bm = StringTable.GetText85(),
                    bO = PartKind.Front,
                    bn = PartClass.Light,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText86(), StringTable.GetText87() };
                part.A(new List<EffectId> { EffectId.TopRearA, EffectId.TopRearB });
                list.Add(part);
                // The Rear-kind parts reuse the bM texts of parts 1–3 (GetText54, 64 and 68) and
                // their second bQ texts. They bind the Front* ids instead of Main* and Rear* ids,
                // so the same label pairs with different ids depending on bO.
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText54(),
                    bm = StringTable.GetText88(),
                    bO = PartKind.Rear,
                    bn = PartClass.Light,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText89(), StringTable.GetText57() };
                // FrontLeft and FrontRight later get the same points as MainLeft and MainRight in
                // ApplyModelOffsets, in both model branches.
                part.A(new List<EffectId> { EffectId.FrontLeft, EffectId.FrontRight });
                list.Add(part);
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText64(),
                    bm = StringTable.GetText90(),
                    bO = PartKind.Rear,
                    bn = PartClass.Light,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText91(), StringTable.GetText67() };
                part.A(new List<EffectId> { EffectId.FrontLowLeft, EffectId.FrontLowRight });
                list.Add(part);
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText68(),
                    bm = StringTable.GetText92(),
                    bO = PartKind.Rear,
                    bn = PartClass.Light,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText93(), StringTable.GetText71() };
                // Only FrontCenterA is grouped here. LoadEffects also defines FrontCenterB, but no
                // part in this list contains it.
                part.A(new List<EffectId> { EffectId.FrontCenterA });
                list.Add(part);
                // The Flash part reuses bM GetText54 for a third time, now with PartKind.Flash
                // while keeping PartClass.Light.
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText54(),
                    bm = StringTable.GetText94(),
                    bO = PartKind.Flash,
                    bn = PartClass.Light,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText95(), StringTable.GetText57() };
                part.A(new List<EffectId> { EffectId.FlashLeft, EffectId.FlashRight });
                part.bo = new List<PartState>
                {
                    new PartState(this)
                    {
                        // This is the only Level state whose bC is 0. Its bD step of 0.01 is the
                        // smallest set in this method, and By = true as in the Offset states.
                        Bx = StringTable.GetText96(),
                        BY = StringTable.GetText97(),
                        BZ = StringTable.GetText60(),
                        BU = AnimationMode.Level,
                        DoubleValue = 100.0,
                        bC = 0.0,
                        bc = 100.0,
                        bD = 0.01,
                        By = true,
                        Bu = new List<EffectId> { EffectId.FlashLeft, EffectId.FlashRight }
                    }
                };
                list.Add(part);
                // The first Body-kind part, and the first with a class other than Light. Its bQ
                // holds one text instead of two.
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText98(),
                    bm = StringTable.GetText99(),
                    bO = PartKind.Body,
                    bn = PartClass.Sweep,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText100() };
                part.A(new List<EffectId> { EffectId.Sweep1, EffectId.Sweep2, EffectId.Sweep3, EffectId.Sweep4, EffectId.Sweep5, EffectId.Sweep6 });
                // Four states over the Sweep ids. States two to four leave BY unset, unlike the
                // first.
                part.bo = new List<PartState>
                {
                    new PartState(this)
                    {
                        // Dimmer mode here starts at DoubleValue 100, at the bc end of the range
                        // from bC 30 to bc 100.
                        Bx = StringTable.GetText58(),
                        BY = StringTable.GetText59(),
                        BZ = StringTable.GetText60(),
                        BU = AnimationMode.Dimmer,
                        DoubleValue = 100.0,
                        bC = 30.0,
                        bc = 100.0,
                        Bu = new List<EffectId> { EffectId.Sweep1, EffectId.Sweep2, EffectId.Sweep3, EffectId.Sweep4, EffectId.Sweep5, EffectId.Sweep6 }
                    },
                    new PartState(this)
                    {
                        Bx = StringTable.GetText101(),
                        BZ = StringTable.GetText102(),
                        BU = AnimationMode.Level,
                        DoubleValue = 100.0,
                        bC = 30.0,
                        bc = 100.0,
                        Bu = new List<EffectId> { EffectId.Sweep5, EffectId.Sweep6 }
                    },
                    new PartState(this)
                    {
                        Bx = StringTable.GetText103(),
                        BZ = StringTable.GetText104(),
                        BU = AnimationMode.Scale,
                        DoubleValue = 1.5,
                        bC = 1.0,
                        bc = 3.0,
                        bD = 0.1,
                        By = true,
                        Bu = new List<EffectId> { EffectId.Sweep1, EffectId.Sweep2, EffectId.Sweep3, EffectId.Sweep4, EffectId.Sweep5, EffectId.Sweep6 }
                    },
                    new PartState(this)
                    {
                        Bx = StringTable.GetText105(),
                        BZ = StringTable.GetText63(),
                        BU = AnimationMode.Offset,
                        DoubleValue = 0.0,
                        bC = -100.0,
                        bc = 100.0,
                        By = true,
                        Bu = new List<EffectId> { EffectId.Sweep1, EffectId.Sweep2, EffectId.Sweep3, EffectId.Sweep4, EffectId.Sweep5, EffectId.Sweep6 }
                    }
                };
                list.Add(part);
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText106(),
                    bm = StringTable.GetText107(),
                    bO = PartKind.Body,
                    bn = PartClass.Beam,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText108(), StringTable.GetText109() };
                // Eighteen ids, listed in the order A, CenterA, C, CenterB, B, D. LoadEffects
                // defines them in a different order (A, B, C, D, then the two centres), so this
                // order is not tied to definition order.
                part.A(new List<EffectId>
                {
                    EffectId.BeamA1, EffectId.BeamA2, EffectId.BeamA3, EffectId.BeamA4,
                    EffectId.BeamCenterA,
                    EffectId.BeamC1, EffectId.BeamC2, EffectId.BeamC3, EffectId.BeamC4,
                    EffectId.BeamCenterB,
                    EffectId.BeamB1, EffectId.BeamB2, EffectId.BeamB3, EffectId.BeamB4,
                    EffectId.BeamD1, EffectId.BeamD2, EffectId.BeamD3, EffectId.BeamD4
                });
                list.Add(part);
                // From here several parts assign bm before bM. Object-initializer assignments run
                // in the written order, which matters only if those setters interact.
                part = new ModelPart(this)
                {
                    bm = StringTable.GetText110(),
                    bM = StringTable.GetText111(),
                    bO = PartKind.Body,
                    bn = PartClass.Marker,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText112(), StringTable.GetText109() };
                // Eight marker ids. In LoadEffects, A1, A2, B1 and B2 get their own definitions,
                // while A3, A4, B3 and B4 are clones made on every call.
                part.A(new List<EffectId>
                {
                    EffectId.MarkerA1, EffectId.MarkerA2, EffectId.MarkerA3, EffectId.MarkerA4,
                    EffectId.MarkerB1, EffectId.MarkerB2, EffectId.MarkerB3, EffectId.MarkerB4
                });
                list.Add(part);
                part = new ModelPart(this)
                {
                    bm = StringTable.GetText113(),
                    bM = StringTable.GetText114(),
                    bO = PartKind.Body,
                    bn = PartClass.Headlight,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText115() };
                // Eight headlight ids, A1–A4 and B1–B4. LoadEffects defines A1 and B1 and builds
                // each rest of its group by a Clone chain.
                part.A(new List<EffectId>
                {
                    EffectId.HeadlightA1, EffectId.HeadlightA2, EffectId.HeadlightA3, EffectId.HeadlightA4,
                    EffectId.HeadlightB1, EffectId.HeadlightB2, EffectId.HeadlightB3, EffectId.HeadlightB4
                });
                list.Add(part);
                part = new ModelPart(this)
                {
                    bm = StringTable.GetText116(),
                    bM = StringTable.GetText117(),
                    bO = PartKind.Body,
                    bn = PartClass.Indicator,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText118() };
                part.A(new List<EffectId> { EffectId.Indicator1, EffectId.Indicator2, EffectId.Indicator3, EffectId.Indicator4 });
                // One state over all four indicators. LoadEffects gives them T 5, the smallest T
                // in this method apart from the spinners' 4.
                part.bo = new List<PartState>
                {
                    new PartState(this)
                    {
                        // Speed mode starts at 1, between bC 0.1 and bc 5, with a bD step of 0.1
                        // and By set.
                        Bx = StringTable.GetText119(),
                        BY = StringTable.GetText120(),
                        BZ = StringTable.GetText60(),
                        BU = AnimationMode.Speed,
                        DoubleValue = 1.0,
                        bC = 0.1,
                        bc = 5.0,
                        bD = 0.1,
                        By = true,
                        Bu = new List<EffectId> { EffectId.Indicator1, EffectId.Indicator2, EffectId.Indicator3, EffectId.Indicator4 }
                    }
                };
                list.Add(part);
                part = new ModelPart(this)
                {
                    bm = StringTable.GetText121(),
                    bM = StringTable.GetText122(),
                    bO = PartKind.Body,
                    bn = PartClass.Spinner,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText123() };
                // Four spinner ids and no state list. Each spinner's EffectDefinition carries its
                // own u point set.
                part.A(new List<EffectId> { EffectId.Spinner1, EffectId.Spinner2, EffectId.Spinner3, EffectId.Spinner4 });
                list.Add(part);
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText124(),
                    bm = StringTable.GetText125(),
                    bO = PartKind.Side,
                    bn = PartClass.Strip,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText126(), StringTable.GetText127() };
                // Seven left and seven right strip ids. Each right strip's definition in
                // LoadEffects repeats its left partner's S, T and U and adds s = true.
                part.A(new List<EffectId>
                {
                    EffectId.StripLeft1, EffectId.StripLeft2, EffectId.StripLeft3, EffectId.StripLeft4, EffectId.StripLeft5, EffectId.StripLeft6, EffectId.StripLeft7,
                    EffectId.StripRight1, EffectId.StripRight2, EffectId.StripRight3, EffectId.StripRight4, EffectId.StripRight5, EffectId.StripRight6, EffectId.StripRight7
                });
                list.Add(part);
                part = new ModelPart(this)
                {
                    bm = StringTable.GetText128(),
                    bM = StringTable.GetText129(),
                    bO = PartKind.Side,
                    bn = PartClass.Ring,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText130(), StringTable.GetText127() };
                part.A(new List<EffectId>
                {
                    EffectId.RingA1, EffectId.RingA2, EffectId.RingA3, EffectId.RingA4,
                    EffectId.RingB1, EffectId.RingB2, EffectId.RingB3, EffectId.RingB4,
                    EffectId.RingC1, EffectId.RingC3, EffectId.RingC2, EffectId.RingC4
                });
                list.Add(part);
                part = new ModelPart(this)
                {
                    bm = StringTable.GetText131(),
                    bM = StringTable.GetText132(),
                    bO = PartKind.Side,
                    bn = PartClass.Glow,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText133(), StringTable.GetText134() };
                part.A(new List<EffectId> { EffectId.Glow1, EffectId.Glow2, EffectId.Glow3, EffectId.Glow4 });
                list.Add(part);
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText135(),
                    bm = StringTable.GetText136(),
                    bO = PartKind.Lower,
                    bn = PartClass.Floor,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText137() };
                // Nine floor ids with FloorLightFront first. LoadEffects defines FloorLight1 and
                // FloorLight3 and clones the other six from them.
                part.A(new List<EffectId>
                {
                    EffectId.FloorLightFront,
                    EffectId.FloorLight1, EffectId.FloorLight2, EffectId.FloorLight3, EffectId.FloorLight4,
                    EffectId.FloorLight5, EffectId.FloorLight6, EffectId.FloorLight7, EffectId.FloorLight8
                });
                list.Add(part);
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText138(),
                    bm = StringTable.GetText139(),
                    bO = PartKind.Lower,
                    bn = PartClass.Ground,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText140() };
                // GroundLight1 is defined and cloned for 2 to 4. GroundLightFront gets its own
                // definition with different S texts.
                part.A(new List<EffectId> { EffectId.GroundLight1, EffectId.GroundLight2, EffectId.GroundLight3, EffectId.GroundLight4, EffectId.GroundLightFront });
                list.Add(part);
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText141(),
                    bm = StringTable.GetText142(),
                    bO = PartKind.Lower,
                    bn = PartClass.Underglow,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText143(), StringTable.GetText144() };
                part.A(new List<EffectId> { EffectId.UnderglowLeft, EffectId.UnderglowRight });
                list.Add(part);
                // The only Rotor-kind part, grouping ten blade ids with two states.
                part = new ModelPart(this)
                {
                    bM = StringTable.GetText145(),
                    bm = StringTable.GetText146(),
                    bO = PartKind.Rotor,
                    bn = PartClass.Blade,
                    bN = true
                };
                part.bQ = new List<string> { StringTable.GetText147() };
                part.A(new List<EffectId>
                {
                    EffectId.Blade1, EffectId.Blade2, EffectId.Blade3, EffectId.Blade4, EffectId.Blade5,
                    EffectId.Blade6, EffectId.Blade7, EffectId.Blade8, EffectId.Blade9, EffectId.Blade10
                });
                // Both states cover all ten blades. The Dimmer state's bC of 20 is lower than the
                // Sweep part's 30, and the Offset state matches the Sweep Offset state's -100 to
                // 100 range.
                part.bo = new List<PartState>
                {
                    new PartState(this)
                    {
                        Bx = StringTable.GetText58(),
                        BY = StringTable.GetText59(),
                        BZ = StringTable.GetText60(),
                        BU = AnimationMode.Dimmer,
                        DoubleValue = 100.0,
                        bC = 20.0,
                        bc = 100.0,
                        Bu = new List<EffectId>
                        {
                            EffectId.Blade1, EffectId.Blade2, EffectId.Blade3, EffectId.Blade4, EffectId.Blade5,
                            EffectId.Blade6, EffectId.Blade7, EffectId.Blade8, EffectId.Blade9, EffectId.Blade10
                        }
                    },
                    new PartState(this)
                    {
                        Bx = StringTable.GetText105(),
                        BZ = StringTable.GetText63(),
                        BU = AnimationMode.Offset,
                        DoubleValue = 0.0,
                        bC = -100.0,
                        bc = 100.0,
                        By = true,
                        Bu = new List<EffectId>
                        {
                            EffectId.Blade1, EffectId.Blade2, EffectId.Blade3, EffectId.Blade4, EffectId.Blade5,
                            EffectId.Blade6, EffectId.Blade7, EffectId.Blade8, EffectId.Blade9, EffectId.Blade10
                        }
                    }
                };
                list.Add(part);
                // Stored only after all 24 parts are built. An exception partway through leaves m
                // null, so the next call starts the build again.
                this.m = list;
            }
            // Runs on every call, whether the list was just built or cached. The caller keeps both
            // halves of the returned pair, so a list that l.A replaces or changes becomes the new
            // cache.
            KeyValuePair<bool, List<ModelPart>> keyValuePair = this.l.A(this.B, this.m);
            this.b = keyValuePair.Key;
            this.m = keyValuePair.Value;
            Console.WriteLine(StringTable.GetText148());
        }
        public override void LoadEffects()
        {
            Console.WriteLine(StringTable.GetText149());
            string text = StringTable.GetText150();
            this.I = this.F.IndexOf(PathHelper.a(this.l.A().DM, PathHelper.A(this.controller.sourceTag, StringTable.GetText151())).ToLower());
            // Dn is compared with three texts in turn using ordinal, case-sensitive string
            // equality. The first match sets text to that same text. So text ends equal to Dn when
            // Dn is one of the three, and stays GetText150 otherwise, including when Dn is null.
            string variant = this.l.A().Dn;
            if (!(variant == StringTable.GetText152()))
            {
                if (!(variant == StringTable.GetText153()))
                {
                    if (variant == StringTable.GetText25())
                    {
                        text = StringTable.GetText25();
                    }
                }
                else
                {
                    text = StringTable.GetText153();
                }
            }
            else
            {
                text = StringTable.GetText152();
            }
            // Only Glow1 is checked. When it is missing, the block adds Glow1 and makes Glow2 to
            // Glow4 from it, so the presence of Glow1 stands for the whole group.
            if (!this.O.ContainsKey(EffectId.Glow1))
            {
                if (this.I == 7 || this.I == 8)
                {
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.Glow1,
                        S = new List<string> { StringTable.GetText154(), StringTable.GetText155() },
                        T = 10,
                        U = 0.05f
                    });
                    // Each clone reads the first entry of the id added on the line before: Glow2
                    // copies Glow1, Glow3 copies Glow2, and Glow4 copies Glow3. The code relies on
                    // the n.A call above having produced an O entry for Glow1. Reordering these
                    // lines would read an id not added yet. The cast is needed because Clone
                    // returns object.
                    this.n.A(EffectId.Glow2, (EffectInstance)this.O[EffectId.Glow1][0].Clone());
                    this.n.A(EffectId.Glow3, (EffectInstance)this.O[EffectId.Glow2][0].Clone());
                    this.n.A(EffectId.Glow4, (EffectInstance)this.O[EffectId.Glow3][0].Clone());
                }
                else
                {
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.Glow1,
                        S = new List<string> { StringTable.GetText156(), StringTable.GetText157() },
                        T = 10,
                        U = 0.05f
                    });
                    // Same chain as the 7/8 branch, starting from the other Glow1 definition.
                    this.n.A(EffectId.Glow2, (EffectInstance)this.O[EffectId.Glow1][0].Clone());
                    this.n.A(EffectId.Glow3, (EffectInstance)this.O[EffectId.Glow2][0].Clone());
                    this.n.A(EffectId.Glow4, (EffectInstance)this.O[EffectId.Glow3][0].Clone());
                }
            }
            // The six sweeps share three S pairs: Sweep1 and 4, Sweep2 and 3, and Sweep5 and 6. In
            // each pair the later id sets s = true. All use T 15 and leave U unset.
            if (!this.O.ContainsKey(EffectId.Sweep1))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Sweep1,
                    S = new List<string> { StringTable.GetText158(), StringTable.GetText159() },
                    T = 15
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Sweep2,
                    S = new List<string> { StringTable.GetText160(), StringTable.GetText161() },
                    T = 15
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Sweep3,
                    S = new List<string> { StringTable.GetText160(), StringTable.GetText161() },
                    s = true,
                    T = 15
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Sweep4,
                    S = new List<string> { StringTable.GetText158(), StringTable.GetText159() },
                    s = true,
                    T = 15
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Sweep5,
                    S = new List<string> { StringTable.GetText162(), StringTable.GetText163() },
                    T = 15
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Sweep6,
                    S = new List<string> { StringTable.GetText162(), StringTable.GetText163() },
                    s = true,
                    T = 15
                });
            }
            // Same pairing as the sweeps. Indicators 1 and 4 share texts 164/165, 2 and 3 share
            // 166/167, and the later of each pair sets s = true. All use T 5.
            if (!this.O.ContainsKey(EffectId.Indicator1))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Indicator1,
                    S = new List<string> { StringTable.GetText164(), StringTable.GetText165() },
                    T = 5
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Indicator2,
                    S = new List<string> { StringTable.GetText166(), StringTable.GetText167() },
                    T = 5
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Indicator3,
                    S = new List<string> { StringTable.GetText166(), StringTable.GetText167() },
                    s = true,
                    T = 5
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Indicator4,
                    S = new List<string> { StringTable.GetText164(), StringTable.GetText165() },
                    s = true,
                    T = 5
                });
            }
            // Every spinner shares S, T 4 and U 0.02 and differs only in its u point set. Spinner1
            // and Spinner4 have four keys (0, 0.25, 0.5, 1), while Spinner2 and Spinner3 have
            // three. Spinners 1 and 2 sit at negative x and 3 and 4 at positive x.
            if (!this.O.ContainsKey(EffectId.Spinner1))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Spinner1,
                    S = new List<string> { StringTable.GetText168(), StringTable.GetText169() },
                    T = 4,
                    U = 0.02f,
                    u = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-22.322, -1.727, 0.0) },
                        { 0.25f, new Point3D(-22.533, -1.048, 0.0) },
                        { 0.5f, new Point3D(-22.698, -0.357, 0.0) },
                        { 1, new Point3D(-22.879, 1.065, 0.0) }
                    }
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Spinner2,
                    S = new List<string> { StringTable.GetText168(), StringTable.GetText169() },
                    T = 4,
                    U = 0.02f,
                    u = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-13.261, -1.737, 0.0) },
                        { 0.5f, new Point3D(-13.38, -1.653, 0.0) },
                        { 1, new Point3D(-13.498, -1.561, 0.0) }
                    }
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Spinner3,
                    S = new List<string> { StringTable.GetText168(), StringTable.GetText169() },
                    T = 4,
                    U = 0.02f,
                    u = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(10.413, -1.862, 0.0) },
                        { 0.5f, new Point3D(10.545, -1.901, 0.0) },
                        { 1, new Point3D(10.674, -1.933, 0.0) }
                    }
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Spinner4,
                    S = new List<string> { StringTable.GetText168(), StringTable.GetText169() },
                    T = 4,
                    U = 0.02f,
                    u = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(19.477, -1.615, 0.0) },
                        { 0.25f, new Point3D(19.687, -1.167, 0.0) },
                        { 0.5f, new Point3D(19.868, -0.708, 0.0) },
                        { 1, new Point3D(20.144, 0.259, 0.0) }
                    }
                });
            }
            // MarkerA1 and MarkerA2 each have their own guard, unlike most groups here, so either
            // one can be added while the other already exists.
            if (!this.O.ContainsKey(EffectId.MarkerA1))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.MarkerA1,
                    S = new List<string> { StringTable.GetText170(), StringTable.GetText171() },
                    T = 10
                });
            }
            if (!this.O.ContainsKey(EffectId.MarkerA2))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.MarkerA2,
                    S = new List<string> { StringTable.GetText172(), StringTable.GetText173() },
                    T = 10
                });
            }
            // These two clones sit outside any guard, so they run on every LoadEffects call: A3
            // copies A2 and A4 copies A1. Both reads expect O to hold MarkerA2 and MarkerA1 by
            // now, which the guarded blocks above provide when those ids were missing.
            this.n.A(EffectId.MarkerA3, (EffectInstance)this.O[EffectId.MarkerA2][0].Clone());
            this.n.A(EffectId.MarkerA4, (EffectInstance)this.O[EffectId.MarkerA1][0].Clone());
            if (!this.O.ContainsKey(EffectId.MarkerB1))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.MarkerB1,
                    S = new List<string> { StringTable.GetText174(), StringTable.GetText175() },
                    T = 10
                });
            }
            if (!this.O.ContainsKey(EffectId.MarkerB2))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.MarkerB2,
                    S = new List<string> { StringTable.GetText176(), StringTable.GetText177() },
                    T = 10
                });
            }
            // Same unguarded pattern for the B markers: B3 copies B2 and B4 copies B1, on every
            // call.
            this.n.A(EffectId.MarkerB3, (EffectInstance)this.O[EffectId.MarkerB2][0].Clone());
            this.n.A(EffectId.MarkerB4, (EffectInstance)this.O[EffectId.MarkerB1][0].Clone());
            if (!this.O.ContainsKey(EffectId.HeadlightA1))
            {
                if (this.I == 7 || this.I == 8)
                {
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.HeadlightA1,
                        S = new List<string> { StringTable.GetText178(), StringTable.GetText179() },
                        T = 20,
                        U = 0.05f
                    });
                    // A Clone chain as with Glow: A2 copies A1, A3 copies A2, A4 copies A3. The B
                    // chain below follows the same order.
                    this.n.A(EffectId.HeadlightA2, (EffectInstance)this.O[EffectId.HeadlightA1][0].Clone());
                    this.n.A(EffectId.HeadlightA3, (EffectInstance)this.O[EffectId.HeadlightA2][0].Clone());
                    this.n.A(EffectId.HeadlightA4, (EffectInstance)this.O[EffectId.HeadlightA3][0].Clone());
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.HeadlightB1,
                        S = new List<string> { StringTable.GetText180(), StringTable.GetText181() },
                        T = 15,
                        U = 0.05f
                    });
                    this.n.A(EffectId.HeadlightB2, (EffectInstance)this.O[EffectId.HeadlightB1][0].Clone());
                    this.n.A(EffectId.HeadlightB3, (EffectInstance)this.O[EffectId.HeadlightB2][0].Clone());
                    this.n.A(EffectId.HeadlightB4, (EffectInstance)this.O[EffectId.HeadlightB3][0].Clone());
                }
                else
                {
                    // This branch builds the same two S entries for the A and B groups, so groups
                    // A and B differ only in T.
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.HeadlightA1,
                        S = new List<string>
                        {
                            StringTable.GetText182() + text + StringTable.GetText183(),
                            StringTable.GetText182() + text + StringTable.GetText184()
                        },
                        T = 20,
                        U = 0.05f
                    });
                    this.n.A(EffectId.HeadlightA2, (EffectInstance)this.O[EffectId.HeadlightA1][0].Clone());
                    this.n.A(EffectId.HeadlightA3, (EffectInstance)this.O[EffectId.HeadlightA2][0].Clone());
                    this.n.A(EffectId.HeadlightA4, (EffectInstance)this.O[EffectId.HeadlightA3][0].Clone());
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.HeadlightB1,
                        S = new List<string>
                        {
                            StringTable.GetText182() + text + StringTable.GetText183(),
                            StringTable.GetText182() + text + StringTable.GetText184()
                        },
                        T = 15,
                        U = 0.05f
                    });
                    this.n.A(EffectId.HeadlightB2, (EffectInstance)this.O[EffectId.HeadlightB1][0].Clone());
                    this.n.A(EffectId.HeadlightB3, (EffectInstance)this.O[EffectId.HeadlightB2][0].Clone());
                    this.n.A(EffectId.HeadlightB4, (EffectInstance)this.O[EffectId.HeadlightB3][0].Clone());
                }
            }
            // Beams A2–A4 and C2–C4 are Clone chains from A1 and C1. Groups B and D each use two
            // definitions, with s = true on the third, and clone the second and fourth from them.
            // The two centre beams are separate definitions with the same S and T.
            if (!this.O.ContainsKey(EffectId.BeamA1))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.BeamA1,
                    S = new List<string> { StringTable.GetText185(), StringTable.GetText186() },
                    T = 15
                });
                this.n.A(EffectId.BeamA2, (EffectInstance)this.O[EffectId.BeamA1][0].Clone());
                this.n.A(EffectId.BeamA3, (EffectInstance)this.O[EffectId.BeamA2][0].Clone());
                this.n.A(EffectId.BeamA4, (EffectInstance)this.O[EffectId.BeamA3][0].Clone());
                this.n.A(new EffectDefinition
                {
                    q = EffectId.BeamB1,
                    S = new List<string> { StringTable.GetText187(), StringTable.GetText188() },
                    T = 15
                });
                this.n.A(EffectId.BeamB2, (EffectInstance)this.O[EffectId.BeamB1][0].Clone());
                // Defined rather than cloned because it sets s = true. B4 then clones B3, just as
                // B2 clones B1.
                this.n.A(new EffectDefinition
                {
                    q = EffectId.BeamB3,
                    S = new List<string> { StringTable.GetText187(), StringTable.GetText188() },
                    s = true,
                    T = 15
                });
                this.n.A(EffectId.BeamB4, (EffectInstance)this.O[EffectId.BeamB3][0].Clone());
                this.n.A(new EffectDefinition
                {
                    q = EffectId.BeamC1,
                    S = new List<string> { StringTable.GetText189(), StringTable.GetText190() },
                    T = 15
                });
                this.n.A(EffectId.BeamC2, (EffectInstance)this.O[EffectId.BeamC1][0].Clone());
                this.n.A(EffectId.BeamC3, (EffectInstance)this.O[EffectId.BeamC2][0].Clone());
                this.n.A(EffectId.BeamC4, (EffectInstance)this.O[EffectId.BeamC3][0].Clone());
                this.n.A(new EffectDefinition
                {
                    q = EffectId.BeamD1,
                    S = new List<string> { StringTable.GetText191(), StringTable.GetText192() },
                    T = 15
                });
                this.n.A(EffectId.BeamD2, (EffectInstance)this.O[EffectId.BeamD1][0].Clone());
                // Mirrors the B group: D3 is a definition with s = true, and D4 clones it.
                this.n.A(new EffectDefinition
                {
                    q = EffectId.BeamD3,
                    S = new List<string> { StringTable.GetText191(), StringTable.GetText192() },
                    T = 15,
                    s = true
                });
                this.n.A(EffectId.BeamD4, (EffectInstance)this.O[EffectId.BeamD3][0].Clone());
                this.n.A(new EffectDefinition
                {
                    q = EffectId.BeamCenterA,
                    S = new List<string> { StringTable.GetText193(), StringTable.GetText194() },
                    T = 15
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.BeamCenterB,
                    S = new List<string> { StringTable.GetText193(), StringTable.GetText194() },
                    T = 15
                });
            }
            if (!this.O.ContainsKey(EffectId.MainLeft))
            {
                if (this.I == 7 || this.I == 8)
                {
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.MainLeft,
                        S = new List<string> { StringTable.GetText195(), StringTable.GetText196() },
                        T = 50
                    });
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.MainRight,
                        S = new List<string> { StringTable.GetText195(), StringTable.GetText196() },
                        s = true,
                        T = 50
                    });
                }
                else
                {
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.MainLeft,
                        S = new List<string> { StringTable.GetText197(), StringTable.GetText198() },
                        T = 50
                    });
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.MainRight,
                        S = new List<string> { StringTable.GetText197(), StringTable.GetText198() },
                        s = true,
                        T = 50
                    });
                }
                this.n.A(new EffectDefinition
                {
                    q = EffectId.MainCenter,
                    S = new List<string> { StringTable.GetText199(), StringTable.GetText200() },
                    T = 15
                });
            }
            // RearRight repeats RearLeft's S and T and adds s = true, the same left/right pattern
            // used by most pairs here.
            if (!this.O.ContainsKey(EffectId.RearLeft))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.RearLeft,
                    S = new List<string> { StringTable.GetText201(), StringTable.GetText202() },
                    T = 15
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.RearRight,
                    S = new List<string> { StringTable.GetText201(), StringTable.GetText202() },
                    s = true,
                    T = 15
                });
            }
            // Both Secondary entries use T 10 and U 0.02. SecondaryLeft later gets a two-key point
            // set in ApplyModelOffsets.
            if (!this.O.ContainsKey(EffectId.SecondaryLeft))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.SecondaryLeft,
                    S = new List<string> { StringTable.GetText203(), StringTable.GetText204() },
                    T = 10,
                    U = 0.02f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.SecondaryRight,
                    S = new List<string> { StringTable.GetText203(), StringTable.GetText204() },
                    T = 10,
                    s = true,
                    U = 0.02f
                });
            }
            // BarLeft and BarRight use different S pairs (205/206 and 207/208), unlike most
            // left/right pairs here, which share one. BarCenter has U 0.05, against 0.015 for the
            // two sides.
            if (!this.O.ContainsKey(EffectId.BarLeft))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.BarLeft,
                    S = new List<string> { StringTable.GetText205(), StringTable.GetText206() },
                    T = 6,
                    U = 0.015f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.BarRight,
                    S = new List<string> { StringTable.GetText207(), StringTable.GetText208() },
                    T = 6,
                    s = true,
                    U = 0.015f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.BarCenter,
                    S = new List<string> { StringTable.GetText209(), StringTable.GetText210() },
                    T = 6,
                    U = 0.05f
                });
            }
            // t is derived from l.A().D(), which is called once per definition: TopLeft gets
            // D()-1, TopRight D()-2 and TopCenter D()-3. If D() returned 10, they would be 9, 8
            // and 7. A D() below 3 gives negative values, and nothing here clamps them.
            if (!this.O.ContainsKey(EffectId.TopLeft))
            {
                if (this.I == 7 || this.I == 8)
                {
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.TopLeft,
                        S = new List<string> { StringTable.GetText211(), StringTable.GetText212() },
                        T = 6,
                        t = this.l.A().D() - 1,
                        U = 0.015f
                    });
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.TopRight,
                        S = new List<string> { StringTable.GetText211(), StringTable.GetText212() },
                        T = 6,
                        s = true,
                        t = this.l.A().D() - 2,
                        U = 0.015f
                    });
                }
                else
                {
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.TopLeft,
                        S = new List<string> { StringTable.GetText213(), StringTable.GetText214() },
                        T = 6,
                        t = this.l.A().D() - 1,
                        U = 0.015f
                    });
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.TopRight,
                        S = new List<string> { StringTable.GetText213(), StringTable.GetText214() },
                        T = 6,
                        s = true,
                        t = this.l.A().D() - 2,
                        U = 0.015f
                    });
                }
                // TopCenter is added after either branch and leaves U unset, unlike TopLeft and
                // TopRight.
                this.n.A(new EffectDefinition
                {
                    q = EffectId.TopCenter,
                    S = new List<string> { StringTable.GetText215(), StringTable.GetText216() },
                    T = 6,
                    t = this.l.A().D() - 3
                });
            }
            // TopRearA and TopRearB use separate S pairs, with t at D()-1 and D()-2 like TopLeft
            // and TopRight.
            if (!this.O.ContainsKey(EffectId.TopRearA))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.TopRearA,
                    S = new List<string> { StringTable.GetText217(), StringTable.GetText218() },
                    T = 6,
                    t = this.l.A().D() - 1
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.TopRearB,
                    S = new List<string> { StringTable.GetText219(), StringTable.GetText220() },
                    T = 6,
                    t = this.l.A().D() - 2
                });
            }
            // Three left/right pairs (Front, FrontCenter and FrontLow), each sharing S and T 6,
            // with s = true on the second member. FrontCenterB is defined here but
            // ApplyModelOffsets sets no points for it.
            if (!this.O.ContainsKey(EffectId.FrontLeft))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.FrontLeft,
                    S = new List<string> { StringTable.GetText221(), StringTable.GetText222() },
                    T = 6
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.FrontRight,
                    S = new List<string> { StringTable.GetText221(), StringTable.GetText222() },
                    T = 6,
                    s = true
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.FrontCenterA,
                    S = new List<string> { StringTable.GetText223(), StringTable.GetText224() },
                    T = 6
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.FrontCenterB,
                    S = new List<string> { StringTable.GetText223(), StringTable.GetText224() },
                    T = 6,
                    s = true
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.FrontLowLeft,
                    S = new List<string> { StringTable.GetText225(), StringTable.GetText226() },
                    T = 6
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.FrontLowRight,
                    S = new List<string> { StringTable.GetText225(), StringTable.GetText226() },
                    T = 6,
                    s = true
                });
            }
            // FlashRight repeats FlashLeft's S and T 10 and adds s = true.
            if (!this.O.ContainsKey(EffectId.FlashLeft))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.FlashLeft,
                    S = new List<string> { StringTable.GetText227(), StringTable.GetText228() },
                    T = 10
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.FlashRight,
                    S = new List<string> { StringTable.GetText227(), StringTable.GetText228() },
                    T = 10,
                    s = true
                });
            }
            // Strips 1 have two S texts and strips 2 to 7 have four. T is 15 for strips 1–4 and 10
            // for 5–7, and every strip uses U 0.05.
            if (!this.O.ContainsKey(EffectId.StripLeft1))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripLeft1,
                    S = new List<string> { StringTable.GetText229(), StringTable.GetText230() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripLeft2,
                    S = new List<string> { StringTable.GetText231(), StringTable.GetText232(), StringTable.GetText233(), StringTable.GetText234() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripLeft3,
                    S = new List<string> { StringTable.GetText235(), StringTable.GetText236(), StringTable.GetText237(), StringTable.GetText238() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripLeft4,
                    S = new List<string> { StringTable.GetText239(), StringTable.GetText240(), StringTable.GetText241(), StringTable.GetText242() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripLeft5,
                    S = new List<string> { StringTable.GetText243(), StringTable.GetText244(), StringTable.GetText245(), StringTable.GetText246() },
                    T = 10,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripLeft6,
                    S = new List<string> { StringTable.GetText247(), StringTable.GetText248(), StringTable.GetText249(), StringTable.GetText250() },
                    T = 10,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripLeft7,
                    S = new List<string> { StringTable.GetText251(), StringTable.GetText252(), StringTable.GetText253(), StringTable.GetText254() },
                    T = 10,
                    U = 0.05f
                });
                // The right strips repeat the left definitions one to one, adding s = true to
                // each.
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripRight1,
                    S = new List<string> { StringTable.GetText229(), StringTable.GetText230() },
                    T = 15,
                    s = true,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripRight2,
                    S = new List<string> { StringTable.GetText231(), StringTable.GetText232(), StringTable.GetText233(), StringTable.GetText234() },
                    T = 15,
                    s = true,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripRight3,
                    S = new List<string> { StringTable.GetText235(), StringTable.GetText236(), StringTable.GetText237(), StringTable.GetText238() },
                    T = 15,
                    s = true,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripRight4,
                    S = new List<string> { StringTable.GetText239(), StringTable.GetText240(), StringTable.GetText241(), StringTable.GetText242() },
                    T = 15,
                    s = true,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripRight5,
                    S = new List<string> { StringTable.GetText243(), StringTable.GetText244(), StringTable.GetText245(), StringTable.GetText246() },
                    T = 10,
                    s = true,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripRight6,
                    S = new List<string> { StringTable.GetText247(), StringTable.GetText248(), StringTable.GetText249(), StringTable.GetText250() },
                    T = 10,
                    s = true,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.StripRight7,
                    S = new List<string> { StringTable.GetText251(), StringTable.GetText252(), StringTable.GetText253(), StringTable.GetText254() },
                    T = 10,
                    s = true,
                    U = 0.05f
                });
            }
            // RingA2–A4 all clone RingA1 directly rather than chaining, and B2–B4 likewise clone
            // B1. Since A1 and B1 share S, T and U, the A and B groups start out identical.
            if (!this.O.ContainsKey(EffectId.RingA1))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.RingA1,
                    S = new List<string> { StringTable.GetText255(), StringTable.GetText256() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(EffectId.RingA2, (EffectInstance)this.O[EffectId.RingA1][0].Clone());
                this.n.A(EffectId.RingA3, (EffectInstance)this.O[EffectId.RingA1][0].Clone());
                this.n.A(EffectId.RingA4, (EffectInstance)this.O[EffectId.RingA1][0].Clone());
                this.n.A(new EffectDefinition
                {
                    q = EffectId.RingB1,
                    S = new List<string> { StringTable.GetText255(), StringTable.GetText256() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(EffectId.RingB2, (EffectInstance)this.O[EffectId.RingB1][0].Clone());
                this.n.A(EffectId.RingB3, (EffectInstance)this.O[EffectId.RingB1][0].Clone());
                this.n.A(EffectId.RingB4, (EffectInstance)this.O[EffectId.RingB1][0].Clone());
                if (this.I == 7 || this.I == 8)
                {
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.RingC1,
                        S = new List<string> { StringTable.GetText257(), StringTable.GetText258() },
                        T = 15,
                        U = 0.05f
                    });
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.RingC3,
                        S = new List<string> { StringTable.GetText257(), StringTable.GetText258() },
                        T = 15,
                        U = 0.05f
                    });
                    this.n.A(EffectId.RingC2, (EffectInstance)this.O[EffectId.RingC1][0].Clone());
                    this.n.A(EffectId.RingC4, (EffectInstance)this.O[EffectId.RingC3][0].Clone());
                }
                else
                {
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.RingC1,
                        S = new List<string> { StringTable.GetText259(), StringTable.GetText260() },
                        T = 15,
                        U = 0.05f
                    });
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.RingC3,
                        S = new List<string> { StringTable.GetText259(), StringTable.GetText260() },
                        T = 15,
                        s = true,
                        U = 0.05f
                    });
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.RingC2,
                        S = new List<string> { StringTable.GetText261(), StringTable.GetText262() },
                        T = 15,
                        U = 0.05f
                    });
                    this.n.A(new EffectDefinition
                    {
                        q = EffectId.RingC4,
                        S = new List<string> { StringTable.GetText261(), StringTable.GetText262() },
                        T = 15,
                        s = true,
                        U = 0.05f
                    });
                }
            }
            // GroundLight2 to 4 clone GroundLight1 directly, while GroundLightFront gets its own S
            // texts. ApplyModelOffsets later spreads the four clones across x from -5.4 to 5.4.
            if (!this.O.ContainsKey(EffectId.GroundLight1))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.GroundLight1,
                    S = new List<string> { StringTable.GetText263(), StringTable.GetText264() },
                    T = 10
                });
                this.n.A(EffectId.GroundLight2, (EffectInstance)this.O[EffectId.GroundLight1][0].Clone());
                this.n.A(EffectId.GroundLight3, (EffectInstance)this.O[EffectId.GroundLight1][0].Clone());
                this.n.A(EffectId.GroundLight4, (EffectInstance)this.O[EffectId.GroundLight1][0].Clone());
                this.n.A(new EffectDefinition
                {
                    q = EffectId.GroundLightFront,
                    S = new List<string> { StringTable.GetText265(), StringTable.GetText266() },
                    T = 10
                });
            }
            // FloorLight1 spawns clones 2, 5 and 6, and FloorLight3, with s = true, spawns 4, 7
            // and 8. So ids 1, 2, 5 and 6 share one definition and 3, 4, 7 and 8 the other.
            // ApplyModelOffsets later gives the first set negative x and the second positive x.
            if (!this.O.ContainsKey(EffectId.FloorLightFront))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.FloorLightFront,
                    S = new List<string> { StringTable.GetText267(), StringTable.GetText268() },
                    T = 10
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.FloorLight1,
                    S = new List<string> { StringTable.GetText269(), StringTable.GetText270() },
                    T = 10
                });
                this.n.A(EffectId.FloorLight2, (EffectInstance)this.O[EffectId.FloorLight1][0].Clone());
                this.n.A(EffectId.FloorLight5, (EffectInstance)this.O[EffectId.FloorLight1][0].Clone());
                this.n.A(EffectId.FloorLight6, (EffectInstance)this.O[EffectId.FloorLight1][0].Clone());
                this.n.A(new EffectDefinition
                {
                    q = EffectId.FloorLight3,
                    S = new List<string> { StringTable.GetText269(), StringTable.GetText270() },
                    T = 10,
                    s = true
                });
                this.n.A(EffectId.FloorLight4, (EffectInstance)this.O[EffectId.FloorLight3][0].Clone());
                this.n.A(EffectId.FloorLight7, (EffectInstance)this.O[EffectId.FloorLight3][0].Clone());
                this.n.A(EffectId.FloorLight8, (EffectInstance)this.O[EffectId.FloorLight3][0].Clone());
            }
            // Both underglow entries use T 10, and the right one adds s = true. ApplyModelOffsets
            // then gives both the same point.
            if (!this.O.ContainsKey(EffectId.UnderglowLeft))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.UnderglowLeft,
                    S = new List<string> { StringTable.GetText271(), StringTable.GetText272() },
                    T = 10
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.UnderglowRight,
                    S = new List<string> { StringTable.GetText271(), StringTable.GetText272() },
                    T = 10,
                    s = true
                });
            }
            // Each of the ten blades gets its own S pair with T 15. Blade10 alone leaves U unset,
            // so it keeps EffectDefinition's default U.
            if (!this.O.ContainsKey(EffectId.Blade1))
            {
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Blade1,
                    S = new List<string> { StringTable.GetText273(), StringTable.GetText274() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Blade2,
                    S = new List<string> { StringTable.GetText275(), StringTable.GetText276() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Blade3,
                    S = new List<string> { StringTable.GetText277(), StringTable.GetText278() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Blade4,
                    S = new List<string> { StringTable.GetText279(), StringTable.GetText280() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Blade5,
                    S = new List<string> { StringTable.GetText281(), StringTable.GetText282() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Blade6,
                    S = new List<string> { StringTable.GetText283(), StringTable.GetText284() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Blade7,
                    S = new List<string> { StringTable.GetText285(), StringTable.GetText286() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Blade8,
                    S = new List<string> { StringTable.GetText287(), StringTable.GetText288() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Blade9,
                    S = new List<string> { StringTable.GetText289(), StringTable.GetText290() },
                    T = 15,
                    U = 0.05f
                });
                this.n.A(new EffectDefinition
                {
                    q = EffectId.Blade10,
                    S = new List<string> { StringTable.GetText291(), StringTable.GetText292() },
                    T = 15
                });
            }
            // This call reads I, set at the top of this method, and O entries for ids from nearly
            // every group above. It must therefore stay after all the guarded blocks.
            // base.LoadEffects runs last, once positions and controller values are in place.
            this.ApplyModelOffsets();
            base.LoadEffects();
        }
        /// <summary>
        /// RunUpdate is only wrapped in an Action and passed to A; this method does not call it. If
        /// that action runs before Initialize, RunUpdate dereferences a null controller.
        /// </summary>
        public override void ScheduleUpdate()
        {
            this.A(new Action(this.RunUpdate));
        }
        private void ApplyModelOffsets()
        {
            if (this.I >= 0 && this.I <= 6)
            {
                // For example, at key 0.5 this branch stores (0.15, 3.96, 0), while the 7/8 branch
                // stores (0.325, 4.475, 0).
                base.G = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, 0.0, 0.0) },
                    { 0.5f, new Point3D(0.15, 3.96, 0.0) },
                    { 1, new Point3D(1.15, 7.78, 0.0) }
                };
                // Left and right entries mirror x: MainLeft sits at -5.7 and MainRight at 5.7,
                // with equal y and z. Each Main* entry shares its point with the matching Front*
                // entry. RearLeft and RearRight sit only ±0.1 apart in x.
                this.O[EffectId.MainLeft][0].aX = new Point3D(-5.7, 0.16, 16.9);
                this.O[EffectId.FrontLeft][0].aX = new Point3D(-5.7, 0.16, 16.9);
                this.O[EffectId.MainCenter][0].aX = new Point3D(0.0, -1.9, 32.18);
                this.O[EffectId.FrontCenterA][0].aX = new Point3D(0.0, -2.0, 26.18);
                this.O[EffectId.MainRight][0].aX = new Point3D(5.7, 0.16, 16.9);
                this.O[EffectId.FrontRight][0].aX = new Point3D(5.7, 0.16, 16.9);
                this.O[EffectId.RearLeft][0].aX = new Point3D(-0.1, -2.25, 25.3);
                this.O[EffectId.FrontLowLeft][0].aX = new Point3D(-1.5, -2.3, 26.0);
                this.O[EffectId.RearRight][0].aX = new Point3D(0.1, -2.25, 25.3);
                this.O[EffectId.FrontLowRight][0].aX = new Point3D(1.5, -2.3, 26.0);
                this.O[EffectId.TopLeft][0].aX = new Point3D(32.0, 0.05, -13.35);
                this.O[EffectId.TopCenter][0].aX = new Point3D(0.0, 3.25, -35.8);
                this.O[EffectId.TopRearA][0].aX = new Point3D(0.0, -2.1, 5.68);
                this.O[EffectId.TopRearB][0].aX = new Point3D(0.1, 6.0, 20.58);
                this.O[EffectId.BarCenter][0].aX = new Point3D(0.0, 3.45, -36.0);
                if (this.I != 1)
                {
                    this.O[EffectId.BarLeft][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-31.835, -0.63, -13.275) },
                        { 0.5f, new Point3D(-31.58, 4.91, -13.275) },
                        { 1, new Point3D(-29.68, 10.045, -13.275) }
                    };
                }
                else
                {
                    this.O[EffectId.BarLeft][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-30.348, -0.512, -12.188) },
                        { 0.5f, new Point3D(-30.095, 4.501, -12.188) },
                        { 1, new Point3D(-28.408, 9.149, -12.188) }
                    };
                }
                // SecondaryLeft has only two keys, 0 and 1, in both model branches.
                this.O[EffectId.SecondaryLeft][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(8.55, 4.25, 37.7) },
                    { 1, new Point3D(8.55, 5.1, 37.5) }
                };
                // Dn is read again here rather than reusing LoadEffects' text. The three branches
                // set FullScale and Multiplier to 50/40, 80/80 and 170/40. A Dn that matches none
                // of them leaves those two values, plus the Glow, HeadlightB and Marker points,
                // untouched.
                string variant = this.l.A().Dn;
                if (variant == StringTable.GetText152())
                {
                    this.controller.FullScale = 50.0;
                    this.controller.Multiplier = 40.0;
                    this.O[EffectId.Glow1][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-20.895, -1.63, 0.13) },
                        { 0.5f, new Point3D(-21.4, -0.06, 0.13) },
                        { 1, new Point3D(-21.54, 1.56, 0.13) }
                    };
                    this.O[EffectId.Glow2][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-11.9, -1.695, 9.44) },
                        { 0.5f, new Point3D(-12.055, -1.695, 9.44) },
                        { 1, new Point3D(-12.235, -1.65, 9.44) }
                    };
                    this.O[EffectId.HeadlightB1][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-21.05, -1.53, -9.61) },
                        { 0.5f, new Point3D(-21.51, -0.04, -9.61) },
                        { 1, new Point3D(-21.67, 1.655, -9.61) }
                    };
                    this.O[EffectId.HeadlightB2][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-11.83, -1.65, -0.305) },
                        { 0.5f, new Point3D(-11.975, -1.61, -0.305) },
                        { 1, new Point3D(-12.135, -1.57, -0.305) }
                    };
                    // Markers A and B get identical points, mirrored in x (A1/A4 at ∓20.99, A2/A3
                    // at ∓11.9), with y at -3.9 throughout.
                    this.O[EffectId.MarkerA1][0].aX = new Point3D(-20.99, -3.9, -2.205);
                    this.O[EffectId.MarkerA2][0].aX = new Point3D(-11.9, -3.9, 6.73);
                    this.O[EffectId.MarkerA3][0].aX = new Point3D(11.9, -3.9, 6.73);
                    this.O[EffectId.MarkerA4][0].aX = new Point3D(20.99, -3.9, -2.205);
                    this.O[EffectId.MarkerB1][0].aX = new Point3D(-20.99, -3.9, -2.205);
                    this.O[EffectId.MarkerB2][0].aX = new Point3D(-11.9, -3.9, 6.73);
                    this.O[EffectId.MarkerB3][0].aX = new Point3D(11.9, -3.9, 6.73);
                    this.O[EffectId.MarkerB4][0].aX = new Point3D(20.99, -3.9, -2.205);
                }
                else if (variant == StringTable.GetText153())
                {
                    this.controller.FullScale = 80.0;
                    this.controller.Multiplier = 80.0;
                    // Compared with the first variant, the Glow and HeadlightB points mostly shift
                    // z and y slightly. For example, Glow1's z moves from 0.13 to -0.155.
                    this.O[EffectId.Glow1][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-20.895, -1.775, -0.155) },
                        { 0.5f, new Point3D(-21.4, -0.165, -0.155) },
                        { 1, new Point3D(-21.54, 1.445, -0.155) }
                    };
                    this.O[EffectId.Glow2][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-11.9, -1.805, 9.15) },
                        { 0.5f, new Point3D(-12.055, -1.755, 9.15) },
                        { 1, new Point3D(-12.235, -1.755, 9.15) }
                    };
                    this.O[EffectId.HeadlightB1][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-21.05, -1.67, -9.56) },
                        { 0.5f, new Point3D(-21.455, -0.095, -9.56) },
                        { 1, new Point3D(-21.655, 1.565, -9.56) }
                    };
                    this.O[EffectId.HeadlightB2][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-11.815, -1.76, -0.35) },
                        { 0.5f, new Point3D(-12.015, -1.675, -0.35) },
                        { 1, new Point3D(-12.125, -1.63, -0.35) }
                    };
                    // Same mirrored layout as the first variant, with outer markers at z -2.755
                    // and inner ones at 6.345.
                    this.O[EffectId.MarkerA1][0].aX = new Point3D(-20.99, -3.9, -2.755);
                    this.O[EffectId.MarkerA4][0].aX = new Point3D(20.99, -3.9, -2.755);
                    this.O[EffectId.MarkerB1][0].aX = new Point3D(-20.99, -3.9, -2.755);
                    this.O[EffectId.MarkerB4][0].aX = new Point3D(20.99, -3.9, -2.755);
                    this.O[EffectId.MarkerA2][0].aX = new Point3D(-11.9, -3.9, 6.345);
                    this.O[EffectId.MarkerA3][0].aX = new Point3D(11.9, -3.9, 6.345);
                    this.O[EffectId.MarkerB2][0].aX = new Point3D(-11.9, -3.9, 6.345);
                    this.O[EffectId.MarkerB3][0].aX = new Point3D(11.9, -3.9, 6.345);
                }
                else if (variant == StringTable.GetText25())
                {
                    this.controller.FullScale = 170.0;
                    this.controller.Multiplier = 40.0;
                    this.O[EffectId.Glow1][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-20.82, -1.74, -0.09) },
                        { 0.5f, new Point3D(-21.32, -0.2, -0.09) },
                        { 1, new Point3D(-21.54, 1.415, -0.09) }
                    };
                    this.O[EffectId.Glow2][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-11.9, -1.695, 8.805) },
                        { 0.5f, new Point3D(-11.99, -1.695, 8.805) },
                        { 1, new Point3D(-12.2, -1.65, 8.805) }
                    };
                    // Only this variant sets Spinner points here. Its sets use a 0.15 key where
                    // the u sets given in LoadEffects use 0.25, and add z -4.88 or 3.94.
                    this.O[EffectId.Spinner1][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-22.255, -1.96, -4.88) },
                        { 0.15f, new Point3D(-22.435, -1.41, -4.88) },
                        { 0.5f, new Point3D(-22.755, -0.095, -4.88) },
                        { 1, new Point3D(-22.9, 1.85, -4.88) }
                    };
                    this.O[EffectId.Spinner2][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-13.21, -1.77, 3.94) },
                        { 0.5f, new Point3D(-13.38, -1.65, 3.94) },
                        { 1, new Point3D(-13.535, -1.525, 3.94) }
                    };
                    this.O[EffectId.Spinner3][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(10.36, -1.845, 3.94) },
                        { 0.5f, new Point3D(10.545, -1.9, 3.94) },
                        { 1, new Point3D(10.71, -1.94, 3.94) }
                    };
                    this.O[EffectId.Spinner4][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(19.4, -1.775, -4.88) },
                        { 0.15f, new Point3D(19.66, -1.255, -4.88) },
                        { 0.5f, new Point3D(19.935, -0.54, -4.88) },
                        { 1, new Point3D(20.255, 0.79, -4.88) }
                    };
                    this.O[EffectId.HeadlightB1][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-21.05, -1.67, -9.56) },
                        { 0.5f, new Point3D(-21.455, -0.095, -9.56) },
                        { 1, new Point3D(-21.655, 1.565, -9.56) }
                    };
                    this.O[EffectId.HeadlightB2][0].aw = new Dictionary<float, Point3D>
                    {
                        { 0, new Point3D(-11.815, -1.58, -0.735) },
                        { 0.5f, new Point3D(-12.015, -1.54, -0.735) },
                        { 1, new Point3D(-12.125, -1.54, -0.735) }
                    };
                    this.O[EffectId.MarkerA2][0].aX = new Point3D(-11.9, -3.9, 5.9);
                    this.O[EffectId.MarkerA3][0].aX = new Point3D(11.9, -3.9, 5.9);
                    this.O[EffectId.MarkerB2][0].aX = new Point3D(-11.9, -3.9, 5.9);
                    this.O[EffectId.MarkerB3][0].aX = new Point3D(11.9, -3.9, 5.9);
                    this.O[EffectId.MarkerA1][0].aX = new Point3D(-20.99, -3.9, -2.725);
                    this.O[EffectId.MarkerA4][0].aX = new Point3D(20.99, -3.9, -2.725);
                    this.O[EffectId.MarkerB1][0].aX = new Point3D(-20.99, -3.9, -2.725);
                    this.O[EffectId.MarkerB4][0].aX = new Point3D(20.99, -3.9, -2.725);
                }
                // From here the 0–6 block applies whatever Dn is.
                this.O[EffectId.RingA1][0].aX = new Point3D(-11.445, -0.645, -7.139);
                this.O[EffectId.RingA2][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(-20.92, 0.0, -13.255) },
                    { 0.5f, new Point3D(-20.92, 1.14, -13.225) },
                    { 1, new Point3D(-20.92, 2.73, -13.225) }
                };
                this.O[EffectId.RingA3][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(-33.055, 0.66, -20.43) },
                    { 0.5f, new Point3D(-32.225, 6.79, -20.43) },
                    { 1, new Point3D(-29.555, 11.765, -20.43) }
                };
                this.O[EffectId.RingA4][0].aX = new Point3D(-11.05, 4.93, -40.81);
                this.O[EffectId.RingC1][0].aX = new Point3D(-12.79, 1.04, 0.265);
                this.O[EffectId.RingC2][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(-22.17, 0.685, -8.465) },
                    { 0.5f, new Point3D(-22.17, 2.655, -8.465) },
                    { 1, new Point3D(-21.79, 4.435, -8.465) }
                };
                this.O[EffectId.GroundLight1][0].aX = new Point3D(-5.4, -4.1, -4.0);
                this.O[EffectId.GroundLight2][0].aX = new Point3D(-2.05, -4.1, -7.0);
                this.O[EffectId.GroundLight3][0].aX = new Point3D(2.05, -4.1, -7.0);
                this.O[EffectId.GroundLight4][0].aX = new Point3D(5.4, -4.1, -4.0);
                this.O[EffectId.GroundLightFront][0].aX = new Point3D(0.0, -4.1, 21.166);
                // Blade1 has seven keys. Keys 0 and 0.14 map to the same point, and x stays 0, as
                // in every Blade set here.
                this.O[EffectId.Blade1][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, 1.9, 1.59) },
                    { 0.14f, new Point3D(0.0, 1.9, 1.59) },
                    { 0.64f, new Point3D(0.0, 1.27, 0.31) },
                    { 0.73f, new Point3D(0.0, 1.13, 0.255) },
                    { 0.83f, new Point3D(0.0, 0.84, 0.075) },
                    { 0.9f, new Point3D(0.0, 0.415, 0.17) },
                    { 1, new Point3D(0.0, 0.035, 0.005) }
                };
                this.O[EffectId.Blade2][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, 1.4, 1.1) },
                    { 0.14f, new Point3D(0.0, 1.4, 1.1) },
                    { 0.64f, new Point3D(0.0, 0.875, 0.18) },
                    { 0.73f, new Point3D(0.0, 0.825, 0.18) },
                    { 0.83f, new Point3D(0.0, 0.56, 0.1) },
                    { 0.9f, new Point3D(0.0, 0.22, 0.18) },
                    { 1, new Point3D(0.0, -0.045, 0.04) }
                };
                // Blade3, Blade4, Blade7 and Blade8 change only y. For example, Blade3 goes -0.5,
                // 1.5, 3.9 across keys 0, 0.5 and 1. The 7/8 branch repeats these four sets
                // exactly.
                this.O[EffectId.Blade3][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, -0.5, 0.0) },
                    { 0.5f, new Point3D(0.0, 1.5, 0.0) },
                    { 1, new Point3D(0.0, 3.9, 0.0) }
                };
                this.O[EffectId.Blade4][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, -0.82, 0.0) },
                    { 0.5f, new Point3D(0.0, 2.43, 0.0) },
                    { 1, new Point3D(0.0, 6.248, 0.0) }
                };
                this.O[EffectId.Blade7][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, -0.45, 0.0) },
                    { 0.5f, new Point3D(0.0, 1.51, 0.0) },
                    { 1, new Point3D(0.0, 2.645, 0.0) }
                };
                this.O[EffectId.Blade8][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, -0.8, 0.0) },
                    { 0.5f, new Point3D(0.0, 2.224, 0.0) },
                    { 1, new Point3D(0.0, 5.67, 0.0) }
                };
                // Blade9 sits at z -33.8 in this branch and -35.3 in the 7/8 branch. Blade10 is at
                // the origin in both.
                this.O[EffectId.Blade9][0].aX = new Point3D(0.0, 1.052, -33.8);
                this.O[EffectId.Blade10][0].aX = new Point3D(0.0, 0.0, 0.0);
                // The eight FloorLight points match the 7/8 branch exactly. Only FloorLightFront's
                // z differs: 22.345 here against 26.485.
                this.O[EffectId.FloorLightFront][0].aX = new Point3D(0.0, -5.0, 22.345);
                this.O[EffectId.FloorLight1][0].aX = new Point3D(-5.4, -9.0, -3.105);
                this.O[EffectId.FloorLight2][0].aX = new Point3D(-5.4, -9.0, -1.652);
                this.O[EffectId.FloorLight3][0].aX = new Point3D(5.4, -9.0, -3.105);
                this.O[EffectId.FloorLight4][0].aX = new Point3D(5.4, -9.0, -1.652);
                this.O[EffectId.FloorLight5][0].aX = new Point3D(-2.039, -9.0, -6.096);
                this.O[EffectId.FloorLight6][0].aX = new Point3D(-2.039, -9.0, -4.7);
                this.O[EffectId.FloorLight7][0].aX = new Point3D(2.039, -9.0, -6.096);
                this.O[EffectId.FloorLight8][0].aX = new Point3D(2.039, -9.0, -4.7);
            }
            else if (this.I == 7 || this.I == 8)
            {
                // Sets FullScale 170 and Multiplier 20 whatever Dn is. None of the Dn-specific
                // sub-cases of the 0–6 branch apply here.
                this.controller.FullScale = 170.0;
                this.controller.Multiplier = 20.0;
                base.G = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, 0.0, 0.0) },
                    { 0.5f, new Point3D(0.325, 4.475, 0.0) },
                    { 1, new Point3D(1.735, 8.64, 0.0) }
                };
                // Main and Front pairs sit at ±4.325 instead of ±5.7, and several z values move
                // forward. For example, MainCenter moves from 32.18 to 36.26 and GroundLightFront
                // from 21.166 to 24.915.
                this.O[EffectId.MainLeft][0].aX = new Point3D(-4.325, 0.065, 18.265);
                this.O[EffectId.FrontLeft][0].aX = new Point3D(-4.325, 0.065, 18.265);
                this.O[EffectId.MainCenter][0].aX = new Point3D(0.0, -1.9, 36.26);
                this.O[EffectId.FrontCenterA][0].aX = new Point3D(0.0, -2.11, 31.1);
                this.O[EffectId.MainRight][0].aX = new Point3D(4.325, 0.065, 18.265);
                this.O[EffectId.FrontRight][0].aX = new Point3D(4.325, 0.065, 18.265);
                this.O[EffectId.RearLeft][0].aX = new Point3D(-0.1, -2.25, 29.39);
                this.O[EffectId.FrontLowLeft][0].aX = new Point3D(-1.69, -2.25, 30.26);
                this.O[EffectId.RearRight][0].aX = new Point3D(0.1, -2.25, 29.39);
                this.O[EffectId.FrontLowRight][0].aX = new Point3D(1.69, -2.25, 30.26);
                this.O[EffectId.TopLeft][0].aX = new Point3D(33.04, -0.215, -15.29);
                this.O[EffectId.TopCenter][0].aX = new Point3D(0.0, 3.25, -37.24);
                this.O[EffectId.TopRearA][0].aX = new Point3D(0.0, -2.1, 5.685);
                this.O[EffectId.TopRearB][0].aX = new Point3D(0.1, 6.0, 24.31);
                this.O[EffectId.BarCenter][0].aX = new Point3D(0.0, 3.45, -37.52);
                this.O[EffectId.BarLeft][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(-33.075, 0.2, -15.25) },
                    { 0.5f, new Point3D(-32.77, 4.665, -15.25) },
                    { 1, new Point3D(-31.36, 8.88, -15.25) }
                };
                this.O[EffectId.SecondaryLeft][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(8.55, 4.25, 39.225) },
                    { 1, new Point3D(8.55, 5.1, 38.965) }
                };
                this.O[EffectId.Glow1][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(-21.05, -1.285, 1.0) },
                    { 0.5f, new Point3D(-21.405, -0.14, 1.0) },
                    { 1, new Point3D(-21.53, 1.045, 1.0) }
                };
                this.O[EffectId.Glow2][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(-12.085, -1.49, 9.295) },
                    { 0.5f, new Point3D(-12.205, -1.48, 9.295) },
                    { 1, new Point3D(-12.315, -1.45, 9.295) }
                };
                this.O[EffectId.MarkerA1][0].aX = new Point3D(-20.99, -3.9, -1.29);
                this.O[EffectId.MarkerA2][0].aX = new Point3D(-11.9, -3.9, 6.545);
                this.O[EffectId.MarkerA3][0].aX = new Point3D(11.9, -3.9, 6.545);
                this.O[EffectId.MarkerA4][0].aX = new Point3D(20.99, -3.9, -1.29);
                this.O[EffectId.MarkerB1][0].aX = new Point3D(-20.99, -3.9, -1.29);
                this.O[EffectId.MarkerB2][0].aX = new Point3D(-11.9, -3.9, 6.545);
                this.O[EffectId.MarkerB3][0].aX = new Point3D(11.9, -3.9, 6.545);
                this.O[EffectId.MarkerB4][0].aX = new Point3D(20.99, -3.9, -1.29);
                this.O[EffectId.HeadlightB1][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(-21.215, -1.405, -8.61) },
                    { 0.5f, new Point3D(-21.53, -0.26, -8.61) },
                    { 1, new Point3D(-21.72, 0.985, -8.61) }
                };
                this.O[EffectId.HeadlightB2][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(-12.32, -1.635, -0.6) },
                    { 0.5f, new Point3D(-12.41, -1.58, -0.6) },
                    { 1, new Point3D(-12.495, -1.525, -0.6) }
                };
                // RingA1 and RingA2 use the same points as in the 0–6 branch. RingA3, RingA4,
                // RingC1 and RingC2 differ.
                this.O[EffectId.RingA1][0].aX = new Point3D(-11.445, -0.645, -7.139);
                this.O[EffectId.RingA4][0].aX = new Point3D(-11.05, 4.93, -42.285);
                this.O[EffectId.RingC1][0].aX = new Point3D(-10.67, 0.135, 3.9);
                this.O[EffectId.RingA2][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(-20.92, 0.0, -13.255) },
                    { 0.5f, new Point3D(-20.92, 1.14, -13.225) },
                    { 1, new Point3D(-20.92, 2.73, -13.225) }
                };
                this.O[EffectId.RingA3][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(-34.345, 0.24, -20.43) },
                    { 0.5f, new Point3D(-34.125, 5.155, -20.43) },
                    { 1, new Point3D(-32.52, 9.665, -20.43) }
                };
                this.O[EffectId.RingC2][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(-19.725, 0.48, -4.23) },
                    { 0.5f, new Point3D(-19.85, 1.37, -4.23) },
                    { 1, new Point3D(-19.85, 2.215, -4.23) }
                };
                this.O[EffectId.GroundLight1][0].aX = new Point3D(-5.4, -4.1, -4.0);
                this.O[EffectId.GroundLight2][0].aX = new Point3D(-2.05, -4.1, -7.0);
                this.O[EffectId.GroundLight3][0].aX = new Point3D(2.05, -4.1, -7.0);
                this.O[EffectId.GroundLight4][0].aX = new Point3D(5.4, -4.1, -4.0);
                this.O[EffectId.GroundLightFront][0].aX = new Point3D(0.0, -4.1, 24.915);
                // Blade1 and Blade2 match the other branch up to key 0.14 and diverge from key
                // 0.64 on.
                this.O[EffectId.Blade1][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, 1.9, 1.59) },
                    { 0.14f, new Point3D(0.0, 1.9, 1.59) },
                    { 0.64f, new Point3D(0.0, 1.64, 1.245) },
                    { 0.73f, new Point3D(0.0, 1.335, 1.03) },
                    { 0.83f, new Point3D(0.0, 0.72, 1.03) },
                    { 0.9f, new Point3D(0.0, 0.275, 1.135) },
                    { 1, new Point3D(0.0, -0.045, 1.05) }
                };
                this.O[EffectId.Blade2][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, 1.4, 1.1) },
                    { 0.14f, new Point3D(0.0, 1.4, 1.1) },
                    { 0.64f, new Point3D(0.0, 1.195, 0.745) },
                    { 0.73f, new Point3D(0.0, 0.95, 0.63) },
                    { 0.83f, new Point3D(0.0, 0.68, 0.63) },
                    { 0.9f, new Point3D(0.0, 0.43, 0.63) },
                    { 1, new Point3D(0.0, 0.265, 0.555) }
                };
                this.O[EffectId.Blade3][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, -0.5, 0.0) },
                    { 0.5f, new Point3D(0.0, 1.5, 0.0) },
                    { 1, new Point3D(0.0, 3.9, 0.0) }
                };
                this.O[EffectId.Blade4][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, -0.82, 0.0) },
                    { 0.5f, new Point3D(0.0, 2.43, 0.0) },
                    { 1, new Point3D(0.0, 6.248, 0.0) }
                };
                this.O[EffectId.Blade7][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, -0.45, 0.0) },
                    { 0.5f, new Point3D(0.0, 1.51, 0.0) },
                    { 1, new Point3D(0.0, 2.645, 0.0) }
                };
                this.O[EffectId.Blade8][0].aw = new Dictionary<float, Point3D>
                {
                    { 0, new Point3D(0.0, -0.8, 0.0) },
                    { 0.5f, new Point3D(0.0, 2.224, 0.0) },
                    { 1, new Point3D(0.0, 5.67, 0.0) }
                };
                this.O[EffectId.Blade9][0].aX = new Point3D(0.0, 1.052, -35.3);
                this.O[EffectId.Blade10][0].aX = new Point3D(0.0, 0.0, 0.0);
                this.O[EffectId.FloorLightFront][0].aX = new Point3D(0.0, -5.0, 26.485);
                this.O[EffectId.FloorLight1][0].aX = new Point3D(-5.4, -9.0, -3.105);
                this.O[EffectId.FloorLight2][0].aX = new Point3D(-5.4, -9.0, -1.652);
                this.O[EffectId.FloorLight3][0].aX = new Point3D(5.4, -9.0, -3.105);
                this.O[EffectId.FloorLight4][0].aX = new Point3D(5.4, -9.0, -1.652);
                this.O[EffectId.FloorLight5][0].aX = new Point3D(-2.039, -9.0, -6.096);
                this.O[EffectId.FloorLight6][0].aX = new Point3D(-2.039, -9.0, -4.7);
                this.O[EffectId.FloorLight7][0].aX = new Point3D(2.039, -9.0, -6.096);
                this.O[EffectId.FloorLight8][0].aX = new Point3D(2.039, -9.0, -4.7);
            }
            // Runs for every I, including -1. Indicators, sweeps, beams, underglow and left strips
            // get the same points for every model and variant.
            this.O[EffectId.Indicator1][0].aX = new Point3D(-21.3, -2.0, 2.0);
            this.O[EffectId.Indicator2][0].aX = new Point3D(-12.38, -2.0, 1.45);
            this.O[EffectId.Indicator3][0].aX = new Point3D(12.38, -2.0, 1.45);
            this.O[EffectId.Indicator4][0].aX = new Point3D(21.3, -2.0, 2.0);
            // Each sweep keeps its indicator's x. The outer pair sits 6 units behind in z (2.0 to
            // -4.0) and the inner pair 6.9 (1.45 to -5.45). Sweep5 and Sweep6 add a middle pair at
            // ±17.
            this.O[EffectId.Sweep1][0].aX = new Point3D(-21.3, -2.0, -4.0);
            this.O[EffectId.Sweep2][0].aX = new Point3D(-12.38, -2.0, -5.45);
            this.O[EffectId.Sweep3][0].aX = new Point3D(12.38, -2.0, -5.45);
            this.O[EffectId.Sweep4][0].aX = new Point3D(21.3, -2.0, -4.0);
            this.O[EffectId.Sweep5][0].aX = new Point3D(-17.0, -2.0, -5.0);
            this.O[EffectId.Sweep6][0].aX = new Point3D(17.0, -2.0, -5.0);
            // Beam C and D repeat the A and B points exactly, and B sits 3 units ahead of A in z
            // (-8.7 to -5.7, and 0.5 to 3.5). Both centre beams are at the origin.
            this.O[EffectId.BeamA1][0].aX = new Point3D(-20.9, 0.0, -8.7);
            this.O[EffectId.BeamB1][0].aX = new Point3D(-20.9, 0.0, -5.7);
            this.O[EffectId.BeamA2][0].aX = new Point3D(-11.88, 0.0, 0.5);
            this.O[EffectId.BeamB2][0].aX = new Point3D(-11.88, 0.0, 3.5);
            this.O[EffectId.BeamA3][0].aX = new Point3D(11.88, 0.0, 0.5);
            this.O[EffectId.BeamB3][0].aX = new Point3D(11.88, 0.0, 3.5);
            this.O[EffectId.BeamA4][0].aX = new Point3D(20.9, 0.0, -8.7);
            this.O[EffectId.BeamB4][0].aX = new Point3D(20.9, 0.0, -5.7);
            this.O[EffectId.BeamCenterA][0].aX = new Point3D(0.0, 0.0, 0.0);
            this.O[EffectId.BeamC1][0].aX = new Point3D(-20.9, 0.0, -8.7);
            this.O[EffectId.BeamD1][0].aX = new Point3D(-20.9, 0.0, -5.7);
            this.O[EffectId.BeamC2][0].aX = new Point3D(-11.88, 0.0, 0.5);
            this.O[EffectId.BeamD2][0].aX = new Point3D(-11.88, 0.0, 3.5);
            this.O[EffectId.BeamC3][0].aX = new Point3D(11.88, 0.0, 0.5);
            this.O[EffectId.BeamD3][0].aX = new Point3D(11.88, 0.0, 3.5);
            this.O[EffectId.BeamC4][0].aX = new Point3D(20.9, 0.0, -8.7);
            this.O[EffectId.BeamD4][0].aX = new Point3D(20.9, 0.0, -5.7);
            this.O[EffectId.BeamCenterB][0].aX = new Point3D(0.0, 0.0, 0.0);
            // Both underglow entries get the same point, (0, -3.9, 0).
            this.O[EffectId.UnderglowLeft][0].aX = new Point3D(0.0, -3.9, 0.0);
            this.O[EffectId.UnderglowRight][0].aX = new Point3D(0.0, -3.9, 0.0);
            // Only the seven left strips get point sets. Every point keeps x -5 and z 6.5 except
            // StripLeft7's last key, at x -3.415.
            this.O[EffectId.StripLeft1][0].aw = new Dictionary<float, Point3D>
            {
                { 0, new Point3D(-5.0, 1.47, 6.5) },
                { 0.5f, new Point3D(-5.0, 1.32, 6.5) },
                { 1, new Point3D(-5.0, 1.2, 6.5) }
            };
            this.O[EffectId.StripLeft2][0].aw = new Dictionary<float, Point3D>
            {
                { 0, new Point3D(-5.0, 2.03, 6.5) },
                { 0.5f, new Point3D(-5.0, 1.68, 6.5) },
                { 1, new Point3D(-5.0, 1.1, 6.5) }
            };
            this.O[EffectId.StripLeft3][0].aw = new Dictionary<float, Point3D>
            {
                { 0, new Point3D(-5.0, 1.375, 6.5) },
                { 0.5f, new Point3D(-5.0, 1.06, 6.5) },
                { 1, new Point3D(-5.0, 1.5, 6.5) }
            };
            this.O[EffectId.StripLeft4][0].aw = new Dictionary<float, Point3D>
            {
                { 0, new Point3D(-5.0, 1.57, 6.5) },
                { 0.5f, new Point3D(-5.0, 1.57, 6.5) },
                { 1, new Point3D(-5.0, 1.8, 6.5) }
            };
            this.O[EffectId.StripLeft5][0].aw = new Dictionary<float, Point3D>
            {
                { 0, new Point3D(-5.0, 0.405, 6.5) },
                { 0.5f, new Point3D(-5.0, 0.94, 6.5) },
                { 1, new Point3D(-5.0, 2.705, 6.5) }
            };
            this.O[EffectId.StripLeft6][0].aw = new Dictionary<float, Point3D>
            {
                { 0, new Point3D(-5.0, -0.345, 6.5) },
                { 0.5f, new Point3D(-5.0, 1.42, 6.5) },
                { 1, new Point3D(-5.0, 3.385, 6.5) }
            };
            this.O[EffectId.StripLeft7][0].aw = new Dictionary<float, Point3D>
            {
                { 0, new Point3D(-5.0, -2.035, 6.5) },
                { 0.5f, new Point3D(-5.0, 0.655, 6.5) },
                { 1, new Point3D(-3.415, 4.055, 6.5) }
            };
        }
        /// <summary>
        /// GetExecutingAssembly returns the assembly that contains this method's code. Storing it
        /// in M is what Initialize later passes to base.Initialize.
        /// </summary>
        public override void CaptureAssembly()
        {
            this.M = Assembly.GetExecutingAssembly();
        }
        /// <summary>
        /// UpdateState runs on every pass and always first, before any output update in that pass.
        /// The other calls all use the same controller.
        /// </summary>
        private void RunUpdate()
        {
            this.controller.UpdateState();
            // When l.Bo is false, only UpdateState runs. Otherwise the 16 output updates run in
            // this fixed order.
            if (this.l.Bo)
            {
                this.controller.UpdateMainOutputs();
                this.controller.UpdateFourChannelLevels();
                this.controller.UpdateBeamOutputs();
                this.controller.UpdateMarkerOutputs();
                this.controller.UpdateFlashOutputs();
                this.controller.UpdateFrontOutputs();
                this.controller.UpdateGlowOutputs();
                this.controller.UpdateRingOutputs();
                this.controller.UpdateFourCornerLevels();
                this.controller.UpdateSpinnerOutputs();
                this.controller.UpdateHeadlightOutputs();
                this.controller.UpdateStripOutputs();
                this.controller.UpdateGroundLights();
                this.controller.UpdateBladeOutputs();
                this.controller.UpdateFloorLights();
                this.controller.UpdateUnderglowOutputs();
            }
        }
    }
}

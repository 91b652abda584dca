/*
 * Named constants shared by the effect code: the ids of every effect the scene can register and
 * show, the kind and class a ModelPart carries, how a PartState acts on the effects it lists, and
 * the curve shapes of Context's scaled value.
 */
namespace A
{
    /// <summary>
    /// The member's name, not its number, is what reaches the simulator: Load and Show get
    /// effect.Id.ToString(), and Program accepts only these names after --test. The numbers key
    /// Actor.O and the Ids lists of parts and states.
    /// </summary>
    public enum EffectId
    {
        GroundLight1 = 17, GroundLight2 = 18, GroundLight3 = 19, GroundLight4 = 20, GroundLightFront = 21,
        FloorLightFront = 27, FloorLight1 = 28, FloorLight2 = 29, FloorLight3 = 30, FloorLight4 = 31,
        FloorLight5 = 32, FloorLight6 = 33, FloorLight7 = 34, FloorLight8 = 35,
        UnderglowLeft = 37, UnderglowRight = 38,
        StripLeft1 = 39, StripLeft2 = 40, StripLeft3 = 41, StripLeft4 = 42, StripLeft5 = 43, StripLeft6 = 44, StripLeft7 = 45,
        StripRight1 = 52, StripRight2 = 53, StripRight3 = 54, StripRight4 = 55, StripRight5 = 56, StripRight6 = 57, StripRight7 = 58,
        RingA1 = 65, RingA2 = 66, RingA3 = 67, RingA4 = 68, RingB1 = 69, RingB2 = 70, RingB3 = 71, RingB4 = 72,
        RingC1 = 73, RingC2 = 74, RingC3 = 75, RingC4 = 76,
        BeamA1 = 81, BeamA2 = 82, BeamA3 = 83, BeamA4 = 84, BeamB1 = 85, BeamB2 = 86, BeamB3 = 87, BeamB4 = 88,
        BeamCenterA = 89, BeamCenterB = 90,
        BeamC1 = 91, BeamC2 = 92, BeamC3 = 93, BeamC4 = 94, BeamD1 = 95, BeamD2 = 96, BeamD3 = 97, BeamD4 = 98,
        Glow1 = 99, Glow2 = 100, Glow3 = 101, Glow4 = 102,
        MarkerA1 = 107, MarkerA2 = 108, MarkerA3 = 109, MarkerA4 = 110, MarkerB1 = 111, MarkerB2 = 112, MarkerB3 = 113, MarkerB4 = 114,
        Sweep1 = 115, Sweep2 = 116, Sweep3 = 117, Sweep4 = 118, Sweep5 = 119, Sweep6 = 120,
        Indicator1 = 121, Indicator2 = 122, Indicator3 = 123, Indicator4 = 124,
        HeadlightA1 = 125, HeadlightA2 = 126, HeadlightA3 = 127, HeadlightA4 = 128,
        HeadlightB1 = 129, HeadlightB2 = 130, HeadlightB3 = 131, HeadlightB4 = 132,
        Spinner1 = 133, Spinner2 = 134, Spinner3 = 135, Spinner4 = 136,
        MainLeft = 137, MainRight = 138, RearLeft = 151, RearRight = 157, MainCenter = 158,
        BarLeft = 159, BarRight = 160, BarCenter = 161, SecondaryLeft = 165, SecondaryRight = 166,
        TopLeft = 167, TopRight = 168, TopCenter = 169, TopRearA = 177, TopRearB = 178,
        FrontLeft = 189, FrontRight = 190, FrontLowLeft = 194, FrontLowRight = 197, FrontCenterA = 198, FrontCenterB = 199,
        FlashLeft = 323, FlashRight = 324,
        Blade1 = 333, Blade2 = 334, Blade3 = 335, Blade4 = 336, Blade5 = 337,
        Blade6 = 338, Blade7 = 339, Blade8 = 340, Blade9 = 341, Blade10 = 342
    }

    public enum PartKind { Front, Rear, Flash, Body, Side, Lower, Rotor }

    public enum PartClass { Light, Sweep, Beam, Marker, Headlight, Indicator, Spinner, Strip, Ring, Glow, Floor, Ground, Underglow, Blade }

    /// <summary>
    /// Brightness, Dimmer and Level scale the level in Context's output call (level * DoubleValue /
    /// 100, rounded, so level 80 with value 50 gives 40). Offset, Scale and Speed instead go to
    /// Simulator.Load in LoadEffects, keyed by the mode's name.
    /// </summary>
    public enum AnimationMode { Brightness, Offset, Level, Dimmer, Scale, Speed }

    /// <summary>
    /// Context.A(scale, v, min, max, k) switches on these. Any other value, 0 (default(CurveKind))
    /// included, gives the linear curve. For x = 0.5 and scale 100: Quadratic 25, SineIn about
    /// 29.3, SineOut about 70.7, linear 50.
    /// </summary>
    public enum CurveKind { Quadratic = 1, SineIn = 5, SineOut = 6 }
}

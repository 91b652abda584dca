using System.Collections.Generic;

namespace A
{
    /// <summary>A part of the scene the user can switch on or off (bN); its states (bo) hold adjustable values.</summary>
    public class ModelPart
    {
        public string bM;
        public string bm;
        public PartKind bO;
        public PartClass bn;
        public bool bN;
        public List<string> bQ;
        public List<PartState> bo;
        public List<EffectId> Ids = new List<EffectId>();

        public ModelPart(Actor owner)
        {
        }

        /// <summary>Keeps the ids of the part's effects.</summary>
        public void A(List<EffectId> ids)
        {
            Ids = ids;
        }
    }

    /// <summary>One adjustable value of a part: DoubleValue within bC..bc, acting on the effects in Bu.</summary>
    public class PartState
    {
        public string Bx;
        public string BY;
        public string BZ;
        public AnimationMode BU;
        public double DoubleValue { get; set; }
        public double bC;
        public double bc;
        public double bD;
        public bool By;
        public List<EffectId> Bu;

        public PartState(Actor owner)
        {
        }
    }
}

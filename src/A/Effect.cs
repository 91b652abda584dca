using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace A
{
    /// <summary>How one effect is loaded: its assets S, mirrored s, attach point t, T, U and its position map u.</summary>
    public class EffectDefinition
    {
        public EffectId q;
        public List<string> S;
        public int T;
        public float U;
        public bool s;
        public int t;
        public Dictionary<float, Point3D> u;
    }

    /// <summary>One registered effect: its position (aX or the map aw), its test switch and its last output.</summary>
    public class EffectInstance : ICloneable
    {
        public EffectId Id;
        public EffectDefinition Definition;
        public Point3D aX;
        public Dictionary<float, Point3D> aw;
        public TestSwitch aV = new TestSwitch();
        public bool On;
        public int Level;

        public EffectInstance(EffectDefinition definition)
        {
            Definition = definition;
            Id = definition.q;
            aw = definition.u;
        }

        /// <summary>True while lit: the last output call was on, with a level above 0.</summary>
        public bool B() => On && Level > 0;

        public object Clone()
        {
            EffectInstance clone = (EffectInstance)MemberwiseClone();
            clone.aV = new TestSwitch();
            return clone;
        }
    }

    public class TestSwitch
    {
        public bool Active;

        /// <summary>True while the effect is under test.</summary>
        public bool D() => Active;
    }

    /// <summary>Registers effects into the actor's O, one instance a list.</summary>
    public class EffectRegistry
    {
        private readonly Dictionary<EffectId, List<EffectInstance>> effects;

        public EffectRegistry(Dictionary<EffectId, List<EffectInstance>> effects)
        {
            this.effects = effects;
        }

        public void A(EffectDefinition d)
        {
            effects[d.q] = new List<EffectInstance> { new EffectInstance(d) };
        }

        public void A(EffectId id, EffectInstance effect)
        {
            effect.Id = id;
            effects[id] = new List<EffectInstance> { effect };
        }
    }
}

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media.Media3D;

namespace A
{
    /// <summary>A scene of effects: its parts (m), its registered effects (O) and its update, run by the context.</summary>
    public abstract class Actor
    {
        public string B;
        public string C;
        public string c;
        public List<string> E;
        public List<string> e;
        public int[] N;
        public double g;
        public double H;
        public double h;
        public List<string> F;
        public Dictionary<string, List<string>> f;
        public Dictionary<float, Point3D> G;
        public int I;
        public EffectTable L;
        public Assembly M;
        public List<ModelPart> m;
        public Context l;
        public bool b;
        public EffectRegistry n;
        public Dictionary<EffectId, List<EffectInstance>> O;
        public bool j;

        protected Actor(EffectTable table, Context context)
        {
            L = table;
            l = context;
            E = new List<string>();
            e = new List<string>();
            O = new Dictionary<EffectId, List<EffectInstance>>();
            n = new EffectRegistry(O);
        }

        /// <summary>False for a null assembly; else adds its name and version as a line to e.</summary>
        public virtual bool Initialize(Assembly assembly = default(Assembly))
        {
            if (assembly == null)
            {
                return false;
            }
            AssemblyName name = assembly.GetName();
            e.Add(name.Name + " " + name.Version);
            return true;
        }

        /// <summary>Sends every registered effect to the simulator, then lets the table reads begin (j).</summary>
        public virtual void LoadEffects()
        {
            foreach (List<EffectInstance> effects in O.Values)
            {
                EffectInstance effect = effects[0];
                EffectDefinition d = effect.Definition;
                Dictionary<string, double> settings = new Dictionary<string, double>();
                foreach (ModelPart part in m ?? new List<ModelPart>())
                {
                    foreach (PartState state in part.bo ?? new List<PartState>())
                    {
                        if ((state.BU == AnimationMode.Offset || state.BU == AnimationMode.Scale || state.BU == AnimationMode.Speed)
                            && state.Bu.Contains(effect.Id))
                        {
                            settings[state.BU.ToString()] = state.DoubleValue;
                        }
                    }
                }
                l.Simulator.Load(effect.Id.ToString(), d.S, d.s, d.t, d.T, d.U, effect.aX, settings);
            }
            j = true;
        }

        public abstract void RebuildParts();

        public abstract void ScheduleUpdate();

        public abstract void CaptureAssembly();

        /// <summary>Hands the update to the context, which runs it every tick.</summary>
        public void A(Action update)
        {
            l.AddUpdate(update);
        }
    }
}

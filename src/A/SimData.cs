using Stubs;

namespace A
{
    /// <summary>Live simulator readings, filled by Context.Tick from the variables of the same names.</summary>
    public class SimData
    {
        public AircraftState ej = new AircraftState();
        public double eE;
        public double eF;
        public double ef;
    }

    /// <summary>Live aircraft readings, filled by Context.Tick; @do reads the variable "do".</summary>
    public class AircraftState
    {
        public double @do, EA, EC, ED, EE, EF, EG, EH, EM, EN, ER, ES, Eb, Ec, Ed, Ee, Ef, Eg, El, Em, Eq, Er,
            dH, dO, dR, dS, dX, dY, de, dh, dj, dn, dq, dx, dz;
    }

    /// <summary>The aircraft the simulator has loaded.</summary>
    public class AircraftInfo
    {
        private readonly int attachPoints;
        public string DM;
        public string Dn;
        public bool DI;

        public AircraftInfo(Simulator simulator)
        {
            DM = simulator.ModelPath;
            Dn = simulator.Variant;
            DI = simulator.Steady;
            attachPoints = simulator.AttachPoints;
        }

        /// <summary>The number of attach points.</summary>
        public int D() => attachPoints;
    }

    public class SimStatus
    {
        private readonly Simulator simulator;

        public SimStatus(Simulator simulator)
        {
            this.simulator = simulator;
        }

        /// <summary>True while the simulator is not paused.</summary>
        public bool H() => !simulator.Paused;
    }
}

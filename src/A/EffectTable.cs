using System.Threading;
using Stubs;

namespace A
{
    /// <summary>The simulator's table of variables, read from the controller's worker thread.</summary>
    public class EffectTable
    {
        private readonly Simulator simulator;
        public TableStatus DG;

        public EffectTable(Simulator simulator)
        {
            this.simulator = simulator;
            DG = new TableStatus(simulator);
        }

        /// <summary>Waits waitMs (none for 0), then tells whether the simulator connection is open.</summary>
        public bool a(int waitMs)
        {
            if (waitMs > 0)
            {
                Thread.Sleep(waitMs);
            }
            return simulator.IsOpen;
        }

        /// <summary>The simulator's value of the named variable.</summary>
        public double A(string name) => simulator.Read(name);
    }

    public class TableStatus
    {
        private readonly Simulator simulator;

        public TableStatus(Simulator simulator)
        {
            this.simulator = simulator;
        }

        /// <summary>True while the simulator is loading.</summary>
        public bool cE => simulator.Loading;
    }
}

/*
 * Immutable voltage in volts, set once through the constructor; beams take it to look up currents.
 */
namespace Rendario.Common.Quantities
{
    public class Voltage
    {
        public Voltage(double volts)
        {
            Value = volts;
        }

        /// <summary>
        /// In volts.
        /// </summary>
        public double Value { get; }
    }
}

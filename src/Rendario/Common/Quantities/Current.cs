/*
 * Immutable current in amperes, set once through the constructor.
 */
namespace Rendario.Common.Quantities
{
    public class Current
    {
        public Current(double amperes)
        {
            Value = amperes;
        }

        /// <summary>
        /// In amperes.
        /// </summary>
        public double Value { get; }
    }
}

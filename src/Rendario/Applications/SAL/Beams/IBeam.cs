using System.Collections.Generic;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    public interface IBeam
    {
        Scanning Scanning { get; }
        BeamModeControl BeamModeControl { get; }

        /// <summary>
        /// Returns the beam currents available at the given voltage.
        /// </summary>
        IEnumerable<Current> GetBeamCurrents(Voltage voltage);
    }
}

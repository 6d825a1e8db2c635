using System.Collections.Generic;
using Rendario.Applications.SAL.Beams;

namespace Rendario.Applications.SAL
{
    public class MicroscopeBeams
    {
        public List<BeamType> AvailableBeams { get; set; } = new List<BeamType>();

        /// <summary>
        /// Null when the instrument has no electron beam.
        /// </summary>
        public IBeam ElectronBeam { get; set; }

        /// <summary>
        /// Null when the instrument has no ion beam.
        /// </summary>
        public IBeam IonBeam { get; set; }
    }
}

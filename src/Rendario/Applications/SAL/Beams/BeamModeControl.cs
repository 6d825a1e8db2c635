/*
 * Tells whether a beam has selectable modes and lists those modes; the list starts empty.
 */
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Beams
{
    public class BeamModeControl
    {
        public bool IsAvailable { get; set; }
        public List<BeamModeDescriptor> AvailableModes { get; set; } = new List<BeamModeDescriptor>();
    }
}

/*
 * Models imaging as a list of detectors, each tied to one beam type, which DetectorManager filters
 * by beam type on request.
 */
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Beams;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL
{
    public class Imaging
    {
        public DetectorManager DetectorManager { get; set; } = new DetectorManager();
    }

    public class DetectorManager
    {
        public List<Detector> Detectors { get; set; } = new List<Detector>();

        /// <summary>
        /// The filter is lazy, so detectors added before the result is enumerated still appear, and
        /// duplicates are kept.
        /// </summary>
        public IEnumerable<Detector> AvailableDetectors(BeamType beamType)
        {
            return Detectors.Where(item => item.BeamType == beamType);
        }
    }

    public class Detector
    {
        public BeamType BeamType { get; set; }
        public DetectorType DetType { get; set; }
    }
}

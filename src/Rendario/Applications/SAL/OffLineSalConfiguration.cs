using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Rendario.Applications.SAL.Beams;
using Rendario.Common.Metadata;
using Rendario.Generics;

namespace Rendario.Applications.SAL
{
    /// <summary>
    /// A snapshot of an instrument's setup, saved to a file for offline use.
    /// </summary>
    public class OffLineSalConfiguration
    {
        public List<BeamType> AvailableBeams { get; set; }
        public List<string> GisNames { get; set; }
        public List<string> ElectronBeamResolutions { get; set; }
        public List<string> IonBeamResolutions { get; set; }
        public List<DetectorType> Detectors { get; set; } = new List<DetectorType>();

        /// <summary>
        /// Voltage in volts to the beam currents in amperes available at it.
        /// </summary>
        public SerializableDictionary<double, List<double>> ElectronBeamCurrents { get; set; }
        public SerializableDictionary<double, List<double>> IonBeamCurrents { get; set; }

        public List<BeamModeDescriptor> ElectronBeamModes { get; set; }
        public List<string> PatterningApplicationFileNames { get; set; }
        public bool HasElectronBeamDeceleration { get; set; }

        /// <summary>
        /// Writes the configuration to the file as XML, replacing the file if it exists.
        /// </summary>
        public void Save(string fileName)
        {
            using (FileStream stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(OffLineSalConfiguration)).Serialize(stream, this);
            }
        }
    }
}

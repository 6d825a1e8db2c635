// Stand-in for the connection to the microscope, a device that this machine lacks. It builds the
// instrument from the description file named by the SAL_MICROSCOPE environment variable (format in
// the README); everything it answers comes from that file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Rendario.Applications.SAL.Beams;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    public static class Microscope
    {
        public static IMicroscope GetMicroscopeInterface()
        {
            DescribedMicroscope microscope = new DescribedMicroscope();
            Dictionary<BeamType, DescribedBeam> beams = new Dictionary<BeamType, DescribedBeam>();
            foreach (string text in File.ReadAllLines(Environment.GetEnvironmentVariable("SAL_MICROSCOPE")))
            {
                string line = text.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                string rest = line.Substring(words[0].Length).Trim();
                switch (words[0])
                {
                    case "beam":
                        BeamType beamType = Parse<BeamType>(words[1]);
                        microscope.Beams.AvailableBeams.Add(beamType);
                        beams[beamType] = new DescribedBeam();
                        break;
                    case "resolution":
                        beams[Parse<BeamType>(words[1])].Scanning.Resolutions.Add(words[2]);
                        break;
                    case "current":
                        beams[Parse<BeamType>(words[1])].Currents.Add(Tuple.Create(
                            double.Parse(words[2], CultureInfo.InvariantCulture),
                            double.Parse(words[3], CultureInfo.InvariantCulture)));
                        break;
                    case "mode":
                        BeamModeControl modeControl = beams[Parse<BeamType>(words[1])].BeamModeControl;
                        modeControl.IsAvailable = true;
                        modeControl.AvailableModes.Add(new BeamModeDescriptor { Name = words[2] });
                        break;
                    case "deceleration":
                        beams[BeamType.Electron].IsAvailable = true;
                        break;
                    case "detector":
                        microscope.Imaging.DetectorManager.Detectors.Add(new Detector
                        {
                            BeamType = Parse<BeamType>(words[1]),
                            DetType = Parse<DetectorType>(words[2])
                        });
                        break;
                    case "gas":
                        microscope.GasInjection.Gis.Ports.Add(new GisPort { GasType = rest });
                        break;
                    case "application":
                        microscope.Patterning.PatterningApplications.Add(new PatterningApplication { ApplicationName = rest });
                        break;
                    default:
                        throw new FormatException("Unknown instrument description line: " + line);
                }
            }
            DescribedBeam beam;
            microscope.Beams.ElectronBeam = beams.TryGetValue(BeamType.Electron, out beam) ? beam : null;
            microscope.Beams.IonBeam = beams.TryGetValue(BeamType.Ion, out beam) ? beam : null;
            return microscope;
        }

        private static T Parse<T>(string word)
        {
            return (T)Enum.Parse(typeof(T), word);
        }

        private class DescribedMicroscope : IMicroscope
        {
            public MicroscopeBeams Beams { get; } = new MicroscopeBeams();
            public GasInjection GasInjection { get; } = new GasInjection();
            public Imaging Imaging { get; } = new Imaging();
            public Patterning Patterning { get; } = new Patterning();
        }

        private class DescribedBeam : IBeam, IBeamDeceleration
        {
            public Scanning Scanning { get; } = new Scanning();
            public BeamModeControl BeamModeControl { get; } = new BeamModeControl();
            public bool IsAvailable { get; set; }

            /// <summary>
            /// Each listed current as its voltage (volts) and its value (amperes), in file order.
            /// </summary>
            public List<Tuple<double, double>> Currents { get; } = new List<Tuple<double, double>>();

            public IEnumerable<Current> GetBeamCurrents(Voltage voltage)
            {
                return Currents.Where(item => item.Item1 == voltage.Value).Select(item => new Current(item.Item2));
            }
        }
    }
}

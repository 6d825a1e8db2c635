/*
 * Reads the hardware setup of the microscope reached through Microscope.GetMicroscopeInterface and
 * copies it into an OffLineSalConfiguration object that can be saved and used away from the
 * instrument. GetCurrentMicroscopeConfiguration collects the beam list, gas types, scan
 * resolutions, detector types, patterning application names, beam modes and beam deceleration
 * availability, and checks whether each beam is listed before reading that beam's sections.
 * GetBeamCurrentList samples the available beam currents at a fixed set of voltages for each beam
 * type and keys them by voltage. Nothing is cached, so each call queries the microscope again.
 */
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Beams;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Generics;

namespace Rendario.Applications.SAL.SalOfflineConfigurationEditor
{
    public static class OfflineSalConfigurationGenerator
    {
        
        /// <summary>
        /// Builds a new configuration from the live microscope; the beam-specific properties of any
        /// beam not listed in AvailableBeams are left as the new object had them.
        /// </summary>
        public static OffLineSalConfiguration GetCurrentMicroscopeConfiguration()
        {
            //first we create a microscope interface on top of the current config.
            IMicroscope microscope = Microscope.GetMicroscopeInterface();
            OffLineSalConfiguration configuration = new OffLineSalConfiguration();
            configuration.AvailableBeams = microscope.Beams.AvailableBeams.ToList();
            // Only the gas type of each gas injection port is kept, in port order.
            configuration.GisNames = microscope.GasInjection.Gis.Ports.Select(item => item.GasType).ToList();
            
            //Check for electron Beam:
            if (microscope.Beams.AvailableBeams.Contains(BeamType.Electron))
            {
                configuration.ElectronBeamResolutions =
                    microscope.Beams.ElectronBeam.Scanning.Resolutions.ToList();
                // Detectors starts from the electron beam's list; the ion and electron flood
                // branches below append to it, so this assignment has to come before them.
                configuration.Detectors =
                    microscope.Imaging.DetectorManager.AvailableDetectors(BeamType.Electron).Select(
                        item => item.DetType).ToList();
                //add the electron beam currents.
                configuration.ElectronBeamCurrents = GetBeamCurrentList(microscope.Beams.ElectronBeam, BeamType.Electron);

                if (microscope.Beams.ElectronBeam.BeamModeControl.IsAvailable)
                {
                    // Copies the available modes into a new list held by the configuration.
                    configuration.ElectronBeamModes =
                        new List<BeamModeDescriptor>(microscope.Beams.ElectronBeam.BeamModeControl.AvailableModes);
                }
            }
            //Check for Ion Beam:
            if (microscope.Beams.AvailableBeams.Contains(BeamType.Ion))
            {
                configuration.IonBeamResolutions = microscope.Beams.IonBeam.Scanning.Resolutions.ToList();
                //Add the detectors if they are not already added with the electron beam.
                configuration.Detectors.AddRange(
                    microscope.Imaging.DetectorManager.AvailableDetectors(BeamType.Ion).Select(item => item.DetType).
                        ToList());

                // Patterning application names are recorded only when an ion beam is present.
                configuration.PatterningApplicationFileNames =
                    microscope.Patterning.PatterningApplications.Select(item => item.ApplicationName).ToList();
                configuration.IonBeamCurrents = GetBeamCurrentList(microscope.Beams.IonBeam, BeamType.Ion);
            }
            //Check for Electron Flood
            if (microscope.Beams.AvailableBeams.Contains(BeamType.ElectronFlood))
            {
                configuration.Detectors.AddRange(
                    microscope.Imaging.DetectorManager.AvailableDetectors(BeamType.ElectronFlood).Select(
                        item => item.DetType).ToList()); 
            }

            // A detector type reported for more than one beam is kept once; for example, a type
            // listed for both the electron and ion beams ends up as a single entry.
            configuration.Detectors = configuration.Detectors.Distinct().ToList();

            // The as cast yields null when the electron beam object does not implement
            // IBeamDeceleration, and HasElectronBeamDeceleration then keeps the value the new
            // configuration started with.
            var beamDecel = microscope.Beams.ElectronBeam as IBeamDeceleration;
            if (beamDecel != null)
            {
                configuration.HasElectronBeamDeceleration = beamDecel.IsAvailable;
            }

		return configuration;
        }

        /// <summary>
        /// Maps each sampled voltage number to the Value of every current the beam reports at that
        /// voltage. Electron beams are sampled at ten fixed voltages from 1000 to 30000, ion beams
        /// at seven from 500 to 30000, and any other type gets an empty map.
        /// </summary>
        private static SerializableDictionary<double, List<double>>GetBeamCurrentList(IBeam beam, BeamType type)
        {
            SerializableDictionary<double, List<double>> beamCurrentList = new SerializableDictionary<double,List<double>>();

            if (type == BeamType.Electron)
            {
                beamCurrentList.Add(1000, beam.GetBeamCurrents(new Voltage(1000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(2000, beam.GetBeamCurrents(new Voltage(2000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(3000, beam.GetBeamCurrents(new Voltage(3000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(5000, beam.GetBeamCurrents(new Voltage(5000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(10000, beam.GetBeamCurrents(new Voltage(10000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(15000, beam.GetBeamCurrents(new Voltage(15000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(18000, beam.GetBeamCurrents(new Voltage(18000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(20000, beam.GetBeamCurrents(new Voltage(20000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(25000, beam.GetBeamCurrents(new Voltage(25000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(30000, beam.GetBeamCurrents(new Voltage(30000)).Select(current => current.Value).ToList());
            }

            // The two type checks exclude each other, so a beam is sampled with only one voltage
            // table, and the keys within each table differ, so Add never receives a duplicate.
            if (type == BeamType.Ion)
            {
                beamCurrentList.Add(500, beam.GetBeamCurrents(new Voltage(500)).Select(current => current.Value).ToList());
                beamCurrentList.Add(1000, beam.GetBeamCurrents(new Voltage(1000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(2000, beam.GetBeamCurrents(new Voltage(2000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(5000, beam.GetBeamCurrents(new Voltage(5000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(8000, beam.GetBeamCurrents(new Voltage(8000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(16000, beam.GetBeamCurrents(new Voltage(16000)).Select(current => current.Value).ToList());
                beamCurrentList.Add(30000, beam.GetBeamCurrents(new Voltage(30000)).Select(current => current.Value).ToList());
            }

            return beamCurrentList;
        }
    }
}

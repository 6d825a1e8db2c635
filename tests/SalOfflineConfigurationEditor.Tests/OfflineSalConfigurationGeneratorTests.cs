/*
 * Checks OfflineSalConfigurationGenerator end to end. Each test writes an instrument description
 * to a temp file, points SAL_MICROSCOPE at it and asks the generator for a snapshot. The
 * assertions pin down how description lines map to snapshot fields, that absent beams leave their
 * fields null, and that Save replaces an existing file with XML that reads back. The variable is
 * process-wide, and xUnit runs the tests of one class one at a time, so each test can reset the
 * variable without racing another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.SalOfflineConfigurationEditor;
using Rendario.Common.Metadata;
using Xunit;

namespace SalOfflineConfigurationEditor.Tests
{
    // One class: every test points SAL_MICROSCOPE at its own description.
    public class OfflineSalConfigurationGeneratorTests
    {
        /// <summary>
        /// Uses every line kind. Two currents at 1000 V show grouping, a repeated gas shows that
        /// duplicates are kept, and detectors on all three beams show which ones the snapshot
        /// keeps.
        /// </summary>
        private const string Instrument = @"
# both beams and the flood gun
beam Electron
beam Ion
beam ElectronFlood
resolution Electron 1536x1024
resolution Electron 768x512
resolution Ion 1024x884
current Electron 1000 6.3E-12
current Electron 1000 2.5E-11
current Electron 7000 1.0E-10
current Electron 30000 4.0E-9
current Ion 500 1.5E-12
mode Electron Standard
mode Electron Immersion
deceleration
detector Electron ETD
detector Ion ICE
detector Ion ETD
detector ElectronFlood TLD
gas Pt dep
gas Pt dep
application Si multipass
";

        /// <summary>
        /// GetTempFileName creates the file. The finally block deletes it even when the generator
        /// throws, for example on an unknown line, but SAL_MICROSCOPE stays set to the deleted
        /// path.
        /// </summary>
        private static OffLineSalConfiguration Generate(string description)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, description);
            Environment.SetEnvironmentVariable("SAL_MICROSCOPE", file);
            try
            {
                return OfflineSalConfigurationGenerator.GetCurrentMicroscopeConfiguration();
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SnapshotHoldsWhatTheInstrumentDescribes()
        {
            OffLineSalConfiguration configuration = Generate(Instrument);

            Assert.Equal(new List<BeamType> { BeamType.Electron, BeamType.Ion, BeamType.ElectronFlood }, configuration.AvailableBeams);
            // Both ports appear, so gas names are not deduplicated, and each keeps its inner
            // space.
            Assert.Equal(new[] { "Pt dep", "Pt dep" }, configuration.GisNames);
            Assert.Equal(new[] { "1536x1024", "768x512" }, configuration.ElectronBeamResolutions);
            Assert.Equal(new[] { "1024x884" }, configuration.IonBeamResolutions);
            // The keys are a fixed voltage list, not the voltages in the description: 2000 V is a
            // key with no current line, while 7000 V, which has one, is not a key.
            Assert.Equal(new double[] { 1000, 2000, 3000, 5000, 10000, 15000, 18000, 20000, 25000, 30000 },
                configuration.ElectronBeamCurrents.Keys);
            // Both 1000 V currents appear, in file order.
            Assert.Equal(new[] { 6.3E-12, 2.5E-11 }, configuration.ElectronBeamCurrents[1000]);
            Assert.Equal(new[] { 4.0E-9 }, configuration.ElectronBeamCurrents[30000]);
            // A fixed voltage with no matching current maps to an empty list rather than a missing
            // key.
            Assert.Empty(configuration.ElectronBeamCurrents[5000]);
            // The ion beam has its own fixed voltage list, starting at 500 V.
            Assert.Equal(new double[] { 500, 1000, 2000, 5000, 8000, 16000, 30000 }, configuration.IonBeamCurrents.Keys);
            Assert.Equal(new[] { 1.5E-12 }, configuration.IonBeamCurrents[500]);
            Assert.Equal(new[] { "Standard", "Immersion" }, configuration.ElectronBeamModes.Select(mode => mode.Name));
            Assert.True(configuration.HasElectronBeamDeceleration);
            Assert.Equal(new[] { "Si multipass" }, configuration.PatterningApplicationFileNames);
            // Ion ETD repeats the electron ETD and appears once, so the expected list holds
            // distinct types in first-seen order.
            Assert.Equal(new List<DetectorType> { DetectorType.ETD, DetectorType.ICE, DetectorType.TLD }, configuration.Detectors);
        }

        [Fact]
        public void AbsentBeamSectionsKeepTheirDefaults()
        {
            OffLineSalConfiguration ionOnly = Generate("beam Ion\ndetector Ion ICE\ndetector Electron ETD\n");
            // Without an electron beam, the electron fields stay null rather than empty.
            Assert.Null(ionOnly.ElectronBeamResolutions);
            Assert.Null(ionOnly.ElectronBeamCurrents);
            Assert.Null(ionOnly.ElectronBeamModes);
            Assert.False(ionOnly.HasElectronBeamDeceleration);
            // Only ICE is expected, because the Electron ETD detector is dropped when there is no
            // electron beam.
            Assert.Equal(new List<DetectorType> { DetectorType.ICE }, ionOnly.Detectors);
            // The ion beam still gets all its fixed keys, even though no current line exists.
            Assert.Empty(ionOnly.IonBeamCurrents[30000]);

            OffLineSalConfiguration plainElectron = Generate("beam Electron\n");
            // An electron beam with no mode line still leaves the modes null and the deceleration
            // flag false.
            Assert.Null(plainElectron.ElectronBeamModes);
            Assert.False(plainElectron.HasElectronBeamDeceleration);
            // No ion beam leaves IonBeamCurrents null.
            Assert.Null(plainElectron.IonBeamCurrents);
        }

        [Fact]
        public void SaveWritesTheSnapshotAndReplacesTheFile()
        {
            string file = Path.GetTempFileName();
            try
            {
                // The first save writes a longer file, with a 5000-character application name. The
                // shorter second save reads back only if Save replaces the file, since leftover
                // bytes would break the XML.
                Generate(Instrument + "application " + new string('x', 5000)).Save(file);
                OffLineSalConfiguration saved = Generate(Instrument);
                saved.Save(file);

                OffLineSalConfiguration read;
                using (FileStream stream = File.OpenRead(file))
                {
                    read = (OffLineSalConfiguration)new XmlSerializer(typeof(OffLineSalConfiguration)).Deserialize(stream);
                }
                Assert.Equal(saved.AvailableBeams, read.AvailableBeams);
                Assert.Equal(saved.GisNames, read.GisNames);
                Assert.Equal(saved.ElectronBeamResolutions, read.ElectronBeamResolutions);
                Assert.Equal(saved.IonBeamResolutions, read.IonBeamResolutions);
                Assert.Equal(saved.Detectors, read.Detectors);
                // The explicit type argument compares the dictionaries as sequences of entries, so
                // key order must survive the round trip as well.
                Assert.Equal<KeyValuePair<double, List<double>>>(saved.ElectronBeamCurrents, read.ElectronBeamCurrents);
                Assert.Equal<KeyValuePair<double, List<double>>>(saved.IonBeamCurrents, read.IonBeamCurrents);
                Assert.Equal(saved.ElectronBeamModes.Select(mode => mode.Name), read.ElectronBeamModes.Select(mode => mode.Name));
                Assert.Equal(saved.PatterningApplicationFileNames, read.PatterningApplicationFileNames);
                Assert.True(read.HasElectronBeamDeceleration);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}

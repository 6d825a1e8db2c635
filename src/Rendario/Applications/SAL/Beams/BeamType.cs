/*
 * Kinds of beam an instrument may have, keying beams and detectors.
 */
namespace Rendario.Applications.SAL.Beams
{
    public enum BeamType
    {
        Electron,
        Ion,
        ElectronFlood
    }
}

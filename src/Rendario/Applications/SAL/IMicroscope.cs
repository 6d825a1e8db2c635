namespace Rendario.Applications.SAL
{
    /// <summary>
    /// The connected instrument, as the SAL layer presents it.
    /// </summary>
    public interface IMicroscope
    {
        MicroscopeBeams Beams { get; }
        GasInjection GasInjection { get; }
        Imaging Imaging { get; }
        Patterning Patterning { get; }
    }
}

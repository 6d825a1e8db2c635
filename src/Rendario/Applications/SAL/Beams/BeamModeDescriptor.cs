/*
 * Describes one beam mode by its name alone.
 */
namespace Rendario.Applications.SAL.Beams
{
    public class BeamModeDescriptor
    {
        public string Name { get; set; }
    }
}

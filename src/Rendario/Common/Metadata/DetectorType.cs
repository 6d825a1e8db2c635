/*
 * Detector kinds that a detector can report as its type.
 */
namespace Rendario.Common.Metadata
{
    public enum DetectorType
    {
        ETD,
        TLD,
        ICE
    }
}

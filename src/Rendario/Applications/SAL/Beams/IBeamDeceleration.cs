/*
 * Exposes one flag telling whether beam deceleration is available.
 */
namespace Rendario.Applications.SAL.Beams
{
    public interface IBeamDeceleration
    {
        bool IsAvailable { get; }
    }
}

/*
 * Write-only density and liquid volume settings for a buoyancy component adapter.
 */
namespace VallaTor
{
    public interface IBuoyantForceAdpter : IMechanicEngineComponentAdpter
    {
        float density { set; }
        float liquidVolume { set; }
    }
}

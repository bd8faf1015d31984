
/*
 * Action counterpart of the collider adapter, with a write-only integer bounce material.
 */
namespace VallaTor
{
    public interface IForceColliderAction:IMechanicEngineComAction
    {
        int BounceMaterial { set; }
    }
}

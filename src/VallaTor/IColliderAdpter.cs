/*
 * Component adapter whose only member sets a bounce material as an integer.
 */
namespace VallaTor
{
    public interface IColliderAdpter : IMechanicEngineComponentAdpter
    {
         int BounceMaterial { set; }
    }
}

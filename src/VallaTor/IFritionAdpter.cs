/*
 * Adapter counterpart of the friction action, with a write-only integer material type.
 */
namespace VallaTor
{
    public interface IFritionAdpter : IMechanicEngineComponentAdpter
    {
        int MaterialType { set; }
    }
}

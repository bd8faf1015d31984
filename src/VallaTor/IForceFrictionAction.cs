
/*
 * Action that sets a friction material type as a write-only integer.
 */
namespace VallaTor
{
    public interface IForceFrictionAction:IMechanicEngineComAction
    {
        int MaterialType { set; }
      
    }
}

/*
 * Adapter-side counterpart of the action that takes two objects with integer materials.
 */
namespace VallaTor
{
    public interface IQiDianDaoGuiAdpter : IMechanicEngineComponentAdpter
    {
        void InitLeftAndRightObjet(int leftMaterial, string leftObjID, int rightMaterial, string rightObjID);
    }
}

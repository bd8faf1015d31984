/*
 * Engine component set up with two objects, each with an integer material.
 */
using UnityEngine;
using VallaTor;


namespace BrideLin
{
    public interface IQiDianDaoGuiAction : IMechanicEngineComAction
    {
        void InitLeftAndRightObjet(int leftMaterial, string leftObjID, int rightMaterial, string rightObjID);
    }
}

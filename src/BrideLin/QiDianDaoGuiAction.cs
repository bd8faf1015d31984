/*
 * Binds an adapter component to an object and forwards the two-object initialisation to it,
 * keeping the arguments in the same order. Bind returns early if the engine adapter is null,
 * leaving adapter unset, so InitLeftAndRightObjet needs a successful Bind first.
 */
using VallaTor;
using Autofac;
using UnityEngine;

namespace BrideLin
{
    [Register(Singleton = false)]
    internal class QiDianDaoGuiAction : MechanicEngineComAction, IQiDianDaoGuiAction
    {
        private IQiDianDaoGuiAdpter adapter;

        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<IQiDianDaoGuiAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }

        public void InitLeftAndRightObjet(int leftMaterial, string leftObjID, int rightMaterial, string rightObjID)
        {
            adapter.InitLeftAndRightObjet(leftMaterial, leftObjID, rightMaterial, rightObjID);
        }
    }
}

/*
 * Binds an adapter component to an object and forwards each call to it. Bind returns early when
 * the engine adapter is null, which leaves adapter unset. Init, OnSuperOrDownPosition and
 * GetSinkHeight therefore need a successful Bind before use.
 */
using UnityEngine;
using VallaTor;
using Autofac;

namespace BrideLin
{
    [Register(Singleton = false)]
    internal class HaiMianAction : MechanicEngineComAction, IHaiMianAction
    {
        private IHaiMianAdpter adapter;

        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<IHaiMianAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }

        public void Init(float volume, float tanXingMoLiang)
        {
            adapter.Init(volume, tanXingMoLiang);
        }

        public void OnSuperOrDownPosition(string objID, float contactArea, float mass)
        {
            adapter.OnSuperOrDownPosition(objID, contactArea, mass);
        }

        public float GetSinkHeight()
        {
            return adapter.GetSinkHeight();
        }
    }
}

/*
 * Adapter over the engine's SmallCar component. SetOwner finds or attaches it on the owning
 * MechanicObject, Init passes a radius and the lunziID array to the component's init, and
 * SetMonitorState toggles monitoring. Both forwarding methods need SetOwner to have run first.
 */
using System;
using UnityEngine;
using Object = System.Object;
using Autofac;
namespace VallaTor
{
    [Register(As = typeof(ISmallCarAdpter))]
    class SmallCarAdpter : MechanicComponentAdpter, ISmallCarAdpter
    {
        private VlabMechanicEngine.SmallCar _com;
        public void Init(float radius, string[] lunziID)
        {
            _com.init(radius, lunziID);
        }

        public void SetMonitorState(bool isStart)
        {
            _com.SetMonitorState(isStart);
        }

        public override VlabMechanicEngine.MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(VlabMechanicEngine.MechanicObject fo)
        {
            _com = fo.GetComponent<VlabMechanicEngine.SmallCar>();
            if (_com == null)
            {
                _com = fo.AddComponent<VlabMechanicEngine.SmallCar>();
            }
        }
    }
}

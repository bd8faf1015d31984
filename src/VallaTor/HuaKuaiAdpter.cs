/*
 * Adapter for the engine's HuaKuai component. After SetOwner attaches it, callers set up the left
 * and right objects with their material ids, apply forces, set a friction value, toggle
 * monitoring, and read velocity and acceleration vectors back. Each method forwards directly to
 * _com.
 */
using System;
using UnityEngine;
using Object = System.Object;
using Autofac;
namespace VallaTor
{
    [Register(As = typeof(IHuaKuaiAdpter))]
    class HuaKuaiAdpter : MechanicComponentAdpter, IHuaKuaiAdpter
    {
        private VlabMechanicEngine.HuaKuai _com;
        public void InitLeftAndRightObjet(int leftMaterial, string leftObjID, int rightMaterial, string rightObjID)
        {
            // The cast to BaseEnergy selects the Init(int, MechanicObject, int, MechanicObject)
            // defined on that type. Whatever GetObject returns for each id is passed on with no
            // null check here.
            VlabMechanicEngine.MechanicObject leftMechanicObj = VlabMechanicEngine.MechanicEngine.GetInstance().GetObject(leftObjID);
            VlabMechanicEngine.MechanicObject rightMechanicObj = VlabMechanicEngine.MechanicEngine.GetInstance().GetObject(rightObjID);
            ((VlabMechanicEngine.BaseEnergy)_com).Init(leftMaterial, leftMechanicObj, rightMaterial, rightMechanicObj);
        }
        public void AddForce(Vector3 force)
        {
            _com.AddForce(force);
        }

        public Vector3 GetVelocityMoveState()
        {
            return _com.GetVelocityMoveState();
        }

        public Vector3 GetAccelerationMoveState()
        {
            return _com.GetAccelerationMoveState();
        }
       
        /// <summary>
        /// frictionXiShu is forwarded as given; no range is enforced at this layer.
        /// </summary>
        public void SetFriction(float frictionXiShu)
        {
            _com.SetFriction(frictionXiShu);
        }

        public void SetMonitorState(bool Start)
        {
            _com.SetMonitorState(Start);
        }

        public override VlabMechanicEngine.MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(VlabMechanicEngine.MechanicObject fo)
        {
            _com = fo.GetComponent<VlabMechanicEngine.HuaKuai>();
            if (_com == null)
            {
                _com = fo.AddComponent<VlabMechanicEngine.HuaKuai>();
            }
        }
    }
}

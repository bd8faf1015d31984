/*
 * Binds a spring dynamometer component adapter to an object. It forwards stiffness, velocity,
 * deformation, movement, hook and ring links, and callback registration to that adapter, and reads
 * back the spring force. Bind must succeed before other members run, because each goes straight to
 * the stored adapter.
 */
using System;
using Autofac;
using UnityEngine;

namespace VallaTor
{
    [Register(Singleton = false)]
    public class SpringDynamometerAction : MechanicEngineComAction, ISpringDynamometerAction
    {
        private ISpringDynamometerAdpter adapter;
        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<ISpringDynamometerAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }

        /// <summary>
        /// Write-only, as is velocity. springForce is the only value read back here.
        /// </summary>
        public float elasticityCoefficien
        {
            set { adapter.elasticityCoefficien = value; }
        }

        public float springForce
        {
            get { return adapter.springForce; }
        }

        public Vector3 velocity
        {
            set { adapter.velocity = value; }
        }

        public void AddDeformationChangedCallback(Action<float> callback)
        {
            adapter.AddDeformationChangedCallback(callback);
        }

        public void AddHookObjectPositionChangedCallback(Action<Vector3> callback)
        {
            adapter.AddHookObjectPositionChangedCallback(callback);
        }

        public void SetDeformation(float deformation, bool isMoving)
        {
            adapter.SetDeformation(deformation, isMoving);
        }

        /// <summary>
        /// objID1 and springHookObjPath name the hook point; objID2 and linkObjPath name the linked
        /// point. An empty path means the object itself.
        /// </summary>
        public void SetHookLinkObject(string objID1, string springHookObjPath, string objID2, string linkObjPath)
        {
            adapter.SetHookLinkObject(objID1, springHookObjPath, objID2, linkObjPath);
        }

        /// <summary>
        /// Returns the component's SetMoveDistance result, passed unchanged through the adapter.
        /// </summary>
        public bool SetMoveDistance(Vector3 distance)
        {
            return adapter.SetMoveDistance(distance);
        }

        public void SetRingLinkObject(string objID)
        {
           adapter.SetRingLinkObject(objID);
        }
    }
}

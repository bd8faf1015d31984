/*
 * Drives a SpringDynamometer component from engine object IDs and Unity transforms. The hook link
 * is given as the linked object plus live position functions for two points. The ring link is
 * given as an object alone. Stiffness, velocity and deformation values are forwarded. SetOwner
 * finds or adds the component and must run before any other member. Change callbacks are added to
 * the component's delegates.
 */
using System;
using UnityEngine;
using VlabMechanicEngine;
using Autofac;

namespace VallaTor
{
    [Register(As = typeof(ISpringDynamometerAdpter))]
    class SpringDynamometerAdpter : MechanicComponentAdpter, ISpringDynamometerAdpter
    {
        private SpringDynamometer _com;

        public override MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(MechanicObject mo)
        {
            _com = mo.GetComponent<SpringDynamometer>();
            if (_com == null)
            {
                _com = mo.AddComponent<SpringDynamometer>();
            }
        }

        public float elasticityCoefficien
        {
            set { _com.SetElasticityCoefficien(value); }
        }

        public float springForce
        {
            get { return _com.GetSpringForce(); }
        }

        public Vector3 velocity
        {
            set { _com.SetVelocity(value); }
        }

        public void AddDeformationChangedCallback(Action<float> callback)
        {
            // Handlers accumulate through +=, so each registration adds another call on every
            // change. No removal is offered here.
            _com.DeformationChangedCallback += callback;
        }

        public void AddHookObjectPositionChangedCallback(Action<Vector3> callback)
        {
            _com.HookObjectPositionChangedCallback += callback;
        }

        public void SetDeformation(float deformation, bool isMoving)
        {
            _com.SetDeformation(deformation, isMoving);
        }
        /// <summary>
        /// An empty path returns the parent. Any other path goes to Transform.Find and may yield
        /// null.
        /// </summary>
        private Transform FindChild(Transform parent, string path)
        {
            if (path == "")
            {
                return parent;
            }
            return parent.Find(path);
        }
        public void SetHookLinkObject(string objID1, string springHookObjPath, string objID2, string linkObjPath)
        {
            // Any failed lookup on either object returns without calling the component.
            MechanicObject springHook = MechanicEngine.GetInstance().GetObject(objID1);
            if (springHook == null) return;
            GameObject springHookObject = springHook.UnityObject;
            if (springHookObject == null) return;
            var springLinkPathTrans = FindChild(springHookObject.transform, springHookObjPath);
            if (springLinkPathTrans == null)
            {
                return;
            }

            MechanicObject linkObjMo = MechanicEngine.GetInstance().GetObject(objID2);
            if (linkObjMo == null) return;
            GameObject linkObj = linkObjMo.UnityObject;
            if (linkObj == null) return;
            var linkPathTrans = FindChild(linkObj.transform, linkObjPath);
            if (linkPathTrans == null)
            {
                return;
            }
            // The first object only provides the hook point. The component keeps the second object
            // and reads both positions through the lambdas on demand.
            _com.SetHookLinkObject(linkObjMo, () => springLinkPathTrans.position, () => linkPathTrans.position);
        }

        public bool SetMoveDistance(Vector3 distance)
        {
            return _com.SetMoveDistance(distance);
        }

        public void SetRingLinkObject(string objID)
        {
            MechanicObject linkObjMo = MechanicEngine.GetInstance().GetObject(objID);
            if (linkObjMo == null) return;
            _com.SetRingLinkObject(linkObjMo);
        }
    }
}

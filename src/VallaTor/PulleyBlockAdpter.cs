/*
 * Feeds a PulleyBlock component from engine object IDs. Hook and link objects are passed directly.
 * The measure object is passed with live position functions for two attachment points. The pulley
 * layout and moving pulley mass are forwarded. SetOwner finds or adds the component and must run
 * first. Balance force and line count are read from the component on each access.
 */
using UnityEngine;
using VlabMechanicEngine;
using Autofac;

namespace VallaTor
{
    [Register(As = typeof(IPulleyBlockAdpter))]
    class PulleyBlockAdpter : MechanicComponentAdpter, IPulleyBlockAdpter
    {
        private PulleyBlock _com;

        public override MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(MechanicObject fo)
        {
            _com = fo.GetComponent<PulleyBlock>();
            if (_com == null)
            {
                _com = fo.AddComponent<PulleyBlock>();
            }
        }

        /// <summary>
        /// Returns the parent for an empty path and otherwise resolves a relative child path,
        /// giving null when nothing matches.
        /// </summary>
        private Transform FindChild(Transform parent, string path)
        {
            if (path == "")
            {
                return parent;
            }
            return parent.Find(path);
        }

        public Vector3 balanceForce
        {
            get { return _com.GetBalanceForce(); }
        }

        public int lineCount
        {
            get { return _com.GetLineCount(); }
        }

        /// <summary>
        /// The counts and side flag are passed unchanged to SetPulleyLinkType.
        /// </summary>
        public void SetPulleyType(int movingPulleyCount, int fixedPulleyCount, bool isLineRight)
        {
            _com.SetPulleyLinkType(movingPulleyCount,fixedPulleyCount,isLineRight);
        }

        public void SetHookObject(string objID)
        {
            MechanicObject linkObjMo = MechanicEngine.GetInstance().GetObject(objID);
            // An unknown ID returns silently and leaves the component unchanged.
            if (linkObjMo == null) return;
            _com.SetHookObject(linkObjMo);
        }

        public void SetLinkObject(string objID)
        {
            MechanicObject linkObjMo = MechanicEngine.GetInstance().GetObject(objID);
            if (linkObjMo == null) return;
            _com.SetLinkObject(linkObjMo);
        }

        public void SetMeasureObject(string objID1, string pulleyBlockLinkObjPath, string objID2, string linkObjPath)
        {
            // The first object only supplies an attachment transform. The component receives the
            // second object plus two position functions.
            MechanicObject pulleyBlock = MechanicEngine.GetInstance().GetObject(objID1);
            if (pulleyBlock == null) return;
            GameObject pulleyBlockObject = pulleyBlock.UnityObject;
            if (pulleyBlockObject == null) return;
            var pulleyBlockLinkPathTrans = FindChild(pulleyBlockObject.transform, pulleyBlockLinkObjPath);
            if (pulleyBlockLinkPathTrans == null)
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
            // The lambdas keep the transforms, so positions are read each time the component calls
            // them rather than fixed at this call.
            _com.SetMeasureObject(linkObjMo,()=> pulleyBlockLinkPathTrans.position,()=>linkPathTrans.position);
        }

        public void SetMovingPulleyMass(float mass)
        {
            _com.SetMovingPulleyMass(mass);
        }

        public void RemoveHookObject()
        {
            _com.RemoveHookObject();
        }

        public void RemoveLinkObject()
        {
            _com.RemoveLinkObject();
        }

        public void RemoveMeasureObject()
        {
            _com.RemoveMeasureObject();
        }
    }
}

/*
 * Connects a Pulley component to other engine objects. Up and down objects are passed directly.
 * Left and right objects are passed with two position functions: one for an attachment point on
 * the pulley and one for a point on the linked object. SetOwner stores the owning object, finds or
 * adds the component, and must run before any other member. The balance force and pulley type are
 * read from the component on each access.
 */
using UnityEngine;
using VlabMechanicEngine;
using Autofac;

namespace VallaTor
{
    [Register(As = typeof(IPulleyAdpter))]
    class PulleyAdpter : MechanicComponentAdpter, IPulleyAdpter
    {
        private Pulley _com;
        private MechanicObject _mo;

        public override MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(MechanicObject mo)
        {
            _mo = mo;
            _com = mo.GetComponent<Pulley>();
            if (_com == null)
            {
                _com = mo.AddComponent<Pulley>();
            }
        }

        /// <summary>
        /// An empty path returns the parent itself; any other path is resolved relative to it by
        /// Transform.Find. For example, "" gives the parent, and "A/B" gives child B of child A, or
        /// null if either is absent.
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

        public int pulleyType
        {
            get { return _com.GetPulleyType(); }
        }

        public void SetUpObject(string objID)
        {
            MechanicObject forceObj = MechanicEngine.GetInstance().GetObject(objID);
            // An unknown ID returns without changing the component, here and in the other setters.
            if (forceObj == null)
            {
                return;
            }
            _com.SetUpObject(forceObj);
        }

        public void SetDownObject(string objID)
        {
            MechanicObject objMO = MechanicEngine.GetInstance().GetObject(objID);
            if (objMO==null)
            {
                return;
            }
            _com.SetDownObject(objMO);
        }

        public void SetLeftObject(string objID, string pulleyLeftLinkObjPath, string linkObjPath)
        {
            // Every lookup must succeed: the linked object, its Unity object, its child, and the
            // pulley's own child. If any fails, the method returns without changing anything.
            MechanicObject linkObjMo =MechanicEngine.GetInstance().GetObject(objID);
            if (linkObjMo == null) return;
            GameObject linkObj = linkObjMo.UnityObject;
            if(linkObj==null)return;
            var linkPathTrans = FindChild(linkObj.transform, linkObjPath);
            if (linkPathTrans==null)
            {
                return;
            }

            Transform pulleyPathTrans = FindChild(_mo.UnityObject.transform, pulleyLeftLinkObjPath);
            if (pulleyPathTrans == null)
            {
                return;
            }
            // The lambdas capture the transforms, so each call reads their current positions
            // rather than the positions at setup time.
            _com.SetLeftObject(linkObjMo,()=>pulleyPathTrans.position,()=> linkPathTrans.position);
        }
        public void SetRightObject(string objID, string pulleyRightLinkObjPath, string linkObjPath)
        {
            MechanicObject linkObjMo = MechanicEngine.GetInstance().GetObject(objID);
            if (linkObjMo == null) return;
            GameObject linkObj = linkObjMo.UnityObject;
            if (linkObj == null) return;
            var linkPathTrans = FindChild(linkObj.transform, linkObjPath);
            if (linkPathTrans == null)
            {
                return;
            }
            Transform pulleyPathTrans = FindChild(_mo.UnityObject.transform, pulleyRightLinkObjPath);
            if (pulleyPathTrans == null)
            {
                return;
            }
            _com.SetRightObject(linkObjMo, () => pulleyPathTrans.position, () => linkPathTrans.position);
        }

        public void RemoveUpObject()
        {
            _com.RemoveUpObject();
        }

        public void RemoveDownObject()
        {
            _com.RemoveDownObject();
        }

        public void RemoveLeftObject()
        {
            _com.RemoveLeftObject();
        }
        public void RemoveRightObject()
        {
            _com.RemoveRightObject();
        }
    }
}

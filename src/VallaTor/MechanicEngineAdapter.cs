/*
 * Lazily created singleton that holds the mechanics engine and turns string object ids back into
 * MechanicObjects for each operation. Objects are registered from GameObjects and are identified
 * afterwards by the GUID returned. Links, enable state, mass and components all look the object up
 * first and return without effect when it is missing. Component adapters are resolved from
 * Autofac.DependencyInjection.Container and bound to their object with SetOwner, the step that the
 * adapters' other members depend on.
 */
using ASETool;
using Autofac;
using System;
using System.Diagnostics;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using VlabMechanicEngine;
namespace VallaTor
{
    public class MechanicEngineAdapter : IMechanicEngineAdpter
    {
        /// <summary>
        /// Created on the first GetInstance call and returned to every later caller.
        /// </summary>
        static MechanicEngineAdapter _MechanicEngineAdapter;
        private VlabMechanicEngine.MechanicEngine _MechanicEngine;

        public static MechanicEngineAdapter GetInstance()
        {
            if (_MechanicEngineAdapter == null)
            {
                _MechanicEngineAdapter = new MechanicEngineAdapter();
            }
            return _MechanicEngineAdapter;
        }

        /// <summary>
        /// Initialises the engine singleton from the MechanicEngine folder under
        /// Application.streamingAssetsPath as soon as an adapter is built. A later Init(configPath)
        /// calls the engine's Init again with the caller's path.
        /// </summary>
        public MechanicEngineAdapter()
        {
            if (_MechanicEngine == null)
            {
                _MechanicEngine = VlabMechanicEngine.MechanicEngine.GetInstance();
                _MechanicEngine.Init(UnityEngine.Application.streamingAssetsPath + "/MechanicEngine");
            }
        }

        public void Init(string configPath)
        {
            _MechanicEngine.Init(configPath);
        }

        public void StartSimulation()
        {
            _MechanicEngine.StartSimulation();
        }

        public void StopSimulation()
        {
            _MechanicEngine.StopSimulation();
        }

        /// <summary>
        /// Advances the engine by dt through its Update, so the simulation moves only as often as
        /// this is called.
        /// </summary>
        public void OnFixedUpdate(float dt)
        {
            _MechanicEngine.Update(dt);
        }

        /// <summary>
        /// Returns the new object's GUID, the id the other methods here take, or an empty string
        /// when go is null or the engine returns no object.
        /// </summary>
        public string AddObject(GameObject go, float mass, bool isStatic)
        {
            if (go == null) return "";

            MechanicObject mobj = _MechanicEngine.AddObject(mass, go, isStatic);
            if (mobj == null) return "";

            return mobj.GetGuid();
        }

        public string AddObjectPath(GameObject go, string path, float mass, bool isStatic)
        {
            // Transform.Find treats path as relative to go, with '/' separating levels. For
            // example, path "Arm/Tip" finds child Tip under child Arm. A null go or an unmatched
            // path gives an empty id.
            Transform found = go == null ? null : go.transform.Find(path);
            GameObject tempgo = found == null ? null : found.gameObject;
            if (tempgo == null) return "";


            UnityEngine.Debug.Log("AddObjectPath" + tempgo);
            MechanicObject mobj = _MechanicEngine.AddObject(mass, tempgo, isStatic);
            if (mobj == null) return "";

            return mobj.GetGuid();
        }

        public void RemoveObject(string objID)
        {
            MechanicObject mo = _MechanicEngine.GetObject(objID);
            if (mo == null) return;

            _MechanicEngine.RemoveObject(mo);
        }

        public void AddLink(string objID1, string objID2, Vector3 linkDirection, int linkType)
        {
            MechanicObject linkObject1 = _MechanicEngine.GetObject(objID1);
            MechanicObject linkObject2 = _MechanicEngine.GetObject(objID2);
            if (linkObject1 == null || linkObject2 == null) return;
            // Enum.IsDefined rejects ints with no matching LinkType member, so an unknown linkType
            // is ignored instead of being cast to an undefined value.
            if (!Enum.IsDefined(typeof(LinkType), linkType)) return;

            _MechanicEngine.LinkTwoObject(linkObject1, linkObject2, linkDirection, (LinkType)linkType);
        }

        public void AddLink(string objID1, string linkObjPath1, string objID2, string linkObjPath2, int linkType)
        {
            MechanicObject linkObj1 = _MechanicEngine.GetObject(objID1);
            MechanicObject linkObj2 = _MechanicEngine.GetObject(objID2);
            if (linkObj1 == null || linkObj2 == null) return;
            if (!Enum.IsDefined(typeof(LinkType), linkType)) return;


            var unityObj1 = linkObj1.UnityObject;
            var unityObj2 = linkObj2.UnityObject;
            if (unityObj1 == null || unityObj2 == null) return;

            var linkPathTrans1 = FindChild(unityObj1.transform, linkObjPath1);
            var linkPathTrans2 = FindChild(unityObj2.transform, linkObjPath2);
            if (linkPathTrans1 == null || linkPathTrans2 == null) return;

            // The lambdas capture the transforms, so the engine reads their current world
            // positions whenever it calls them, not positions fixed at link time.
            _MechanicEngine.LinkTwoObject(linkObj1, () =>
            {
                return linkPathTrans1.position;
            }, linkObj2, () =>
            {
                return linkPathTrans2.position;
            }, (LinkType)linkType);
        }

        private Transform FindChild(Transform parent, string path)
        {
            // Only an empty string selects the parent itself; any other value, null included, goes
            // to Transform.Find.
            if (path == "")
            {
                return parent;
            }
            else
            {
                return parent.Find(path);
            }
        }

        public void RemoveLink(string objID1, string objID2)
        {
            MechanicObject linkObject1 = _MechanicEngine.GetObject(objID1);
            MechanicObject linkObject2 = _MechanicEngine.GetObject(objID2);
            if (linkObject1 == null || linkObject2 == null) return;

            _MechanicEngine.RemoveLink(linkObject1, linkObject2);
        }

        /// <summary>
        /// Returns default(T), which is null for an interface, when the id is unknown or resolution
        /// yields nothing. Otherwise SetOwner attaches or reuses the engine component. Resolved
        /// types not derived from MechanicComponentAdpter come back without an owner.
        /// </summary>
        public T AddComponent<T>(string objID) where T : IMechanicEngineComponentAdpter
        {
            MechanicObject mObj = _MechanicEngine.GetObject(objID);
            if (mObj == null) return default(T);

            T com = Autofac.DependencyInjection.Container.Resolve<T>();
            if (com == null) return default(T);

            var c = com as MechanicComponentAdpter;
            if (c != null)
            {
                c.SetOwner(mObj);
            }
            return com;
        }

        public void RemoveComponent(string objID, IMechanicEngineComponentAdpter component)
        {
            var com = component as MechanicComponentAdpter;
            if (com == null) return;

            MechanicObject mObj = _MechanicEngine.GetObject(objID);
            if (mObj == null) return;

            // GetComponent returns the engine component recorded at SetOwner, which the owning
            // object then removes.
            var c = com.GetComponent();
            mObj.RemoveComponent(c);
        }

        public void Clear()
        {
            _MechanicEngine.Clear();
        }

        public void SetObjectEnable(string objID, bool isEnable)
        {
            MechanicObject mObj = _MechanicEngine.GetObject(objID);
            if (mObj == null) return;

            mObj.SetEnable(isEnable);
        }

        public void SetObjectMass(string objID, float mass)
        {
            MechanicObject mObj = _MechanicEngine.GetObject(objID);
            if (mObj == null) return;

            mObj.SetMass(mass);
        }
    }
}

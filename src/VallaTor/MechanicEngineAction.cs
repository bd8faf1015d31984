/*
 * Singleton action-layer entry point to the mechanics engine. It resolves entity ids to agent
 * GameObjects and forwards lifecycle, object, link, enable and mass calls to the
 * MechanicEngineAdapter singleton, returning quietly or with an empty id when something is
 * missing. The gravity, centre-of-mass and collision-ignore calls bypass the adapter and use the
 * engine singleton directly. The string ids returned by AddObject and AddObjectPath are the keys
 * every later call takes.
 */
using AgentSystem;
using ASETool;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using VlabMechanicEngine;
using Autofac;
namespace VallaTor
{
    [Register(Singleton = true)]
    public class MechanicEngineAction : IMechanicEngineAction
    {
        /// <summary>
        /// Comes from MechanicEngineAdapter.GetInstance, so this action and any other caller of
        /// GetInstance share one adapter and, through it, one engine.
        /// </summary>
        private IMechanicEngineAdpter _MechanicEngineAdpter;
        /// <summary>
        /// The same engine singleton the adapter wraps; it is used directly by the gravity,
        /// centre-of-mass and collision methods at the end.
        /// </summary>
        private VlabMechanicEngine.MechanicEngine engine = VlabMechanicEngine.MechanicEngine.GetInstance();

        public MechanicEngineAction()
        {
            _MechanicEngineAdpter = MechanicEngineAdapter.GetInstance();
        }

        public void Init(string configPath)
        {
            if (_MechanicEngineAdpter == null) return;

            _MechanicEngineAdpter.Init(configPath);
        }

        public void StartSimulation()
        {
            if (_MechanicEngineAdpter == null) return;

            _MechanicEngineAdpter.StartSimulation();
        }

        public void StopSimulation()
        {
            if (_MechanicEngineAdpter == null) return;

            _MechanicEngineAdpter.StopSimulation();
        }

        public void OnFixedUpdate(float dt)
        {
            if (_MechanicEngineAdpter == null) return;
            _MechanicEngineAdpter.OnFixedUpdate(dt);
        }

        /// <summary>
        /// Resolves the entity id to an agent through the agent manager and registers the agent's
        /// GameObject. It returns the engine object's GUID, or an empty string when the adapter,
        /// the agent or the engine object is missing.
        /// </summary>
        public string AddObject(ulong entityID, float mass, bool isStatic)
        {
            if (_MechanicEngineAdpter == null) return "";

            var agent = ASETool.AgentManagerExtension.GetAgentById(AgentSystem.AgentSystem.singleton.manager, entityID);
            if (agent == null) return "";

            return _MechanicEngineAdpter.AddObject(agent.agentObj, mass, isStatic);
        }

        /// <summary>
        /// Like AddObject, but registers the child found at path under the agent's GameObject, so
        /// the body can be a sub-part of the entity.
        /// </summary>
        public string AddObjectPath(ulong entityID, string path, float mass, bool isStatic)
        {
            if (_MechanicEngineAdpter == null) return "";

            var agent = ASETool.AgentManagerExtension.GetAgentById(AgentSystem.AgentSystem.singleton.manager, entityID);
            if (agent == null) return "";

            return _MechanicEngineAdpter.AddObjectPath(agent.agentObj, path, mass, isStatic);
        }

        public void RemoveObject(string objID)
        {
            if (_MechanicEngineAdpter == null) return;

            _MechanicEngineAdpter.RemoveObject(objID);
        }

        /// <summary>
        /// linkType travels as an int; the adapter ignores values with no matching LinkType member.
        /// </summary>
        public void AddLink(string objID1, string objID2, Vector3 linkDirection, int linkType)
        {
            if (_MechanicEngineAdpter == null) return;

            _MechanicEngineAdpter.AddLink(objID1, objID2, linkDirection, linkType);
        }

        /// <summary>
        /// Links at child transforms. linkObjPath1 and linkObjPath2 are resolved under each
        /// object's Unity object, and an empty path means the object itself.
        /// </summary>
        public void AddLink(string objID1, string linkObjPath1, string objID2, string linkObjPath2, int linkType)
        {
            if (_MechanicEngineAdpter == null) return;

            _MechanicEngineAdpter.AddLink(objID1, linkObjPath1, objID2, linkObjPath2, linkType);
        }

        public void RemoveLink(string objID1, string objID2)
        {
            if (_MechanicEngineAdpter == null) return;
            _MechanicEngineAdpter.RemoveLink(objID1, objID2);
        }

        public void Clear()
        {
            if (_MechanicEngineAdpter == null) return;

            _MechanicEngineAdpter.Clear();
        }

        public void SetObjectEnable(string objID, bool isEnable)
        {
            if (_MechanicEngineAdpter == null) return;
            _MechanicEngineAdpter.SetObjectEnable(objID, isEnable);
        }

        public void SetObjectMass(string objID, float mass)
        {
            if (_MechanicEngineAdpter == null) return;

            _MechanicEngineAdpter.SetObjectMass(objID, mass);
        }

        /// <summary>
        /// These methods go to the engine directly and do nothing when an id is not found.
        /// </summary>
        public void EnableGravity(string objID, bool enable)
        {
            var obj = engine.GetObject(objID);
            if (obj != null)
            {
                engine.EnableGravity(obj, enable);
            }
        }
        public void SetCenterOfMass(string objID, Vector3 com)
        {
            var obj = engine.GetObject(objID);
            if (obj != null)
            {
                obj.SetCenterOfMass(com);
            }
        }
        public void ReSetCenterOfMass(string objID)
        {
            var obj = engine.GetObject(objID);
            if (obj != null)
            {
                obj.ResetCenterOfMass();
            }
        }

        /// <summary>
        /// Both ids must resolve; if either is unknown, the collision setting is left unchanged.
        /// </summary>
        public void IgnoreObjectCollision(string objId1, string objId2, bool ignore)
        {
            var obj1 = engine.GetObject(objId1);
            var obj2 = engine.GetObject(objId2);
            if (obj1 != null && obj2 != null)
            {
                engine.IgnoreObjectCollision(obj1, obj2, ignore);
            }
        }
    }

}

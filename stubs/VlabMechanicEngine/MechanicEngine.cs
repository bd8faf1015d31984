// Stand-in for the core of the mechanics engine VlabMechanicEngine (it can't be had here): objects
// moved as point masses under gravity above a floor at y = 0, links, ignored collision pairs, and
// the bases of the engine's components. g = 9.81 m/s², y is up.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VlabMechanicEngine
{
    public enum LinkType
    {
        Fixed = 0,
        Hinge = 1
    }

    /// <summary>
    /// The engine, one per process. A step moves every enabled object after its components.
    /// </summary>
    public class MechanicEngine
    {
        public const float Gravity = 9.81f;

        private static MechanicEngine _instance;

        private readonly List<MechanicObject> _objects = new List<MechanicObject>();
        private readonly List<Link> _links = new List<Link>();
        private readonly List<(MechanicObject, MechanicObject)> _ignoredPairs = new List<(MechanicObject, MechanicObject)>();
        private bool _isSimulating;

        public static MechanicEngine GetInstance()
        {
            if (_instance == null)
            {
                _instance = new MechanicEngine();
            }
            return _instance;
        }

        /// <summary>
        /// The configuration path given to Init.
        /// </summary>
        public string ConfigPath { get; private set; }

        public void Init(string configPath)
        {
            ConfigPath = configPath;
        }

        public void StartSimulation()
        {
            _isSimulating = true;
        }

        public void StopSimulation()
        {
            _isSimulating = false;
        }

        public MechanicObject AddObject(float mass, GameObject go, bool isStatic)
        {
            var mo = new MechanicObject(mass, go, isStatic);
            _objects.Add(mo);
            return mo;
        }

        /// <summary>
        /// The object with this id; null for an unknown, null or empty id.
        /// </summary>
        public MechanicObject GetObject(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            return _objects.Find(o => o.GetGuid() == id);
        }

        public void RemoveObject(MechanicObject mo)
        {
            _objects.Remove(mo);
            _links.RemoveAll(l => l.First == mo || l.Second == mo);
            _ignoredPairs.RemoveAll(p => p.Item1 == mo || p.Item2 == mo);
        }

        /// <summary>
        /// Removes every object and link.
        /// </summary>
        public void Clear()
        {
            _objects.Clear();
            _links.Clear();
            _ignoredPairs.Clear();
        }

        public void EnableGravity(MechanicObject mo, bool enable)
        {
            mo.UseGravity = enable;
        }

        public void IgnoreObjectCollision(MechanicObject mo1, MechanicObject mo2, bool ignore)
        {
            _ignoredPairs.RemoveAll(p => IsPair(p, mo1, mo2));
            if (ignore)
            {
                _ignoredPairs.Add((mo1, mo2));
            }
        }

        /// <summary>
        /// True when collisions between the two objects are ignored.
        /// </summary>
        internal bool IsCollisionIgnored(MechanicObject mo1, MechanicObject mo2)
        {
            return _ignoredPairs.Exists(p => IsPair(p, mo1, mo2));
        }

        private static bool IsPair((MechanicObject, MechanicObject) pair, MechanicObject mo1, MechanicObject mo2)
        {
            return (pair.Item1 == mo1 && pair.Item2 == mo2) || (pair.Item1 == mo2 && pair.Item2 == mo1);
        }

        /// <summary>
        /// Fixed keeps mo1 at its present offset from mo2; Hinge keeps mo1's centre of mass at its
        /// present distance from mo2, so mo1 swings about mo2.
        /// </summary>
        public void LinkTwoObject(MechanicObject mo1, MechanicObject mo2, Vector3 axis, LinkType type)
        {
            Func<Vector3> point1 = type == LinkType.Fixed ? () => mo1.Position : () => mo1.CenterOfMass;
            LinkTwoObject(mo1, point1, mo2, () => mo2.Position, type);
        }

        /// <summary>
        /// The two points are read anew at each step; mo1 follows. Fixed keeps point1 at its
        /// present offset from point2; Hinge keeps the present distance between the two points.
        /// </summary>
        public void LinkTwoObject(MechanicObject mo1, Func<Vector3> point1, MechanicObject mo2, Func<Vector3> point2, LinkType type)
        {
            if (type == LinkType.Fixed)
            {
                Vector3 offset = point1() - point2();
                _links.Add(new Link(mo1, mo2, () =>
                {
                    mo1.Position += point2() + offset - point1();
                    mo1.Velocity = mo2.Velocity;
                }));
            }
            else
            {
                float distance = Vector3.Distance(point1(), point2());
                _links.Add(new Link(mo1, mo2, () => HoldDistance(mo1, point1(), mo2, point2(), distance)));
            }
        }

        public void RemoveLink(MechanicObject mo1, MechanicObject mo2)
        {
            _links.RemoveAll(l => l.First == mo1 && l.Second == mo2);
        }

        /// <summary>
        /// Moves mo1 so that its point is at distance from mo2's point, and drops its velocity
        /// along that line.
        /// </summary>
        private static void HoldDistance(MechanicObject mo1, Vector3 point1, MechanicObject mo2, Vector3 point2, float distance)
        {
            Vector3 direction = (point1 - point2).normalized;
            mo1.Position += point2 + direction * distance - point1;
            mo1.Velocity -= direction * Vector3.Dot(mo1.Velocity - mo2.Velocity, direction);
        }

        /// <summary>
        /// One step: the enabled objects' components, then their motion, then the links. Nothing
        /// happens while the simulation is stopped.
        /// </summary>
        public void Update(float dt)
        {
            if (!_isSimulating)
            {
                return;
            }
            foreach (MechanicObject mo in _objects.ToArray())
            {
                if (mo.Enabled)
                {
                    mo.StepComponents(dt);
                }
            }
            foreach (MechanicObject mo in _objects)
            {
                if (mo.Enabled && !mo.IsStatic)
                {
                    mo.Move(dt);
                }
            }
            foreach (Link link in _links)
            {
                if (link.First.Enabled)
                {
                    link.Hold();
                }
            }
        }

        private class Link
        {
            public Link(MechanicObject first, MechanicObject second, Action hold)
            {
                First = first;
                Second = second;
                Hold = hold;
            }

            public MechanicObject First { get; }
            public MechanicObject Second { get; }
            public Action Hold { get; }
        }
    }

    /// <summary>
    /// A scene object in the engine: a point mass at its GameObject's position.
    /// </summary>
    public class MechanicObject
    {
        private readonly string _guid = Guid.NewGuid().ToString();
        private readonly List<MechanicComponent> _components = new List<MechanicComponent>();
        private Vector3 _centerOfMassOffset;
        private Vector3 _force;

        internal MechanicObject(float mass, GameObject go, bool isStatic)
        {
            Mass = mass;
            UnityObject = go;
            IsStatic = isStatic;
        }

        public string GetGuid()
        {
            return _guid;
        }

        public GameObject UnityObject { get; }

        internal float Mass { get; private set; }
        internal bool IsStatic { get; }
        internal bool Enabled { get; private set; } = true;
        internal bool UseGravity { get; set; } = true;
        internal Vector3 Velocity { get; set; }

        /// <summary>
        /// The acceleration of the last step.
        /// </summary>
        internal Vector3 Acceleration { get; private set; }

        internal Vector3 Position
        {
            get => UnityObject.transform.position;
            set => UnityObject.transform.position = value;
        }

        internal Vector3 CenterOfMass => Position + _centerOfMassOffset;

        internal bool IsOnFloor => Position.y <= 1e-4f;

        public void SetMass(float mass)
        {
            Mass = mass;
        }

        /// <summary>
        /// A disabled object neither moves nor steps its components.
        /// </summary>
        public void SetEnable(bool isEnable)
        {
            Enabled = isEnable;
        }

        /// <summary>
        /// Puts the centre of mass at the object's position plus offset.
        /// </summary>
        public void SetCenterOfMass(Vector3 offset)
        {
            _centerOfMassOffset = offset;
        }

        public void ResetCenterOfMass()
        {
            _centerOfMassOffset = Vector3.zero;
        }

        /// <summary>
        /// Pushes a force for the next step.
        /// </summary>
        internal void AddForce(Vector3 force)
        {
            _force += force;
        }

        public T AddComponent<T>() where T : MechanicComponent, new()
        {
            var component = new T { Owner = this };
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : MechanicComponent
        {
            foreach (MechanicComponent component in _components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public void RemoveComponent(MechanicComponent component)
        {
            _components.Remove(component);
        }

        internal void StepComponents(float dt)
        {
            foreach (MechanicComponent component in _components.ToArray())
            {
                component.Step(dt);
            }
        }

        /// <summary>
        /// a = F/m plus gravity, v += a·dt, position += v·dt; the floor stops a fall, or bounces it
        /// with a ForceCollider.
        /// </summary>
        internal void Move(float dt)
        {
            Vector3 a = Mass > 0 ? _force / Mass : Vector3.zero;
            if (UseGravity)
            {
                a.y -= MechanicEngine.Gravity;
            }
            _force = Vector3.zero;
            Velocity += a * dt;
            Vector3 position = Position + Velocity * dt;
            if (position.y < 0 && Velocity.y < 0)
            {
                position.y = 0;
                ForceCollider collider = GetComponent<ForceCollider>();
                Vector3 v = Velocity;
                v.y = collider == null ? 0 : -collider.Restitution * v.y;
                Velocity = v;
                if (collider == null)
                {
                    a.y = 0;
                }
            }
            Position = position;
            Acceleration = a;
        }
    }

    /// <summary>
    /// Base of the engine's components: an owner and a step.
    /// </summary>
    public class MechanicComponent
    {
        public MechanicObject Owner { get; internal set; }

        protected internal virtual void Step(float dt)
        {
        }
    }

    /// <summary>
    /// Base of the components that join two objects of given materials.
    /// </summary>
    public class BaseEnergy : MechanicComponent
    {
        protected int leftMaterial;
        protected MechanicObject leftObject;
        protected int rightMaterial;
        protected MechanicObject rightObject;

        public virtual void Init(int leftMaterial, MechanicObject leftObject, int rightMaterial, MechanicObject rightObject)
        {
            this.leftMaterial = leftMaterial;
            this.leftObject = leftObject;
            this.rightMaterial = rightMaterial;
            this.rightObject = rightObject;
        }
    }

    /// <summary>
    /// Reads the owner's motion.
    /// </summary>
    public class ForceMotion : MechanicComponent
    {
        public Vector3 GetVelocity()
        {
            return Owner.Velocity;
        }

        public Vector3 GetAcceleration()
        {
            return Owner.Acceleration;
        }
    }
}

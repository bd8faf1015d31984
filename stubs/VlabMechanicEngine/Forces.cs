// Stand-in for the force and motion components of the mechanics engine VlabMechanicEngine (it
// can't be had here). Each computes from the objects and numbers it is given.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VlabMechanicEngine
{
    /// <summary>
    /// The engine's material table: a friction coefficient μ and a restitution e for each code.
    /// A code outside the table takes the nearest entry.
    /// </summary>
    internal static class Materials
    {
        private static readonly float[] FrictionTable = { 0f, 0.05f, 0.2f, 0.4f, 0.6f };
        private static readonly float[] RestitutionTable = { 1f, 0.9f, 0.7f, 0.5f, 0.3f };

        public static float Friction(int code) => FrictionTable[Math.Clamp(code, 0, FrictionTable.Length - 1)];

        public static float Restitution(int code) => RestitutionTable[Math.Clamp(code, 0, RestitutionTable.Length - 1)];
    }

    /// <summary>
    /// Pushes ρ·g·V up on the owner at each step.
    /// </summary>
    public class BuoyantForce : MechanicComponent
    {
        private float _density;
        private float _liquidVolume;

        public void SetDensity(float density)
        {
            _density = density;
        }

        public void SetLiquidVolume(float volume)
        {
            _liquidVolume = volume;
        }

        protected internal override void Step(float dt)
        {
            Owner.AddForce(Vector3.up * (_density * MechanicEngine.Gravity * _liquidVolume));
        }
    }

    /// <summary>
    /// Makes the owner bounce off the floor with the restitution of its material.
    /// </summary>
    public class ForceCollider : MechanicComponent
    {
        internal float Restitution { get; private set; } = Materials.Restitution(0);

        public void SetBounceMaterial(int material)
        {
            Restitution = Materials.Restitution(material);
        }
    }

    /// <summary>
    /// On the floor, the owner's horizontal speed drops by at most μ·g·dt a step, never reversing.
    /// </summary>
    public class ForceFriction : MechanicComponent
    {
        private float _friction = Materials.Friction(0);

        public void SetSurfaceMaterial(int material)
        {
            _friction = Materials.Friction(material);
        }

        protected internal override void Step(float dt)
        {
            if (!Owner.IsOnFloor)
            {
                return;
            }
            Vector3 v = Owner.Velocity;
            var horizontal = new Vector3(v.x, 0, v.z);
            float speed = horizontal.magnitude;
            float slower = Math.Max(0, speed - _friction * MechanicEngine.Gravity * dt);
            Owner.Velocity = new Vector3(0, v.y, 0) + horizontal.normalized * slower;
        }
    }

    /// <summary>
    /// A slider pushed along a rough plane: kinetic friction μ·m·g against its motion; at rest it
    /// stays put while the push is not above μ·m·g. μ comes from the two materials until
    /// SetFriction gives it.
    /// </summary>
    public class HuaKuai : BaseEnergy
    {
        private Vector3 _push;
        private float _friction;
        private bool _isMonitoring;
        private Vector3 _velocity;
        private Vector3 _acceleration;

        public override void Init(int leftMaterial, MechanicObject leftObject, int rightMaterial, MechanicObject rightObject)
        {
            base.Init(leftMaterial, leftObject, rightMaterial, rightObject);
            _friction = (Materials.Friction(leftMaterial) + Materials.Friction(rightMaterial)) / 2;
        }

        /// <summary>
        /// Adds to the push that keeps acting on the owner.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            _push += force;
        }

        public void SetFriction(float friction)
        {
            _friction = friction;
        }

        /// <summary>
        /// While monitoring, the getters follow the owner; else they keep their last values.
        /// </summary>
        public void SetMonitorState(bool start)
        {
            if (_isMonitoring && !start)
            {
                _velocity = Owner.Velocity;
                _acceleration = Owner.Acceleration;
            }
            _isMonitoring = start;
        }

        public Vector3 GetVelocityMoveState()
        {
            return _isMonitoring ? Owner.Velocity : _velocity;
        }

        public Vector3 GetAccelerationMoveState()
        {
            return _isMonitoring ? Owner.Acceleration : _acceleration;
        }

        protected internal override void Step(float dt)
        {
            float limit = _friction * Owner.Mass * MechanicEngine.Gravity;
            var push = new Vector3(_push.x, 0, _push.z);
            Vector3 v = Owner.Velocity;
            var motion = new Vector3(v.x, 0, v.z);
            if (motion.magnitude <= _friction * MechanicEngine.Gravity * dt)
            {
                Owner.Velocity = new Vector3(0, v.y, 0);
                if (push.magnitude <= limit)
                {
                    Owner.AddForce(new Vector3(0, _push.y, 0));
                    return;
                }
                motion = push;
            }
            Owner.AddForce(_push - motion.normalized * limit);
        }
    }

    /// <summary>
    /// A frictionless air track: when the two gliders touch along x (the gap between their centres
    /// under half their widths together) and close in, they collide with the restitution of their
    /// two materials.
    /// </summary>
    public class QiDianDaoGui : BaseEnergy
    {
        protected internal override void Step(float dt)
        {
            if (leftObject == null || rightObject == null || MechanicEngine.GetInstance().IsCollisionIgnored(leftObject, rightObject))
            {
                return;
            }
            float touching = (leftObject.UnityObject.transform.localScale.x + rightObject.UnityObject.transform.localScale.x) / 2;
            float restitution = (Materials.Restitution(leftMaterial) + Materials.Restitution(rightMaterial)) / 2;
            var line = new Vector3(rightObject.Position.x - leftObject.Position.x, 0, 0);
            Collision.Collide(leftObject, rightObject, line, touching, restitution);
        }
    }

    /// <summary>
    /// The owner's velocity and acceleration.
    /// </summary>
    public class LinerMotion : ForceMotion
    {
    }

    /// <summary>
    /// Curved motion: while monitoring, the owner turns while |force| ≥ m·v²/radius (the force is
    /// FinalForce once set, else Init's); the callback gets each change of that.
    /// </summary>
    public class QuXianYunDong : MechanicComponent
    {
        private Vector3 _force;
        private float _radius;
        private bool _isMonitoring;
        private bool? _isTurning;
        private Action<bool> _rotateState;

        public Vector3 FinalForce
        {
            set { _force = value; }
        }

        public void Init(Vector3 force, float radius)
        {
            _force = force;
            _radius = radius;
        }

        public void SetMonitorState(bool isMonitor)
        {
            _isMonitoring = isMonitor;
        }

        public void isRotateEvent(Action<bool> rotateState)
        {
            _rotateState = rotateState;
        }

        protected internal override void Step(float dt)
        {
            if (!_isMonitoring)
            {
                return;
            }
            float speed = Owner.Velocity.magnitude;
            bool isTurning = _force.magnitude >= Owner.Mass * speed * speed / _radius;
            if (isTurning != _isTurning)
            {
                _isTurning = isTurning;
                _rotateState?.Invoke(isTurning);
            }
        }
    }

    /// <summary>
    /// A cart: while monitoring, each wheel (an engine object id) turns about z by the owner's
    /// travel along x over the wheel radius, in degrees.
    /// </summary>
    public class SmallCar : MechanicComponent
    {
        private float _radius;
        private string[] _wheelIds = new string[0];
        private bool _isMonitoring;
        private Vector3 _lastPosition;

        public void init(float radius, string[] wheelIds)
        {
            _radius = radius;
            _wheelIds = wheelIds;
        }

        public void SetMonitorState(bool isStart)
        {
            _isMonitoring = isStart;
            _lastPosition = Owner.Position;
        }

        protected internal override void Step(float dt)
        {
            if (!_isMonitoring)
            {
                return;
            }
            float travel = Owner.Position.x - _lastPosition.x;
            _lastPosition = Owner.Position;
            foreach (string id in _wheelIds)
            {
                MechanicObject wheel = MechanicEngine.GetInstance().GetObject(id);
                if (wheel == null)
                {
                    continue;
                }
                Transform transform = wheel.UnityObject.transform;
                Vector3 angles = transform.eulerAngles;
                angles.z -= travel / _radius * 180f / Mathf.PI;
                transform.eulerAngles = angles;
            }
        }
    }

    /// <summary>
    /// A bar magnet about the owner: its S and N poles at sPoint and nPoint from the centre, pole
    /// strength q = mps / bar length. Its pull on iron at r is F(r) = μ0·q²/(4π·r²).
    /// </summary>
    public class MagnetForce : MechanicComponent
    {
        /// <summary>
        /// μ0/4π, in N/A².
        /// </summary>
        private const float Mu0Over4Pi = 1e-7f;

        /// <summary>
        /// The pull, in N, below which iron is no longer drawn.
        /// </summary>
        private const float LeastPull = 0.01f;

        /// <summary>
        /// The distance, in m, of iron touching a pole.
        /// </summary>
        private const float ContactDistance = 0.01f;

        private Vector3 _sPoint;
        private Vector3 _nPoint;
        private float _poleStrength;

        public void SetBarMagnetComponent(Vector3 sPoint, Vector3 nPoint, float mps)
        {
            _sPoint = sPoint;
            _nPoint = nPoint;
            _poleStrength = mps / Vector3.Distance(sPoint, nPoint);
        }

        /// <summary>
        /// q·B when the point is nearest the N pole, −q·B when nearest the S pole.
        /// </summary>
        public Vector3 GetMagnetForce(Vector3 point, Vector3 magneticField)
        {
            Vector3 center = Owner.Position;
            bool nearN = Vector3.Distance(point, center + _nPoint) <= Vector3.Distance(point, center + _sPoint);
            return magneticField * (nearN ? _poleStrength : -_poleStrength);
        }

        public float GetMaxAbsorbDistance()
        {
            return _poleStrength * Mathf.Sqrt(Mu0Over4Pi / LeastPull);
        }

        public float GetMaxAbsorbMass()
        {
            return Mu0Over4Pi * _poleStrength * _poleStrength / (ContactDistance * ContactDistance) / MechanicEngine.Gravity;
        }
    }

    /// <summary>
    /// A sponge of volume V and elastic modulus E; each load presses m·g/area, and the sponge sinks
    /// by Σ (m·g/area)/E · thickness, thickness = ∛V, at most the thickness.
    /// </summary>
    public class HaiMianModel : MechanicComponent
    {
        private readonly Dictionary<string, float> _pressures = new Dictionary<string, float>();
        private float _thickness;
        private float _elasticModulus;

        public void Init(float volume, float elasticModulus)
        {
            _thickness = (float)Math.Cbrt(volume);
            _elasticModulus = elasticModulus;
        }

        /// <summary>
        /// Keeps the load of the object by its id; a mass of 0 takes it off.
        /// </summary>
        public void OnSuperOrDownPosition(string objId, float contactArea, float mass)
        {
            if (mass == 0)
            {
                _pressures.Remove(objId);
                return;
            }
            _pressures[objId] = mass * MechanicEngine.Gravity / contactArea;
        }

        public float GetSinkHeight()
        {
            float strain = 0;
            foreach (float pressure in _pressures.Values)
            {
                strain += pressure / _elasticModulus;
            }
            return Math.Min(strain * _thickness, _thickness);
        }
    }
}

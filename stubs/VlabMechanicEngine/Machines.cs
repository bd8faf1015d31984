// Stand-in for the simple-machine components of the mechanics engine VlabMechanicEngine (it can't
// be had here). Each computes from the objects and numbers it is given.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VlabMechanicEngine
{
    /// <summary>
    /// A lever about the owner: the torque Σ m·g·d of its objects (d signed, metres from the
    /// pivot); balanced it lies level, else it rests on its stop, down on the heavier side.
    /// </summary>
    public class Leverage : MechanicComponent
    {
        /// <summary>
        /// The angle of the stops, in degrees.
        /// </summary>
        internal const float StopAngle = 15f;

        private readonly Dictionary<MechanicObject, float> _distances = new Dictionary<MechanicObject, float>();
        private float _offsetAngular;

        /// <summary>
        /// Called with each new angle.
        /// </summary>
        public Action<float> OffsetAngularChangedCallback;

        public float GetOffsetAngular()
        {
            return _offsetAngular;
        }

        public void AddMechanicObject(MechanicObject mo, float distance)
        {
            _distances[mo] = distance;
            Settle();
        }

        public void RemoveMechanicObject(MechanicObject mo)
        {
            _distances.Remove(mo);
            Settle();
        }

        protected internal override void Step(float dt)
        {
            Settle();
        }

        private void Settle()
        {
            float torque = 0;
            foreach (var pair in _distances)
            {
                torque += pair.Key.Mass * MechanicEngine.Gravity * pair.Value;
            }
            float angle = Math.Abs(torque) < 1e-4f ? 0 : -Math.Sign(torque) * StopAngle;
            if (angle != _offsetAngular)
            {
                _offsetAngular = angle;
                OffsetAngularChangedCallback?.Invoke(angle);
            }
        }
    }

    /// <summary>
    /// A pulley: fixed (type 1) when hung from an up object, moving (type 2) with a down load and
    /// no up object, else 0. The balance force is the pull along the right rope, towards its link
    /// point, that holds the load: m_left·g for a fixed one, (m_down + m_pulley)·g/2 for a moving
    /// one.
    /// </summary>
    public class Pulley : MechanicComponent
    {
        private MechanicObject _up;
        private MechanicObject _down;
        private MechanicObject _left;
        private MechanicObject _right;
        private Func<Vector3> _rightPulleyPoint;
        private Func<Vector3> _rightLinkPoint;

        public int GetPulleyType()
        {
            if (_up != null)
            {
                return 1;
            }
            return _down != null ? 2 : 0;
        }

        /// <summary>
        /// Straight down while no right rope is set.
        /// </summary>
        public Vector3 GetBalanceForce()
        {
            float force;
            switch (GetPulleyType())
            {
                case 1:
                    force = _left == null ? 0 : _left.Mass * MechanicEngine.Gravity;
                    break;
                case 2:
                    force = (_down.Mass + Owner.Mass) * MechanicEngine.Gravity / 2;
                    break;
                default:
                    return Vector3.zero;
            }
            Vector3 direction = _right == null ? -Vector3.up : (_rightLinkPoint() - _rightPulleyPoint()).normalized;
            return direction * force;
        }

        public void SetUpObject(MechanicObject mo)
        {
            _up = mo;
        }

        public void SetDownObject(MechanicObject mo)
        {
            _down = mo;
        }

        public void SetLeftObject(MechanicObject mo, Func<Vector3> pulleyPoint, Func<Vector3> linkPoint)
        {
            _left = mo;
        }

        public void SetRightObject(MechanicObject mo, Func<Vector3> pulleyPoint, Func<Vector3> linkPoint)
        {
            _right = mo;
            _rightPulleyPoint = pulleyPoint;
            _rightLinkPoint = linkPoint;
        }

        public void RemoveUpObject()
        {
            _up = null;
        }

        public void RemoveDownObject()
        {
            _down = null;
        }

        public void RemoveLeftObject()
        {
            _left = null;
        }

        public void RemoveRightObject()
        {
            _right = null;
        }
    }

    /// <summary>
    /// A block of M moving and F fixed pulleys: n = 2M lines when F ≥ M, 2M + 1 when F &lt; M, 1
    /// with no moving pulley. The balance force (m_hook + M·m_pulley)·g holds the hook up; each
    /// line carries it / n, pulling the measure object towards the block's link point.
    /// </summary>
    public class PulleyBlock : MechanicComponent
    {
        private int _movingPulleyCount;
        private int _fixedPulleyCount;
        private float _movingPulleyMass;
        private MechanicObject _hook;
        private MechanicObject _measure;
        private Func<Vector3> _blockPoint;
        private Func<Vector3> _measurePoint;

        /// <summary>
        /// isLineRight, the side the free end leaves from, does not change the count.
        /// </summary>
        public void SetPulleyLinkType(int movingPulleyCount, int fixedPulleyCount, bool isLineRight)
        {
            _movingPulleyCount = movingPulleyCount;
            _fixedPulleyCount = fixedPulleyCount;
        }

        public void SetMovingPulleyMass(float mass)
        {
            _movingPulleyMass = mass;
        }

        public int GetLineCount()
        {
            if (_movingPulleyCount <= 0)
            {
                return 1;
            }
            return _fixedPulleyCount >= _movingPulleyCount ? 2 * _movingPulleyCount : 2 * _movingPulleyCount + 1;
        }

        public Vector3 GetBalanceForce()
        {
            float hookMass = _hook == null ? 0 : _hook.Mass;
            return Vector3.up * ((hookMass + _movingPulleyCount * _movingPulleyMass) * MechanicEngine.Gravity);
        }

        public void SetHookObject(MechanicObject mo)
        {
            _hook = mo;
        }

        /// <summary>
        /// The rope object, for a block of fewer than two lines: it shows the rope; the forces don't
        /// need it.
        /// </summary>
        public void SetLinkObject(MechanicObject mo)
        {
        }

        public void SetMeasureObject(MechanicObject mo, Func<Vector3> blockPoint, Func<Vector3> measurePoint)
        {
            _measure = mo;
            _blockPoint = blockPoint;
            _measurePoint = measurePoint;
        }

        public void RemoveHookObject()
        {
            _hook = null;
        }

        public void RemoveLinkObject()
        {
        }

        public void RemoveMeasureObject()
        {
            _measure = null;
        }

        protected internal override void Step(float dt)
        {
            if (_measure == null)
            {
                return;
            }
            Vector3 direction = (_blockPoint() - _measurePoint()).normalized;
            _measure.AddForce(direction * (GetBalanceForce().magnitude / GetLineCount()));
        }
    }

    /// <summary>
    /// A spring scale: the deformation x is the hooked object's weight / k at each step, or as
    /// SetDeformation gives it while moving; the spring pulls the hooked object with k·x towards
    /// the scale's hook. The ring object moves by SetMoveDistance, or by the velocity each step,
    /// and the hooked object with it. Each callback gets each change.
    /// </summary>
    public class SpringDynamometer : MechanicComponent
    {
        private float _elasticity;
        private Vector3 _velocity;
        private float _deformation;
        private bool _isMoving;
        private MechanicObject _ring;
        private MechanicObject _hooked;
        private Func<Vector3> _hookPoint;
        private Func<Vector3> _linkPoint;
        private Vector3 _hookedPosition;

        public Action<float> DeformationChangedCallback;
        public Action<Vector3> HookObjectPositionChangedCallback;

        public void SetElasticityCoefficien(float k)
        {
            _elasticity = k;
        }

        public float GetSpringForce()
        {
            return _elasticity * _deformation;
        }

        public void SetVelocity(Vector3 velocity)
        {
            _velocity = velocity;
        }

        public void SetRingLinkObject(MechanicObject mo)
        {
            _ring = mo;
        }

        public void SetHookLinkObject(MechanicObject mo, Func<Vector3> hookPoint, Func<Vector3> linkPoint)
        {
            _hooked = mo;
            _hookPoint = hookPoint;
            _linkPoint = linkPoint;
            _hookedPosition = mo.Position;
        }

        /// <summary>
        /// Moves the ring, and the hooked object with it; false with no ring.
        /// </summary>
        public bool SetMoveDistance(Vector3 distance)
        {
            if (_ring == null)
            {
                return false;
            }
            Move(distance);
            return true;
        }

        /// <summary>
        /// Sets the deformation; while isMoving, the steps leave it as given.
        /// </summary>
        public void SetDeformation(float deformation, bool isMoving)
        {
            _isMoving = isMoving;
            ChangeDeformation(deformation);
        }

        protected internal override void Step(float dt)
        {
            if (_ring != null)
            {
                Move(_velocity * dt);
            }
            if (_hooked == null)
            {
                return;
            }
            if (!_isMoving && _elasticity > 0)
            {
                ChangeDeformation(_hooked.Mass * MechanicEngine.Gravity / _elasticity);
            }
            _hooked.AddForce((_hookPoint() - _linkPoint()).normalized * GetSpringForce());
            if (Vector3.Distance(_hooked.Position, _hookedPosition) > 0)
            {
                _hookedPosition = _hooked.Position;
                HookObjectPositionChangedCallback?.Invoke(_hookedPosition);
            }
        }

        private void Move(Vector3 distance)
        {
            _ring.Position += distance;
            if (_hooked != null)
            {
                _hooked.Position += distance;
            }
        }

        private void ChangeDeformation(float deformation)
        {
            if (deformation != _deformation)
            {
                _deformation = deformation;
                DeformationChangedCallback?.Invoke(deformation);
            }
        }
    }

    /// <summary>
    /// A fixed pulley with an object on each side: the rope's tension T = 2·m1·m2·g/(m1 + m2)
    /// pulls each along its own direction.
    /// </summary>
    public class FixedPulley : MechanicComponent
    {
        private MechanicObject _left;
        private Vector3 _leftDirection;
        private MechanicObject _right;
        private Vector3 _rightDirection;

        public void SetLeftForceObject(MechanicObject mo, Vector3 direction)
        {
            _left = mo;
            _leftDirection = direction.normalized;
        }

        public void SetRightForceObject(MechanicObject mo, Vector3 direction)
        {
            _right = mo;
            _rightDirection = direction.normalized;
        }

        protected internal override void Step(float dt)
        {
            if (_left == null || _right == null)
            {
                return;
            }
            float tension = 2 * _left.Mass * _right.Mass * MechanicEngine.Gravity / (_left.Mass + _right.Mass);
            _left.AddForce(_leftDirection * tension);
            _right.AddForce(_rightDirection * tension);
        }
    }
}

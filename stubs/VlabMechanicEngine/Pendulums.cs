// Stand-in for the pendulum and vibration components of the mechanics engine VlabMechanicEngine
// (it can't be had here). Each computes from the objects and numbers it is given.
using System;
using UnityEngine;

namespace VlabMechanicEngine
{
    /// <summary>
    /// Period 2π√(L/g), L from the hook to the ball's centre of mass; with a block (a peg under the
    /// hook) half a swing is on the length below the block: π√(L/g) + π√(l/g).
    /// </summary>
    public class SimplePendulum : MechanicComponent
    {
        private MechanicObject _hook;
        private MechanicObject _ball;
        private MechanicObject _block;

        public void SetObject(MechanicObject hook, MechanicObject ball)
        {
            _hook = hook;
            _ball = ball;
        }

        public void SetBlock(MechanicObject block)
        {
            _block = block;
        }

        /// <summary>
        /// Swings the ball offset degrees off the vertical below the hook, in the x-y plane, at the
        /// same length.
        /// </summary>
        public void SetOffset(float offset)
        {
            float length = Vector3.Distance(_hook.Position, _ball.CenterOfMass);
            float radians = offset * Mathf.PI / 180f;
            Vector3 centerOfMass = _hook.Position + new Vector3(length * Mathf.Sin(radians), -length * Mathf.Cos(radians), 0);
            _ball.Position += centerOfMass - _ball.CenterOfMass;
        }

        public float GetCycle()
        {
            float length = Vector3.Distance(_hook.Position, _ball.CenterOfMass);
            if (_block == null)
            {
                return 2 * Mathf.PI * Mathf.Sqrt(length / MechanicEngine.Gravity);
            }
            float below = Vector3.Distance(_block.Position, _ball.CenterOfMass);
            return Mathf.PI * Mathf.Sqrt(length / MechanicEngine.Gravity) + Mathf.PI * Mathf.Sqrt(below / MechanicEngine.Gravity);
        }
    }

    /// <summary>
    /// Period 2π√(h/g), h the height of the hook above the ball's centre of mass.
    /// </summary>
    public class ConicalPendulum : MechanicComponent
    {
        private MechanicObject _hook;
        private MechanicObject _ball;

        public void SetObject(MechanicObject hook, MechanicObject ball)
        {
            _hook = hook;
            _ball = ball;
        }

        public float GetZhouQi()
        {
            float height = _hook.Position.y - _ball.CenterOfMass.y;
            return 2 * Mathf.PI * Mathf.Sqrt(height / MechanicEngine.Gravity);
        }
    }

    /// <summary>
    /// Two balls hinged to their hooks. When they touch and close in, they collide along the line
    /// of their centres, momentum kept, restitution √(1 − energyLoss).
    /// </summary>
    public class PengzhuangPendulum : MechanicComponent
    {
        private MechanicObject _ball1;
        private MechanicObject _ball2;
        private float _restitution;

        public void SetObject(MechanicObject hook1, MechanicObject ball1, MechanicObject hook2, MechanicObject ball2, float energyLoss)
        {
            _ball1 = ball1;
            _ball2 = ball2;
            _restitution = Mathf.Sqrt(1 - energyLoss);
            MechanicEngine.GetInstance().LinkTwoObject(ball1, hook1, Vector3.forward, LinkType.Hinge);
            MechanicEngine.GetInstance().LinkTwoObject(ball2, hook2, Vector3.forward, LinkType.Hinge);
        }

        protected internal override void Step(float dt)
        {
            if (_ball1 == null || MechanicEngine.GetInstance().IsCollisionIgnored(_ball1, _ball2))
            {
                return;
            }
            float touching = (_ball1.UnityObject.transform.localScale.x + _ball2.UnityObject.transform.localScale.x) / 2;
            Collision.Collide(_ball1, _ball2, _ball2.CenterOfMass - _ball1.CenterOfMass, touching, _restitution);
        }
    }

    /// <summary>
    /// A 1-D collision of two bodies along a line, momentum kept.
    /// </summary>
    internal static class Collision
    {
        /// <summary>
        /// When the gap between the two along line (from the first to the second) is under
        /// touching and they close in, their velocities along it change with restitution e.
        /// </summary>
        public static void Collide(MechanicObject first, MechanicObject second, Vector3 line, float touching, float e)
        {
            Vector3 n = line.normalized;
            float closing = Vector3.Dot(first.Velocity - second.Velocity, n);
            if (line.magnitude >= touching || closing <= 0)
            {
                return;
            }
            float impulse = (1 + e) * closing / (1 / first.Mass + 1 / second.Mass);
            first.Velocity -= n * (impulse / first.Mass);
            second.Velocity += n * (impulse / second.Mass);
        }
    }

    /// <summary>
    /// A pendulum driven by another: driving ωd = √(g/Ld), forced ω0 = √(g/Lf); the forced one
    /// swings A·sin(ωd·t) with the damped response A = angForced·2βω0/√((ω0²−ωd²)² + (2βωd)²).
    /// </summary>
    public class ForcedVibration : MechanicComponent
    {
        /// <summary>
        /// Damping β, 1/s.
        /// </summary>
        internal const float Damping = 0.5f;

        private Transform _driving;
        private Transform _forced;
        private float _drivingOmega;
        private float _angularBegin;
        private float _time;

        public float Frequency => _drivingOmega / (2 * Mathf.PI);

        public float SwingAmplitude { get; private set; }

        public float SwingAngular => SwingAmplitude * Mathf.Sin(_drivingOmega * _time);

        public void SetVibrationObject(float drivingLength, Transform driving, float forcedLength, Transform forced, float angularForced, float angularBegin)
        {
            _driving = driving;
            _forced = forced;
            _drivingOmega = Mathf.Sqrt(MechanicEngine.Gravity / drivingLength);
            float forcedOmega = Mathf.Sqrt(MechanicEngine.Gravity / forcedLength);
            SwingAmplitude = angularForced * Response(forcedOmega, _drivingOmega);
            _angularBegin = angularBegin;
            _time = 0;
        }

        /// <summary>
        /// The damped response of a system of natural ω0 to a drive of ω: 1 when they are equal.
        /// </summary>
        internal static float Response(float omega0, float omega)
        {
            float detuning = omega0 * omega0 - omega * omega;
            return 2 * Damping * omega0 / Mathf.Sqrt(detuning * detuning + 4 * Damping * Damping * omega * omega);
        }

        /// <summary>
        /// Advances the time; the driving pendulum swings angularBegin·sin(ωd·t), the forced one
        /// SwingAngular, about z.
        /// </summary>
        protected internal override void Step(float dt)
        {
            if (_forced == null)
            {
                return;
            }
            _time += dt;
            _driving.eulerAngles = new Vector3(0, 0, _angularBegin * Mathf.Sin(_drivingOmega * _time));
            _forced.eulerAngles = new Vector3(0, 0, SwingAngular);
        }
    }

    /// <summary>
    /// A root driven along x about its start, x = A·sin(2π·f·t), A = drivingAmplitude times the
    /// damped response of natural f0 to f; a spring each side follows the stretch. A new driving
    /// frequency takes effect at UpdateDrivingFrequency.
    /// </summary>
    public class SpringForcedVibration : MechanicComponent
    {
        private Transform _root;
        private Transform[] _springs;
        private Vector3 _rootStart;
        private float[] _springStartScales;
        private float _pendingFrequency;
        private float _frequency;
        private float _naturalFrequency;
        private float _drivingAmplitude;
        private float _time;

        public float DrivingVibrationFrequency
        {
            set { _pendingFrequency = value; }
        }

        public float NaturalFrequency
        {
            set { _naturalFrequency = value; }
        }

        public void UpdateDrivingFrequency()
        {
            _frequency = _pendingFrequency;
        }

        /// <summary>
        /// The first spring stretches as the root moves to +x, the second shortens. index numbers
        /// the vibration object in its scene; the model does not need it.
        /// </summary>
        public void SetVibrationObject(float drivingFrequency, Transform root, Transform[] springs, float naturalFrequency, float drivingAmplitude, int index)
        {
            _root = root;
            _springs = springs;
            _rootStart = root.position;
            _springStartScales = Array.ConvertAll(springs, s => s.localScale.x);
            _pendingFrequency = drivingFrequency;
            _frequency = drivingFrequency;
            _naturalFrequency = naturalFrequency;
            _drivingAmplitude = drivingAmplitude;
            _time = 0;
        }

        protected internal override void Step(float dt)
        {
            if (_root == null)
            {
                return;
            }
            _time += dt;
            float amplitude = _drivingAmplitude * ForcedVibration.Response(2 * Mathf.PI * _naturalFrequency, 2 * Mathf.PI * _frequency);
            float x = amplitude * Mathf.Sin(2 * Mathf.PI * _frequency * _time);
            _root.position = _rootStart + new Vector3(x, 0, 0);
            for (int i = 0; i < _springs.Length; i++)
            {
                Vector3 scale = _springs[i].localScale;
                scale.x = _springStartScales[i] + (i == 0 ? x : -x);
                _springs[i].localScale = scale;
            }
        }
    }
}

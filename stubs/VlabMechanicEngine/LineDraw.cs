// Stand-in for the charged-beam line component of the mechanics engine VlabMechanicEngine (it
// can't be had here): it computes the beam's path in the deflection tube; nothing is rendered.
using System.Collections.Generic;
using UnityEngine;

namespace VlabMechanicEngine
{
    /// <summary>
    /// The beam of a deflection tube: from the gun at start towards the bulb's centre, turned by an
    /// angle, at speed v; the coils' field B = FieldPerAmpere·I along z, the plates' field
    /// E = U / gap from the down plate to the up plate. Its path, stepped in the plane until it
    /// leaves the bulb, is kept as the drawn points, scaled about the gun.
    /// </summary>
    public class LineDraw : MechanicComponent
    {
        /// <summary>
        /// Charge over mass of the beam's particles, in scene units.
        /// </summary>
        internal const float ChargeToMass = 1f;

        /// <summary>
        /// The coils' field for each ampere, in scene units.
        /// </summary>
        internal const float FieldPerAmpere = 1f;

        private const int StepsAcrossRadius = 50;
        private const int MaxPoints = 500;

        private readonly List<Vector3> _path = new List<Vector3>();
        private Transform _start;
        private Transform _center;
        private Transform[] _down;
        private Transform[] _up;
        private float _scale = 1;

        /// <summary>
        /// The drawn points.
        /// </summary>
        public IReadOnlyList<Vector3> Points => _path.ConvertAll(p => _start.position + (p - _start.position) * _scale);

        public void AwakeLine(GameObject obj, Transform start, Transform center, Transform[] down, Transform[] up)
        {
            _start = start;
            _center = center;
            _down = down;
            _up = up;
        }

        public void CaculateLine(float volt, float speed, float current, float degree, float scale)
        {
            _scale = scale;
            _path.Clear();
            Vector3 origin = _start.position;
            Vector3 center = _center.position;
            float radius = Vector3.Distance(center, origin);
            float radians = degree * Mathf.PI / 180f;
            Vector3 aim = (center - origin).normalized;
            Vector3 v = new Vector3(aim.x * Mathf.Cos(radians) - aim.y * Mathf.Sin(radians), aim.x * Mathf.Sin(radians) + aim.y * Mathf.Cos(radians), 0) * speed;
            Vector3 down = Mean(_down);
            Vector3 up = Mean(_up);
            Vector3 e = (up - down).normalized * (volt / Vector3.Distance(up, down));
            Vector3 b = Vector3.forward * (FieldPerAmpere * current);
            float dt = radius / StepsAcrossRadius / Mathf.Abs(speed);

            Vector3 p = origin;
            _path.Add(p);
            while (_path.Count < MaxPoints)
            {
                v += (e + Vector3.Cross(v, b)) * (ChargeToMass * dt);
                p += v * dt;
                if (Vector3.Distance(p, center) > radius)
                {
                    break;
                }
                _path.Add(p);
            }
        }

        public void CleanLine()
        {
            _path.Clear();
        }

        public void SetGameObjScale(float scale)
        {
            _scale = scale;
        }

        private static Vector3 Mean(Transform[] transforms)
        {
            Vector3 sum = Vector3.zero;
            foreach (Transform t in transforms)
            {
                sum += t.position;
            }
            return sum / transforms.Length;
        }
    }
}

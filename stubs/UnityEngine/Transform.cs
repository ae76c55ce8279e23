// Stand-in for Unity's Transform, Vector3, Quaternion and Mathf: positions and rotations in a
// hierarchy (world values follow the parents' position and rotation; scale is kept, not applied).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        [NonSerialized] internal List<Transform> mobjChildren = new List<Transform>();
        [NonSerialized] private Transform mobjParent;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return mobjParent; }
            set { SetParent(value, true); }
        }

        public Transform root { get { return mobjParent == null ? this : mobjParent.root; } }

        public Transform GetChild(int _iIndex) { return mobjChildren[_iIndex]; }

        public void SetParent(Transform _objParent, bool _bWorldPositionStays)
        {
            Vector3 _vPosition = position;
            Quaternion _qRotation = rotation;
            if (mobjParent != null)
                mobjParent.mobjChildren.Remove(this);
            mobjParent = _objParent;
            if (_objParent != null)
                _objParent.mobjChildren.Add(this);
            if (_bWorldPositionStays)
            {
                position = _vPosition;
                rotation = _qRotation;
            }
        }

        public Vector3 position
        {
            // World position here adds the parent's rotated local offset without the parent's
            // scale, unlike Unity, where a scaled parent also scales its children's offsets.
            get { return mobjParent == null ? localPosition : mobjParent.position + mobjParent.rotation * localPosition; }
            set { localPosition = mobjParent == null ? value : Quaternion.Inverse(mobjParent.rotation) * (value - mobjParent.position); }
        }

        public Quaternion rotation
        {
            get { return mobjParent == null ? localRotation : mobjParent.rotation * localRotation; }
            set { localRotation = mobjParent == null ? value : Quaternion.Inverse(mobjParent.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float _fX, float _fY, float _fZ) { x = _fX; y = _fY; z = _fZ; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

        /// <summary>Moves from a toward b by t, clamped to 0..1.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }

        public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float _fX, float _fY, float _fZ, float _fW) { x = _fX; y = _fY; z = _fZ; w = _fW; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>Degrees, applied about z, then x, then y, as Unity does.</summary>
        public static Quaternion Euler(float _fX, float _fY, float _fZ)
        {
            return Axis(0, 1, 0, _fY) * Axis(1, 0, 0, _fX) * Axis(0, 0, 1, _fZ);
        }

        public static Quaternion Euler(Vector3 _vAngles) { return Euler(_vAngles.x, _vAngles.y, _vAngles.z); }

        private static Quaternion Axis(float _fX, float _fY, float _fZ, float _fDegrees)
        {
            double h = _fDegrees * Math.PI / 360.0;
            float s = (float)Math.Sin(h);
            return new Quaternion(_fX * s, _fY * s, _fZ * s, (float)Math.Cos(h));
        }

        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }

        public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ", " + w.ToString("0.00") + ")"; }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
    }
}

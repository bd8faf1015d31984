// Stand-in for the charged-beam line component of the mechanics engine VlabMechanicEngine (it
// can't be had here).
using System;
using UnityEngine;

namespace VlabMechanicEngine
{
    public class LineDraw : MechanicComponent
    {
        public void AwakeLine(GameObject obj, Transform start, Transform center, Transform[] down, Transform[] up) => throw new NotImplementedException();
        public void CaculateLine(float volt, float speed, float current, float degree, float scale) => throw new NotImplementedException();
        public void CleanLine() => throw new NotImplementedException();
        public void SetGameObjScale(float scale) => throw new NotImplementedException();
    }
}

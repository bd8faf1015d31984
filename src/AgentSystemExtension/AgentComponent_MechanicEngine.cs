/*
 * Lua-facing front end to the mechanics engine, plus two standalone 2D circle helpers. The
 * constructor resolves IMechanicEngineAction only when the container has it registered, so the
 * field may stay null, and every void wrapper then does nothing. Objects are added by numeric
 * entity ID, optionally with a path, and the other object calls take string IDs.
 * GetCirclePointOfContact and GetCircleArcPoints use no engine state: one picks a tangent point
 * from an outside point to a circle, the other samples points along an arc.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using AgentSystem;
using Autofac;
using VallaTor;

namespace AgentSystemExtension
{
    public class AgentComponent_MechanicEngine : AgentComponentBase
    {
        private IMechanicEngineAction _MechanicEngineAction;

        public AgentComponent_MechanicEngine()
        {
            // Checking IsRegistered first matters because Autofac's Resolve throws when the
            // service is not registered.
            if( DependencyInjection.Container.IsRegistered<IMechanicEngineAction>() )
            {
                _MechanicEngineAction = DependencyInjection.Container.Resolve<IMechanicEngineAction>();
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void StartSimulation()
        {
            if(null != _MechanicEngineAction)
            {
                _MechanicEngineAction.StartSimulation();
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void StopSimulation()
        {
            if (null != _MechanicEngineAction)
            {
                _MechanicEngineAction.StopSimulation();
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public string AddObject( ulong entityID , float mass , bool isStatic)
        {
            // mass and isStatic pass through unchanged; the string returned is whatever the action
            // reports for the new object.
            return _MechanicEngineAction.AddObject(entityID, mass, isStatic);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public string AddObjectByPath( ulong entityID, string path, float mass, bool isStatic)
        {
            return _MechanicEngineAction.AddObjectPath(entityID, path, mass, isStatic);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void RemoveObject(string objID)
        {
            if (null != _MechanicEngineAction)
            {
                _MechanicEngineAction.RemoveObject(objID);
            }
        }

        
        /// <summary>
        /// The two AddLink overloads differ in arity: four arguments link along a direction vector,
        /// and five link through a path under each object.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void AddLink(string objID1, string objID2, Vector3 linkDirection , int linkType)
        {
            if (null != _MechanicEngineAction)
            {
                _MechanicEngineAction.AddLink(objID1, objID2, linkDirection , linkType);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void AddLink( string objID1, string linkObjPath1 , string objID2, string linkObjPath2 , int linkType)
        {
            if (null != _MechanicEngineAction)
            {
                _MechanicEngineAction.AddLink(objID1, linkObjPath1, objID2, linkObjPath2 , linkType);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void RemoveLink(string objID1, string objID2)
        {
            if (null != _MechanicEngineAction)
            {
                _MechanicEngineAction.RemoveLink(objID1, objID2);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void Clear()
        {
            if (null != _MechanicEngineAction)
            {
                _MechanicEngineAction.Clear();
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void SetObjectEnable(string objID , bool isEnable)
        {
            if( null != _MechanicEngineAction)
            {
                _MechanicEngineAction.SetObjectEnable(objID, isEnable);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void SetObjectMass(string objID , float mass)
        {
            if (null != _MechanicEngineAction)
            {
                _MechanicEngineAction.SetObjectMass(objID, mass);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void EnableGravity( string objID , bool enable)
        {
            if (null != _MechanicEngineAction)
            {
                _MechanicEngineAction.EnableGravity(objID, enable);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void SetCenterOfMass(string objID , float x , float y ,  float z)
        {
            if (null != _MechanicEngineAction)
            {
                _MechanicEngineAction.SetCenterOfMass( objID , new Vector3( x, y , z ));
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void ReSetCenterOfMass( string objID )
        {
            if (null != _MechanicEngineAction)
            {
                _MechanicEngineAction.ReSetCenterOfMass( objID );
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void IgnoreObjectCollision(string objId1, string objId2, bool ignore)
        {
            if (null != _MechanicEngineAction)
            {
                _MechanicEngineAction.IgnoreObjectCollision(objId1, objId2, ignore);
            }
        }

        /// <summary>
        /// Builds both tangent points a and b from point to the circle, then returns one chosen by
        /// the sign of a cross product and isClockWise. A point on the circle returns Vector2.zero,
        /// and a point inside it gives NaN coordinates, since the square root of a negative number
        /// is NaN.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public Vector2 GetCirclePointOfContact(Vector2 circleCenter, float circleRadius, Vector2 point, bool isClockWise)
        {
            float r2 = circleRadius * circleRadius;
            float deltaX = point.x - circleCenter.x;
            float deltaY = point.y - circleCenter.y;
            float AB = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);

            // These are the absolute x and y shares of the centre-to-point direction; the signs
            // come back through the quadrant branches.
            float ACsin = Mathf.Abs(deltaX) / AB;
            float ACcos = Mathf.Abs(deltaY) / AB;
            // lengthAC = sqrt(AB² - r²), the tangent length. For AB = 5 and r = 3, it is 4.
            float lengthAC = Mathf.Sqrt(AB * AB - r2);
            
            // They are the cosine and sine of the angle at the point between the line to the
            // centre and each tangent: AB = 5 and r = 3 give 0.8 and 0.6.
            float lengthACRatio = lengthAC / AB;
            float lengthBDRatio = circleRadius / AB;

            // The quadrant comes from the signs of deltaX and deltaY: negative and positive gives
            // 1, both negative 2, positive and negative 3, both positive 4. On an axis, a zero
            // component gives 2 if the other is negative and 4 if positive, and a point at the
            // centre stays 1.
            float quadrant = 1.0f;
            float deltaYSymbol = deltaY == 0 ? deltaY : deltaY / Mathf.Abs(deltaY);
            float deltaXSymbol = deltaX == 0 ? deltaX : deltaX / Mathf.Abs(deltaX);
            float XYMutiplySymbol = deltaXSymbol * deltaYSymbol;
            if (0 == XYMutiplySymbol)
            {
                if (-1 == deltaXSymbol + deltaYSymbol)
                {
                    quadrant = 2;
                }
                else if (1 == deltaXSymbol + deltaYSymbol)
                {
                    quadrant = 4;
                }
            }
            else if (1 == XYMutiplySymbol)
            {
                if (-2 == deltaXSymbol + deltaYSymbol)
                {
                    quadrant = 2;
                }
                else
                {
                    quadrant = 4;
                }
            }
            else if (-1 == XYMutiplySymbol && 2 == deltaXSymbol - deltaYSymbol)
            {
                quadrant = 3;

            }

            float BDsin = 0;
            float BDcos = 0;
            float ADsin = 0;
            float ADcos = 0;

            // Each branch yields unit directions from the point toward the two tangent points, BD
            // for a and AD for b, with signs fixed per quadrant.
            if (1 == quadrant)
            {
                BDsin = lengthBDRatio * ACcos + lengthACRatio * ACsin;
                BDcos = -(lengthACRatio * ACcos - lengthBDRatio * ACsin);

                ADsin = -(ACcos * lengthBDRatio - ACsin * lengthACRatio);
                ADcos = -(ACsin * lengthBDRatio + ACcos * lengthACRatio);
            }
            else if (2 == quadrant)
            {
                BDsin = -(lengthBDRatio * ACcos - lengthACRatio * ACsin);
                BDcos = ACsin * lengthBDRatio + ACcos * lengthACRatio;

                ADsin = ACcos * lengthBDRatio + ACsin * lengthACRatio;
                ADcos = -(ACsin * lengthBDRatio - ACcos * lengthACRatio);
            }
            else if (3 == quadrant)
            {
                BDsin = -(ACcos * lengthBDRatio + ACsin * lengthACRatio);
                BDcos = -(ACsin * lengthBDRatio - ACcos * lengthACRatio);

                ADsin = ACcos * lengthBDRatio - ACsin * lengthACRatio;
                ADcos = ACsin * lengthBDRatio + ACcos * lengthACRatio;
            }
            else if (4 == quadrant)
            {
                // Example: centre (0,0), r = 3, point (0,5) lands here with ACsin 0 and ACcos 1,
                // giving BD = (0.6, -0.8) and AD = (-0.6, -0.8).
                BDsin = ACcos * lengthBDRatio - ACsin * lengthACRatio;
                BDcos = -(ACsin * lengthBDRatio + ACcos * lengthACRatio);

                ADsin = -(ACcos * lengthBDRatio + ACsin * lengthACRatio);
                ADcos = ACsin * lengthBDRatio - ACcos * lengthACRatio;
            }

            // Continuing the example, a = (0 + 4 × 0.6, 5 - 4 × 0.8) = (2.4, 1.8) and b = (-2.4,
            // 1.8); both satisfy x² + y² = 9.
            Vector2 a = new Vector2(point.x + lengthAC * BDsin, point.y + lengthAC * BDcos);

            Vector2 b = new Vector2(point.x + lengthAC * ADsin, point.y + lengthAC * ADcos);

            // Vector2 converts implicitly to Vector3 with z = 0, so the cross product of two
            // planar vectors points only along z; its sign tells on which side of the centre's
            // line to point a lies.
            Vector3 c = a - circleCenter;
            Vector3 d = Vector3.Cross(point - circleCenter, c);

            // An exact zero means a lies on the line through the centre and the point, so neither
            // side can be picked.
            if (0 == d.z)
            {
                return Vector2.zero;
            }

            // In the example d.z = 0 × 1.8 - 5 × 2.4 = -12, so the else branch runs: isClockWise
            // true returns b (-2.4, 1.8) and false returns a (2.4, 1.8).
            if (0 < d.z)
            {
                if (isClockWise)
                {
                    return a;
                }
                else
                {
                    return b;
                }
            }
            else
            {
                if (isClockWise)
                {
                    return b;
                }
                else
                {
                    return a;
                }
            }
        }

		
		/// <summary>
		/// Returns count + 1 points on the circle of circleRadius, from the start direction to the
		/// end direction. Angles run from +Y toward +X, so x uses sin and y uses cos. Only the
		/// directions of startPoint and endPoint matter, not their distance from the centre.
		/// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public Vector2[] GetCircleArcPoints( Vector2 circleCenter , float circleRadius , Vector2 startPoint , Vector2 endPoint , int count)
        {
            System.Collections.Generic.List<Vector2> list = new System.Collections.Generic.List<Vector2>();

            Vector2 YNornal = new Vector2(0, 1);
            Vector2 startVec = startPoint - circleCenter;
            Vector2 endVec = endPoint - circleCenter;

			// Vector2.Angle is unsigned, 0 to 180, so it takes the sign of x: points right of the
			// centre get positive angles and points left get negative ones. On the y axis the
			// angle is set directly to 0 or 180.
			float dotStart = 0;
			// 特殊情况分别考虑
			if (0 == startVec.x)
			{
				if (0 > startVec.y)
				{
					dotStart = 180f;
				}
			}
			else
			{
				dotStart = Vector2.Angle(YNornal, startVec) * (startVec.x / Mathf.Abs(startVec.x));
			}

            float dotEnd = 0;
			// 特殊情况分别考虑
			if (0 == endVec.x)
			{
				if (0 > endVec.y)
				{
					dotEnd = 180f;
				}
			}
			else
			{
				dotEnd = Vector2.Angle(YNornal, endVec) * (endVec.x / Mathf.Abs(endVec.x));
				// Only the end angle is wrapped; the start keeps its sign in (-180, 180], which
				// the modulo below brings back under 360.
				dotEnd = (dotEnd + 360) % 360;
			}

            // The sweep is taken modulo 360, so a start at -90° and an end at -45° (wrapped to
            // 315°) sweeps 45°, not 405°. A count of 0 makes this step infinite or NaN, while the
            // loop below still runs once.
            float oneAngle = ((dotEnd - dotStart) % 360) / count;

            // The loop includes both ends: centre (0,0), r = 1, start (0,1), end (1,0) and count 2
            // give angles 0, 45, 90 and points (0,1), (0.707, 0.707), (1,0).
            for (int i = 0; i < count + 1; ++i)
            {
                // A negative step walks backward: start (1,0) at 90 and end (0,1) at 0 give a
                // sweep of -90, so with count 2 the angles fall 90, 45, 0.
                float angle = (dotStart + oneAngle * i) * Mathf.PI / 180f;

                float xRatio = Mathf.Sin(angle);
                float yRatio = Mathf.Cos(angle);

                list.Add(new Vector2(circleRadius * xRatio + circleCenter.x,
                                                 circleRadius * yRatio + circleCenter.y));
            }

            return list.ToArray();

        }

        
    }
}

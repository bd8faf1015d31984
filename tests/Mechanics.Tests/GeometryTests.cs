/*
 * Checks the engine's circle helpers and the LuoLunZiLi component. The tangent tests confirm that
 * each returned point lies on the circle with its radius perpendicular to the line from the
 * outside point, in all four quadrants. GetCircleArcPoints is checked for even spacing and for
 * taking the arc between its ends. Tube builds a tube object with named child parts, binds
 * LuoLunZiLi to it, and runs a Lua script that calls Init and then further methods. It returns
 * both the Lua state and the object's LineDraw points, which Bend reduces to the largest distance
 * from the axis at y = 2.
 */
using System.Collections.Generic;
using System.Linq;
using AgentSystemExtension;
using UnityEngine;
using VlabMechanicEngine;
using Xunit;

namespace Mechanics.Tests
{
    /// <summary>
    /// Circle geometry, the charged beam in a deflection tube.
    /// </summary>
    public class GeometryTests
    {
        private readonly Scene _scene = new Scene();

        /// <summary>
        /// A tangent point lies on the circle, and its radius is perpendicular to the segment from
        /// the outside point, so their dot product is zero.
        /// </summary>
        private static void AssertTangent(Vector2 center, float radius, Vector2 point, Vector2 contact)
        {
            Assert.Equal(radius, (contact - center).magnitude, 4);
            Assert.Equal(0, Vector3.Dot(contact - center, contact - point), 3);
        }

        [Fact]
        public void GetCirclePointOfContact_GivesTheTangentPointOnEachSide()
        {
            var center = new Vector2(0, 0);
            var point = new Vector2(5, 0);

            Vector2 clockwise = _scene.Engine.GetCirclePointOfContact(center, 3, point, true);
            Vector2 counter = _scene.Engine.GetCirclePointOfContact(center, 3, point, false);

            // With distance d = 5 to the point and radius r = 3, the contact lies at x = r²/d =
            // 1.8 and y = ±r·√(d² − r²)/d = ±2.4.
            Assert.Equal(1.8f, clockwise.x, 4);
            Assert.Equal(2.4f, clockwise.y, 4);
            Assert.Equal(1.8f, counter.x, 4);
            Assert.Equal(-2.4f, counter.y, 4);
        }

        [Theory]
        [InlineData(3, 2)]
        [InlineData(-3, 2)]
        [InlineData(3, -2)]
        [InlineData(-3, -2)]
        public void GetCirclePointOfContact_HoldsInEveryQuadrant(float x, float y)
        {
            var center = new Vector2(1, 1);
            var point = new Vector2(1 + x, 1 + y);

            Vector2 clockwise = _scene.Engine.GetCirclePointOfContact(center, 1, point, true);
            Vector2 counter = _scene.Engine.GetCirclePointOfContact(center, 1, point, false);

            AssertTangent(center, 1, point, clockwise);
            AssertTangent(center, 1, point, counter);
            // The two contacts must be distinct; with radius 1 they are more than 1 apart in every
            // case here.
            Assert.True((clockwise - counter).magnitude > 1);
            // The clockwise result lies counterclockwise of the direction from the centre to the
            // point, as in the first test, where it had positive y.
            Assert.True(Vector3.Cross(point - center, clockwise - center).z > 0);
        }

        [Fact]
        public void GetCircleArcPoints_SplitsTheArcEvenly()
        {
            // Two segments give three points: both ends plus the one at 45°.
            Vector2[] points = _scene.Engine.GetCircleArcPoints(Vector2.zero, 1, new Vector2(0, 1), new Vector2(1, 0), 2);

            Assert.Equal(3, points.Length);
            Assert.All(points, p => Assert.Equal(1, p.magnitude, 4));
            Assert.Equal(Mathf.Sqrt(0.5f), points[1].x, 4);
            Assert.Equal(Mathf.Sqrt(0.5f), points[1].y, 4);

            // From -90° to -45°: the arc between them, not once round the circle and on.
            Vector2[] negative = _scene.Engine.GetCircleArcPoints(Vector2.zero, 1, new Vector2(-1, 0), new Vector2(-1, 1), 2);

            // The end (-1, 1) lies off the circle, so only its direction of 135° counts. The
            // middle point sits halfway between 180° and 135°, at 157.5°, which is (−sin 67.5°,
            // cos 67.5°).
            Assert.Equal(-Mathf.Sin(67.5f * Mathf.PI / 180f), negative[1].x, 4);
            Assert.Equal(Mathf.Cos(67.5f * Mathf.PI / 180f), negative[1].y, 4);
        }

        /// <summary>
        /// A tube about (0, 2, 0) with its gun 1 m to the left and plates 0.5 m apart, as a Lua
        /// scene script builds it; run with the given script lines after Init.
        /// </summary>
        private (NLua.Lua lua, IReadOnlyList<Vector3> points) Tube(string script)
        {
            var tube = new GameObject("Tube");
            tube.transform.position = new Vector3(0, 2, 0);
            // Gun and Center lie on the axis y = 2, and the three Down and three Up plate points
            // sit 0.25 below and above it.
            var parts = new Dictionary<string, Vector3>
            {
                ["Gun"] = new Vector3(-1, 2, 0), ["Center"] = new Vector3(0, 2, 0),
                ["Down1"] = new Vector3(-0.5f, 1.75f, 0), ["Down2"] = new Vector3(0, 1.75f, 0), ["Down3"] = new Vector3(0.5f, 1.75f, 0),
                ["Up1"] = new Vector3(-0.5f, 2.25f, 0), ["Up2"] = new Vector3(0, 2.25f, 0), ["Up3"] = new Vector3(0.5f, 2.25f, 0),
            };
            foreach (var part in parts)
            {
                var go = new GameObject(part.Key);
                go.transform.position = part.Value;
                go.transform.SetParent(tube.transform);
            }
            var agent = _scene.NewAgent(tube);
            string id = _scene.Engine.AddObject(agent.id, 1, true);
            var component = (AgentComponent_LuoLunZiLi)agent.AddComponent("LuoLunZiLi");
            component.Bind(id);

            var lua = Scene.Run(@"
                init = tube:Init('Gun', 'Center', { 'Down1', 'Down2', 'Down3' }, { 'Up1', 'Up2', 'Up3' })
                " + script, ("tube", component));
            // The points come from the LineDraw on the engine's object for this id, so they are
            // the line the component drew.
            return (lua, MechanicEngine.GetInstance().GetObject(id).GetComponent<LineDraw>().Points);
        }

        /// <summary>
        /// The axis is y = 2, through Gun and Center.
        /// </summary>
        private static float Bend(IReadOnlyList<Vector3> points) => points.Max(p => Mathf.Abs(p.y - 2));

        [Fact]
        public void LuoLunZiLi_Init_WantsGoodPathsAndThreeOfEach()
        {
            var (lua, _) = Tube(@"
                empty = tube:Init('', 'Center', { 'Down1', 'Down2', 'Down3' }, { 'Up1', 'Up2', 'Up3' })
                two = tube:Init('Gun', 'Center', { 'Down1', 'Down2' }, { 'Up1', 'Up2', 'Up3' })");

            // Init returns 0 on success, and −1 when a path is empty or a plate list has fewer
            // than three names.
            Assert.Equal(0, System.Convert.ToInt32(lua["init"]));
            Assert.Equal(-1, System.Convert.ToInt32(lua["empty"]));
            Assert.Equal(-1, System.Convert.ToInt32(lua["two"]));
        }

        [Fact]
        public void LuoLunZiLi_DrawLine_BendsMoreWithMoreCurrent_StraightWithoutFields()
        {
            float weak = Bend(Tube("tube:DrawLine(0, 1, 0.5, 0)").points);
            float strong = Bend(Tube("tube:DrawLine(0, 1, 1, 0)").points);
            var straight = Tube("tube:DrawLine(0, 1, 0, 0, 1)").points;

            Assert.True(weak > 0.1f);
            Assert.True(strong > weak);
            Assert.True(straight.Count > 10);
            // With the field arguments zero the line stays on the axis. It must still have more
            // than ten points, so an empty line cannot pass.
            Assert.Equal(0, Bend(straight), 5);
        }

        [Fact]
        public void LuoLunZiLi_NoSpeedDrawsNothing_ClearLineEmpties_ScaleStretches()
        {
            var (lua, points) = Tube("still = tube:DrawLine(1, 0, 1, 0)");
            // With the second argument zero, DrawLine returns 0 and draws no points.
            Assert.Equal(0, System.Convert.ToInt32(lua["still"]));
            Assert.Empty(points);

            var (_, drawn) = Tube("tube:DrawLine(1, 1, 0, 0)");
            var (_, scaled) = Tube("tube:DrawLine(1, 1, 0, 0)\ntube:SetGameObjScale(2)");
            // SetGameObjScale(2) doubles the distance from the first drawn point to the last.
            Assert.Equal(2 * (drawn[^1] - drawn[0]).magnitude, (scaled[^1] - scaled[0]).magnitude, 3);

            var (_, cleared) = Tube("tube:DrawLine(1, 1, 1, 0)\ntube:ClearLine()");
            // ClearLine empties the point list after a drawing.
            Assert.Empty(cleared);
        }
    }
}

/*
 * Exercises the mechanics engine through a Scene helper. Each test places bodies and calls one
 * group of engine methods: adding and removing objects, pausing the simulation, gravity and enable
 * flags, links, or centre of mass. It then advances time with Scene.Step and checks positions
 * against free-fall or pendulum figures. xUnit builds a new class instance for every test, so each
 * test starts with its own Scene in _scene. In calls to _scene.Add, the third argument is the mass
 * used in the expected values, and true as the fourth is given to anchors such as hooks that
 * should not move.
 */
using AgentSystemExtension;
using UnityEngine;
using Xunit;

namespace Mechanics.Tests
{
    /// <summary>
    /// Engine objects, the simulation and object properties, links.
    /// </summary>
    public class EngineTests
    {
        private readonly Scene _scene = new Scene();

        [Fact]
        public void AddObjectByPath_AddsTheChild_AndUnknownEntityOrPathGivesEmpty()
        {
            var root = new GameObject("Root");
            var arm = new GameObject("Arm");
            var tip = new GameObject("Tip");
            arm.transform.SetParent(root.transform);
            tip.transform.SetParent(arm.transform);
            root.transform.position = new Vector3(0, 5, 0);
            // The agent wraps the whole hierarchy, but only the child reached by the
            // slash-separated path from the root becomes a simulated object below.
            var agent = _scene.NewAgent(root);

            string tipId = _scene.Engine.AddObjectByPath(agent.id, "Arm/Tip", 1, false);
            Scene.Step(0.5);

            Assert.NotEqual("", tipId);
            // Only the tip was added as an object, so the root keeps y = 5. The tip starts at y =
            // 5 through its parents and must drop more than 1 in 0.5 s.
            Assert.Equal(5, root.transform.position.y);
            Assert.True(tip.transform.position.y < 4);
            // An entity id with no agent, or a path with no matching child, yields the empty
            // string instead of an id.
            Assert.Equal("", _scene.Engine.AddObject(987654321, 1, false));
            Assert.Equal("", _scene.Engine.AddObjectByPath(agent.id, "Arm/Nothing", 1, false));
        }

        [Fact]
        public void RemoveObjectAndClear_TakeObjectsOutOfTheSimulation()
        {
            Body removed = _scene.Add("Removed", new Vector3(0, 5, 0), 1);
            Body kept = _scene.Add("Kept", new Vector3(1, 5, 0), 1);

            _scene.Engine.RemoveObject(removed.Id);
            Scene.Step(0.2);
            // The removed body is no longer stepped, so it keeps y = 5 while its neighbour falls.
            Assert.Equal(5, removed.Position.y);
            Assert.True(kept.Position.y < 5);

            float y = kept.Position.y;
            // Clear takes every object out of the engine, so the kept body freezes at whatever
            // height it had reached.
            _scene.Engine.Clear();
            Scene.Step(0.2);
            Assert.Equal(y, kept.Position.y);
        }

        [Fact]
        public void FallingBody_StopsAtTheFloor_AndStopSimulationFreezesIt()
        {
            Body body = _scene.Add("Body", new Vector3(0, 5, 0), 1);

            Scene.Step(0.5);
            float y = body.Position.y;
            // Free fall from rest gives y = 5 − ½·G·t² with t = 0.5, hence the factor 0.25; the
            // one-decimal tolerance absorbs step-size error.
            Assert.Equal(5 - 0.5f * Scene.G * 0.25f, y, 0.1f);

            _scene.Engine.StopSimulation();
            Scene.Step(0.5);
            Assert.Equal(y, body.Position.y);

            // After restarting, two more seconds are enough for the body to reach the floor at y =
            // 0 and rest there.
            _scene.Engine.StartSimulation();
            Scene.Step(2);
            Assert.Equal(0, body.Position.y);
        }

        [Fact]
        public void GravityOffOrObjectDisabled_KeepsThatObjectStill()
        {
            Body floating = _scene.Add("Floating", new Vector3(0, 5, 0), 1);
            Body disabled = _scene.Add("Disabled", new Vector3(1, 5, 0), 1);
            Body falling = _scene.Add("Falling", new Vector3(2, 5, 0), 1);

            _scene.Engine.EnableGravity(floating.Id, false);
            _scene.Engine.SetObjectEnable(disabled.Id, false);
            Scene.Step(0.5);

            // Both switched-off bodies keep y = 5, while the third body, left at defaults,
            // confirms that gravity acted during the same step.
            Assert.Equal(5, floating.Position.y);
            Assert.Equal(5, disabled.Position.y);
            Assert.True(falling.Position.y < 5);
        }

        [Fact]
        public void HingeLink_KeepsTheBallAtItsDistanceFromTheHook()
        {
            Body hook = _scene.Add("Hook", new Vector3(0, 2, 0), 0, true);
            Body ball = _scene.Add("Ball", new Vector3(1, 2, 0), 1);

            // Link type 1 with axis Vector3.forward hinges the ball about z at the 1 m it starts
            // from the hook. The distance is checked after each of the 25 steps of 0.02 s, not
            // only at the end.
            _scene.Engine.AddLink(ball.Id, hook.Id, Vector3.forward, 1);
            for (int i = 0; i < 25; i++)
            {
                Scene.Step(0.02);
                Assert.Equal(1, Vector3.Distance(ball.Position, hook.Position), 3);
            }
            // Starting level with the hook, the ball must have swung down by more than 0.5 in the
            // 0.5 s.
            Assert.True(ball.Position.y < 1.5f);
        }

        [Fact]
        public void LinkTypeOutsideLinkType_OrRemovedLink_LeavesTheBallFalling()
        {
            Body hook = _scene.Add("Hook", new Vector3(0, 2, 0), 0, true);
            Body ball = _scene.Add("Ball", new Vector3(1, 2, 0), 1);
            Body other = _scene.Add("Other", new Vector3(-1, 2, 0), 1);

            // Type 7 forms no link, so the ball is expected to fall straight down from x = 1. The
            // second link is removed before any step, so the other body also falls without
            // swinging.
            _scene.Engine.AddLink(ball.Id, hook.Id, Vector3.forward, 7);
            _scene.Engine.AddLink(other.Id, hook.Id, Vector3.forward, 1);
            _scene.Engine.RemoveLink(other.Id, hook.Id);
            Scene.Step(0.5);

            Assert.Equal(1, ball.Position.x);
            Assert.Equal(-1, other.Position.x);
            // Half a second of free fall carries the ball well beyond the 1 m a hinge would have
            // held it to.
            Assert.True(Vector3.Distance(ball.Position, hook.Position) > 1.5f);
        }

        [Fact]
        public void FixedLink_CarriesTheObjectAlong()
        {
            Body carrier = _scene.Add("Carrier", new Vector3(0, 5, 0), 1);
            Body passenger = _scene.Add("Passenger", new Vector3(1, 6, 0), 1);
            // With gravity off, the passenger can only move by being carried.
            _scene.Engine.EnableGravity(passenger.Id, false);

            // Type 0 fixes the passenger to the carrier, so the (1, 1) offset between them must
            // persist while the carrier falls.
            _scene.Engine.AddLink(passenger.Id, carrier.Id, Vector3.forward, 0);
            Scene.Step(0.5);

            Assert.True(carrier.Position.y < 4);
            Assert.Equal(carrier.Position.x + 1, passenger.Position.x, 4);
            Assert.Equal(carrier.Position.y + 1, passenger.Position.y, 4);
        }

        [Fact]
        public void PathLink_HoldsTheDistanceBetweenTheTwoPoints()
        {
            Body hook = _scene.Add("Hook", new Vector3(0, 3, 0), 0, true);
            Body ball = _scene.Add("Ball", new Vector3(1, 2, 0), 1);
            var ring = new GameObject("Ring");
            ring.transform.position = new Vector3(1, 2.5f, 0);
            // The ring is a child of the ball, so the link attaches at a point 0.5 above the
            // ball's centre instead of at the centre itself.
            ring.transform.SetParent(ball.Transform);

            // The overload with names links the ball's "Ring" child to the hook's own origin
            // (empty name). The starting gap is √(1² + 0.5²) ≈ 1.118, which the link must keep.
            _scene.Engine.AddLink(ball.Id, "Ring", hook.Id, "", 1);
            Scene.Step(1);

            Assert.Equal(1.118f, Vector3.Distance(ring.transform.position, hook.Position), 2);
            // The ball must move sideways, which shows the constant distance does not come from
            // the ball simply staying put.
            Assert.NotEqual(1, ball.Position.x);
        }

        [Fact]
        public void FixedPathLink_HoldsThePointWhereItWas()
        {
            Body car = _scene.Add("Car", new Vector3(0, 4, 0), 0, true);
            Body lamp = _scene.Add("Lamp", new Vector3(1, 4, 0), 1);
            var tip = new GameObject("Tip");
            tip.transform.position = new Vector3(1, 4.5f, 0);
            tip.transform.SetParent(lamp.Transform);

            // Type 0 with a named point pins the lamp's tip where it started relative to the fixed
            // car, even though the lamp has mass and is under gravity.
            _scene.Engine.AddLink(lamp.Id, "Tip", car.Id, "", 0);
            Scene.Step(0.5);

            Assert.Equal(1, tip.transform.position.x, 3);
            Assert.Equal(4.5f, tip.transform.position.y, 3);
        }

        /// <summary>
        /// Seconds that a ball hinged 1 m below a hook, a little to the side, takes to swing to the
        /// vertical, with its centre of mass moved by offset first.
        /// </summary>
        private float QuarterSwing(Vector3 offset, bool reset)
        {
            new Scene();
            Body hook = _scene.Add("Hook", new Vector3(0, 2, 0), 0, true);
            Body ball = _scene.Add("Ball", new Vector3(0.1f, 1, 0), 1);
            _scene.Engine.SetCenterOfMass(ball.Id, offset.x, offset.y, offset.z);
            // When reset is true, the offset is undone again before the link forms, so the swing
            // should match the plain one.
            if (reset)
            {
                _scene.Engine.ReSetCenterOfMass(ball.Id);
            }
            // A type 1 hinge joins the ball, which starts 0.1 to the side of a hook 1 above it.
            _scene.Engine.AddLink(ball.Id, hook.Id, Vector3.forward, 1);
            float t = 0;
            // Counts time until the ball crosses x = 0 beneath the hook, a quarter period; if it
            // never crosses, the loop ends with t at about 5.
            while (ball.Position.x > 0 && t < 5)
            {
                Scene.Step(0.02);
                t += 0.02f;
            }
            return t;
        }

        [Fact]
        public void SetCenterOfMass_LengthensTheHingedArm_AndReSetCenterOfMassUndoesIt()
        {
            float plain = QuarterSwing(Vector3.zero, false);
            float lowered = QuarterSwing(new Vector3(0, -1, 0), false);
            float reset = QuarterSwing(new Vector3(0, -1, 0), true);

            // The small-angle quarter period is (π/2)·√(L/G). With no offset L = 1; moving the
            // centre of mass 1 lower makes L = 2, so the swing takes √2 times as long.
            Assert.Equal(Mathf.PI / 2 * Mathf.Sqrt(1 / Scene.G), plain, 1);
            Assert.Equal(Mathf.PI / 2 * Mathf.Sqrt(2 / Scene.G), lowered, 1);
            // Exact equality: resetting must restore identical behaviour, not just a similar time.
            Assert.Equal(plain, reset);
        }
    }
}

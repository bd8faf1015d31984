/*
 * Tests pendulum and vibration components, each test on a fresh Scene: it adds fixed hooks and
 * massed balls, binds a component to a body, configures it with engine ids, then checks periods,
 * positions, velocities or angles, stepping the host clock where motion matters. Period builds
 * expected values from the small-angle formula. Collide is the shared setup for both collision
 * tests, and Vibration is shared by the forced-vibration and UnBind tests.
 */
using System;
using AgentSystemExtension;
using UnityEngine;
using Xunit;

namespace Mechanics.Tests
{
    /// <summary>
    /// Bind and UnBind; simple, conical and collision pendulums; forced vibrations.
    /// </summary>
    public class PendulumTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets its own Scene,
        /// whose constructor clears the engine and starts the simulation.
        /// </summary>
        private readonly Scene _scene = new Scene();

        /// <summary>
        /// 2π√(L/g) with g = 9.81; for L = 1 this gives about 2.006 s, the value checked just
        /// below.
        /// </summary>
        private static float Period(float length) => 2 * Mathf.PI * Mathf.Sqrt(length / Scene.G);

        [Fact]
        public void SimplePendulum_Period_WithAndWithoutBlock()
        {
            Body hook = _scene.Add("Hook", new Vector3(0, 2, 0), 0, true);
            Body ball = _scene.Add("Ball", new Vector3(0, 1, 0), 1);
            Body block = _scene.Add("Block", new Vector3(0, 1.5f, 0), 0, true);
            var pendulum = _scene.Bind<AgentComponent_SimplePendulum>(ball);

            pendulum.SetObject(hook.Id, ball.Id);
            Assert.Equal(2.006f, pendulum.GetZhouQi(), 3);

            pendulum.SetBlock(block.Id);
            // The block at y = 1.5 sits halfway down the 1 m string, so half of each swing uses
            // length 1 and half uses 0.5: (2.006 + 1.418) / 2 ≈ 1.712 s.
            float withBlock = (Period(1) + Period(0.5f)) / 2;
            Assert.Equal(withBlock, pendulum.GetZhouQi(), 4);

            // This component is bound to a new ball but configured with the first ball's ids;
            // passing the block as a third id must give the same period as SetBlock.
            var threeIds = _scene.Bind<AgentComponent_SimplePendulum>(_scene.Add("Ball2", new Vector3(3, 1, 0), 1));
            threeIds.SetObject(hook.Id, ball.Id, block.Id);
            Assert.Equal(withBlock, threeIds.GetZhouQi(), 4);
        }

        [Fact]
        public void SimplePendulum_SetOffset_SwingsTheBallAtTheSameLength()
        {
            Body hook = _scene.Add("Hook", new Vector3(0, 2, 0), 0, true);
            Body ball = _scene.Add("Ball", new Vector3(0, 1, 0), 1);
            var pendulum = _scene.Bind<AgentComponent_SimplePendulum>(ball);
            pendulum.SetObject(hook.Id, ball.Id);

            pendulum.SetOffset(30);

            // The length, the 30° angle from straight down and the positive-x side are checked
            // separately.
            Assert.Equal(1, Vector3.Distance(hook.Position, ball.Position), 4);
            Assert.Equal(30, Vector3.Angle(-Vector3.up, ball.Position - hook.Position), 2);
            Assert.True(ball.Position.x > 0);
        }

        [Fact]
        public void ConicalPendulum_PeriodFromTheHeightBelowTheHook()
        {
            Body hook = _scene.Add("Hook", new Vector3(0, 2, 0), 0, true);
            // The ball is offset (0.6, -0.8) from the hook, so the string is 1 m but the height
            // below the hook is 0.8 m, and the expected period uses 0.8.
            Body ball = _scene.Add("Ball", new Vector3(0.6f, 1.2f, 0), 1);
            var pendulum = _scene.Bind<AgentComponent_ConicalPendulum>(ball);

            pendulum.SetObject(hook.Id, ball.Id);

            Assert.Equal(Period(0.8f), pendulum.GetZhouQi(), 4);
        }

        /// <summary>
        /// Two balls of 0.1 m on hooks 0.1 m apart; the first, 2 kg, swung out 30°, meets the
        /// second, 1 kg, at rest. Returns the first's velocity before and both after the meeting.
        /// </summary>
        private (float before1, float after1, float after2) Collide(bool ignore)
        {
            Body hook1 = _scene.Add("Hook1", new Vector3(0, 1, 0), 0, true);
            Body hook2 = _scene.Add("Hook2", new Vector3(0.1f, 1, 0), 0, true);
            // From hook1 this offset is (-0.25, -0.433): a 0.5 m string swung 30° toward negative
            // x. Ball2 hangs straight down 0.5 m under hook2.
            Body ball1 = _scene.Add("Ball1", new Vector3(-0.25f, 1 - 0.433f, 0), 2);
            Body ball2 = _scene.Add("Ball2", new Vector3(0.1f, 0.5f, 0), 1);
            ball1.Transform.localScale = ball2.Transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            var motion1 = _scene.Bind<AgentComponent_LinerMotion>(ball1);
            var motion2 = _scene.Bind<AgentComponent_LinerMotion>(ball2);
            if (ignore)
            {
                _scene.Engine.IgnoreObjectCollision(ball1.Id, ball2.Id, true);
            }

            // The 0.36 matches the 0.8 ratio checked later, since 1 − 0.8² = 0.36.
            _scene.Bind<AgentComponent_PengzhuangPendulum>(ball1).SetObject(hook1.Id, ball1.Id, hook2.Id, ball2.Id, 0.36f);
            float before = 0;
            // The loop runs at most 100 steps of 0.02 s and stops once ball2 reaches 0.01 in x.
            // Before therefore keeps ball1's velocity from the last step before ball2 moved, just
            // ahead of impact.
            for (int i = 0; i < 100 && Mathf.Abs(motion2.LineVelocity.x) < 0.01f; i++)
            {
                before = motion1.LineVelocity.x;
                Scene.Step(0.02);
            }
            // If the balls pass through each other, ball2 never moves and the loop runs all 100
            // steps.
            return (before, motion1.LineVelocity.x, motion2.LineVelocity.x);
        }

        [Fact]
        public void PengzhuangPendulum_KeepsMomentum_AndLosesTheGivenEnergy()
        {
            var (before, after1, after2) = Collide(false);

            Assert.True(before > 0.5f);
            // Momentum: 2·v = 2·v1′ + 1·v2′. With before = 1, the two asserts give after1 = 0.4
            // and after2 = 1.2.
            Assert.Equal(2 * before, 2 * after1 + after2, 1);
            // The separation speed over the approach speed, with ball2 starting at rest.
            Assert.Equal(0.8f, (after2 - after1) / before, 1);
        }

        [Fact]
        public void PengzhuangPendulum_IgnoredCollision_LetsTheBallsPass()
        {
            var (_, _, after2) = Collide(true);

            Assert.Equal(0, after2, 2);
        }

        private AgentComponent_ForcedVibration Vibration(Body forced, float drivingLength, float forcedLength)
        {
            // Each call adds a new fixed driving body. The 10 passed below reappears as the
            // amplitude the resonant test expects.
            Body driving = _scene.Add("Driving", new Vector3(1, 2, 0), 1, true);
            var vibration = _scene.Bind<AgentComponent_ForcedVibration>(forced);
            vibration.SetVibrationObject(drivingLength, driving.Id, forcedLength, forced.Id, 10, 20);
            return vibration;
        }

        [Fact]
        public void ForcedVibration_AmplitudeGreatestAtEqualLengths_AndAngleFollowsTheSteps()
        {
            Body near = _scene.Add("Near", new Vector3(0, 1, 0), 1, true);
            Body far = _scene.Add("Far", new Vector3(2, 1, 0), 1, true);
            var resonant = Vibration(near, 1, 1);
            // The forced string is a quarter of the driving length, so it is off resonance.
            var detuned = Vibration(far, 1, 0.25f);

            Scene.Step(0.1);
            float angle = resonant.GetSwingAngular(near.Id);
            Scene.Step(0.1);

            Assert.Equal(10, resonant.GetSwingAmplitude(near.Id), 4);
            Assert.True(detuned.GetSwingAmplitude(far.Id) < 5);
            Assert.NotEqual(angle, resonant.GetSwingAngular(near.Id));
            // An id that was never bound is expected to throw instead of returning a value.
            Assert.Throws<NullReferenceException>(() => resonant.GetSwingAngular("never bound"));
        }

        [Fact]
        public void UnBind_TakesTheEngineComponentOff()
        {
            Body forced = _scene.Add("Forced", new Vector3(0, 1, 0), 1, true);
            var vibration = Vibration(forced, 1, 1);
            Scene.Step(0.1);

            // The angle is read after UnBind. It is nonzero from the first 0.1 s of motion and
            // must then stay fixed while the scene steps.
            vibration.UnBind(forced.Id);
            float angle = vibration.GetSwingAngular(forced.Id);
            Scene.Step(0.1);

            Assert.NotEqual(0, angle);
            Assert.Equal(angle, vibration.GetSwingAngular(forced.Id));
        }

        [Fact]
        public void SpringForcedVibration_MovesTheRoot_AndTakesANewFrequencyAtUpdate()
        {
            Body frame = _scene.Add("SpringFrame", new Vector3(0, 1, 0), 1, true);
            // These GameObjects are passed to SetVibrationObject by name, not by engine id.
            var root = new GameObject("SpringRoot");
            var left = new GameObject("SpringLeft");
            var right = new GameObject("SpringRight");
            var vibration = _scene.Bind<AgentComponent_SpringForcedVibration>(frame);
            vibration.SetVibrationObject(1, "SpringRoot", "SpringLeft", "SpringRight", 1, 0.1f, 0);

            // Runs 50 steps of 0.02 s (1 s) and returns the largest |x| the root reached.
            float Widest()
            {
                float widest = 0;
                for (int i = 0; i < 50; i++)
                {
                    Scene.Step(0.02);
                    widest = Math.Max(widest, Math.Abs(root.transform.position.x));
                }
                return widest;
            }

            Assert.Equal(0.1f, Widest(), 2);
            // The left spring's x scale grows by the root's x offset and the right one shrinks by
            // the same amount.
            Assert.Equal(1 + root.transform.position.x, left.transform.localScale.x, 4);
            Assert.Equal(1 - root.transform.position.x, right.transform.localScale.x, 4);
            // Setting the property alone leaves the motion at 0.1. Only after
            // UpdateDrivingFrequency does the amplitude fall below 0.05.
            vibration.DrivingVibrationFrequency = 3;
            Assert.Equal(0.1f, Widest(), 2);
            vibration.UpdateDrivingFrequency();
            Assert.True(Widest() < 0.05f);
        }
    }
}

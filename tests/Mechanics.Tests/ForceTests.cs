/*
 * Checks the force-related agent components and the engine calls they depend on. Each test binds a
 * component to a body with _scene.Bind and sets its parameters, either directly or from a Lua
 * script run through Scene.Run. It then steps the simulation and compares positions or the
 * component's own readings against textbook formulas in Scene.G. Launch serves the tests that need
 * a body already moving along +x: it swings the body down on a temporary hinge and unlinks it at
 * the bottom, so the body keeps the speed the swing gave it.
 */
using AgentSystemExtension;
using UnityEngine;
using Xunit;

namespace Mechanics.Tests
{
    /// <summary>
    /// Buoyancy, bounce, friction, slider, air track, linear and curved motion,
    /// cart, magnet, sponge.
    /// </summary>
    public class ForceTests
    {
        private readonly Scene _scene = new Scene();

        /// <summary>
        /// Sets the body moving along +x on the floor, by swinging it down on a hinge from the
        /// height that would give it speed and letting it go at the bottom (the swing loses some).
        /// </summary>
        private void Launch(Body body, float speed)
        {
            // The drop height for the wanted speed comes from ½v² = G·h; for speed 2 this gives h
            // = 2/G, which also serves as the hinge radius.
            float length = speed * speed / (2 * Scene.G);
            Vector3 start = body.Position;
            // The hook sits length to the right of the raised body at the same height. The body
            // therefore starts level with it and reaches its lowest point, back at its original
            // height, directly under the hook.
            Body hook = _scene.Add("LaunchHook", start + new Vector3(length, length, 0), 0, true);
            body.Transform.position = start + new Vector3(0, length, 0);
            _scene.Engine.AddLink(body.Id, hook.Id, Vector3.forward, 1);
            // Crossing the hook's x marks the bottom of the swing, where the velocity points along
            // +x; unlinking there leaves the body moving along the floor.
            while (body.Position.x < hook.Position.x)
            {
                Scene.Step(0.02);
            }
            _scene.Engine.RemoveLink(body.Id, hook.Id);
        }

        [Fact]
        public void BuoyantForce_BalancesOrLiftsByVolume_AndSetObjectMassSinksIt()
        {
            Body balanced = _scene.Add("Balanced", new Vector3(0, 1, 0), 1);
            Body lifted = _scene.Add("Lifted", new Vector3(1, 1, 0), 1);
            Body heavy = _scene.Add("Heavy", new Vector3(2, 1, 0), 1);
            // Buoyant force is Density·LiquidVolume·G. For example, 1000 × 0.001 = 1 kg of
            // displaced liquid matches a 1 kg body, while 0.002 gives twice its weight, so that
            // body rises.
            foreach (var (body, volume) in new[] { (balanced, 0.001f), (lifted, 0.002f), (heavy, 0.002f) })
            {
                var buoyancy = _scene.Bind<AgentComponent_BuoyantForce>(body);
                buoyancy.Density = 1000;
                buoyancy.LiquidVolume = volume;
            }
            // Raising the third body's mass to 3 outweighs its 2 kg of buoyancy, so it sinks.
            _scene.Engine.SetObjectMass(heavy.Id, 3);

            Scene.Step(0.5);

            Assert.Equal(1, balanced.Position.y, 4);
            Assert.True(lifted.Position.y > 1.5f);
            Assert.True(heavy.Position.y < 0.8f);
        }

        private float BounceHeight(int material)
        {
            // Setting x = material keeps balls of different materials apart when one test adds
            // several.
            Body ball = _scene.Add("Ball" + material, new Vector3(material, 1, 0), 1);
            _scene.Bind<AgentComponent_ForceCollider>(ball).BounceMaterial = material;
            // The first 0.46 s of the fall from 1 is left out of the tracking, so highest reflects
            // the rebound and not the starting height.
            Scene.Step(0.46);
            float highest = 0;
            for (int i = 0; i < 40; i++)
            {
                Scene.Step(0.02);
                highest = System.Math.Max(highest, ball.Position.y);
            }
            return highest;
        }

        [Fact]
        public void ForceCollider_BouncesHigherOnAMoreElasticMaterial()
        {
            float elastic = BounceHeight(1);
            float dull = BounceHeight(4);

            Assert.True(dull > 0.02f);
            Assert.True(elastic > 2 * dull);
        }

        private float SlideDistance(int material)
        {
            // Setting z = material gives each slider its own lane.
            Body body = _scene.Add("Slider" + material, new Vector3(0, 0, material), 1);
            _scene.Bind<AgentComponent_ForceFriction>(body).MaterialType = material;
            Launch(body, 2);
            float start = body.Position.x;
            Scene.Step(3);
            float end = body.Position.x;
            // One more step must leave x unchanged, showing the body had come to rest when end was
            // read.
            Scene.Step(0.2);
            Assert.Equal(end, body.Position.x);
            return end - start;
        }

        [Fact]
        public void ForceFriction_StopsSoonerOnARougherSurface()
        {
            float smooth = SlideDistance(3);
            float rough = SlideDistance(4);

            Assert.True(rough > 0.05f);
            Assert.True(rough < smooth);
        }

        [Fact]
        public void HuaKuai_PushedSliderAccelerates_WeakPushLeavesItAtRest_ReadingsHoldWhenNotMonitored()
        {
            Body ground = _scene.Add("Ground", new Vector3(0, -1, 0), 0, true);
            Body slider = _scene.Add("Slider", Vector3.zero, 2);
            Body resting = _scene.Add("Resting", new Vector3(0, 0, 2), 2);
            var pushed = _scene.Bind<AgentComponent_HuaKuai>(slider);
            var weak = _scene.Bind<AgentComponent_HuaKuai>(resting);
            pushed.InitLeftAndRightObjet(0, slider.Id, 0, ground.Id);
            weak.InitLeftAndRightObjet(3, resting.Id, 3, ground.Id);
            // Only the pushed slider gets a friction coefficient, and its value of 0.2 appears in
            // the expected acceleration.
            pushed.SetFriction(0.2f);
            pushed.AddForce(new Vector3(10, 0, 0));
            weak.AddForce(new Vector3(2, 0, 0));
            // Monitoring is on for the first half second and turned off after the readings, so the
            // second step can show that the readings freeze.
            pushed.SetMonitorState(true);

            Scene.Step(0.5);
            Vector3 a = pushed.GetAccelerationMoveState();
            pushed.SetMonitorState(false);
            Vector3 v = pushed.GetVelocityMoveState();
            Scene.Step(0.5);

            // Newton's second law with sliding friction gives a = (F − μ·m·G)/m = (10 −
            // 0.2·2·G)/2.
            Assert.Equal((10 - 0.2f * 2 * Scene.G) / 2, a.x, 3);
            Assert.Equal(0, a.y);
            // Starting from rest, v = a·t with t = 0.5.
            Assert.Equal(a.x * 0.5f, v.x, 2);
            Assert.Equal(v, pushed.GetVelocityMoveState());
            Assert.True(slider.Position.x > 1);
            // The 2 N push on the 2 kg body leaves it exactly where it was.
            Assert.Equal(0, resting.Position.x);
        }

        [Fact]
        public void QiDianDaoGui_GlidersCollide_KeepingMomentum_ElasticSwapsEqualMasses()
        {
            Body left = _scene.Add("LeftGlider", Vector3.zero, 1);
            Body right = _scene.Add("RightGlider", new Vector3(0.5f, 0, 0), 1);
            left.Transform.localScale = right.Transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            var leftMotion = _scene.Bind<AgentComponent_LinerMotion>(left);
            var rightMotion = _scene.Bind<AgentComponent_LinerMotion>(right);
            _scene.Bind<AgentComponent_QiDianDaoGui>(left).InitLeftAndRightObjet(0, left.Id, 0, right.Id);

            // Launch speed is 1, but the swing loses some, so the check below only asks for more
            // than 0.3.
            Launch(left, 1);
            float before = leftMotion.LineVelocity.x;
            Scene.Step(1);

            Assert.True(before > 0.3f);
            // Equal masses in an elastic collision exchange velocities: the left glider stops and
            // the right one leaves with the left's speed.
            Assert.Equal(0, leftMotion.LineVelocity.x, 3);
            Assert.Equal(before, rightMotion.LineVelocity.x, 3);
            Assert.True(right.Position.x > 0.6f);
        }

        [Fact]
        public void LinerMotion_ReadsTheFallingBodysAccelerationAndGrowingVelocity()
        {
            Body body = _scene.Add("Body", new Vector3(0, 10, 0), 1);
            var motion = _scene.Bind<AgentComponent_LinerMotion>(body);

            Scene.Step(0.2);
            float early = motion.LineVelocity.y;
            Scene.Step(0.2);

            // In free fall the reading is −G in y and nothing in x.
            Assert.Equal(-Scene.G, motion.Acceleration.y, 4);
            Assert.Equal(0, motion.Acceleration.x);
            // After 0.4 s from rest, v = −G·0.4.
            Assert.Equal(-Scene.G * 0.4f, motion.LineVelocity.y, 3);
            Assert.True(motion.LineVelocity.y < early);
        }

        [Fact]
        public void QuXianYunDong_LuaCallbackGetsTrueWhileTheForceHolds_ThenFalse()
        {
            Body body = _scene.Add("Body", new Vector3(0, 10, 0), 1);
            var curve = _scene.Bind<AgentComponent_QuXianYunDong>(body);
            // The script records each value that isRotateEvent passes to its callback, applies a
            // constant sideways FinalForce, and steps 0.5 s from within Lua.
            var lua = Scene.Run(@"
                states = {}
                curve:Init(Vector3(0, 0, 0), 1)
                curve.FinalForce = Vector3(1, 0, 0)
                curve:isRotateEvent(function(turning) table.insert(states, turning) end)
                curve:SetMonitorState(true)
                Step(0.5)", ("curve", curve));

            // Exactly two notifications are expected, in this order: true, then false.
            Assert.Equal(new object[] { true, false }, ((NLua.LuaTable)lua["states"]).Values);
        }

        [Fact]
        public void SmallCar_TurnsItsWheelsByTheTravelOverTheRadius()
        {
            Body car = _scene.Add("Car", Vector3.zero, 1);
            var wheel = new GameObject("Wheel");
            wheel.transform.SetParent(car.Transform);
            // The id returned for the Wheel child is what the Lua table hands to SmallCar's Init
            // below.
            string wheelId = _scene.Engine.AddObjectByPath(car.Agent.id, "Wheel", 0, true);
            var smallCar = _scene.Bind<AgentComponent_SmallCar>(car);
            Launch(car, 1);
            float start = car.Position.x;

            // Init gets the wheel radius 0.1 and the list of wheel ids.
            Scene.Run("car:Init(0.1, { wheelId })\ncar:SetMonitorState(true)\nStep(1)", ("car", smallCar), ("wheelId", wheelId));

            Assert.True(car.Position.x - start > 0.3f);
            // Rolling without slipping turns the wheel by distance / radius radians, converted
            // here to degrees; the minus sign is the direction expected about z for travel along
            // +x.
            Assert.Equal(-(car.Position.x - start) / 0.1f * 180 / Mathf.PI, wheel.transform.eulerAngles.z, 10f);
        }

        [Fact]
        public void MagnetForce_PoleForces_AndStrongerMagnetReachesFurtherAndHoldsMore()
        {
            Body bar = _scene.Add("Bar", new Vector3(0, 1, 0), 1, true);
            var magnet = _scene.Bind<AgentComponent_MagnetForce>(bar);
            var field = new Vector3(0, 0.5f, 0);
            // The poles sit at x = ±0.1 either side of the bar's centre, with strength 2.
            magnet.SetBarMagnetComponent(new Vector3(-0.1f, 0, 0), new Vector3(0.1f, 0, 0), 2);

            // A point beyond the pole at +0.1 gets +5 in y in the given field, and its mirror
            // beyond the pole at −0.1 gets −5.
            Assert.Equal(5, magnet.GetMagnetForce(new Vector3(0.2f, 1, 0), field).y, 4);
            Assert.Equal(-5, magnet.GetMagnetForce(new Vector3(-0.2f, 1, 0), field).y, 4);
            float distance = magnet.GetMaxAbsorbDistance();
            float mass = magnet.GetMaxAbsorbMass();

            // Doubling the strength to 4 must raise both the reach and the mass held.
            magnet.SetBarMagnetComponent(new Vector3(-0.1f, 0, 0), new Vector3(0.1f, 0, 0), 4);
            Assert.True(magnet.GetMaxAbsorbDistance() > distance);
            Assert.True(magnet.GetMaxAbsorbMass() > mass);
        }

        [Fact]
        public void HaiMian_SinksFurtherUnderMoreLoadOrSmallerArea_AndMassZeroTakesALoadOff()
        {
            Body sponge = _scene.Add("Sponge", Vector3.zero, 1, true);
            var haiMian = _scene.Bind<AgentComponent_HaiMian>(sponge);
            haiMian.Init(0.001f, 1e5f);

            // Loads are keyed by name with an area and a mass. Calling again with the same key
            // replaces that load, and mass 0 takes it off.
            haiMian.OnSuperOrDownPosition("a", 0.01f, 1);
            float one = haiMian.GetSinkHeight();
            haiMian.OnSuperOrDownPosition("b", 0.01f, 1);
            float two = haiMian.GetSinkHeight();
            haiMian.OnSuperOrDownPosition("b", 0.01f, 0);
            haiMian.OnSuperOrDownPosition("a", 0.005f, 1);
            float smaller = haiMian.GetSinkHeight();

            // One 1 kg load on area 0.01 gives G/0.01/1e5·0.1, where 1e5 is the second value
            // passed to Init.
            Assert.Equal(Scene.G / 0.01f / 1e5f * 0.1f, one, 5);
            Assert.Equal(2 * one, two, 5);
            // After "b" is removed, "a" alone on half the area (0.005) gives the same pressure as
            // two loads on 0.01, and so the same sink.
            Assert.Equal(2 * one, smaller, 5);
        }
    }
}

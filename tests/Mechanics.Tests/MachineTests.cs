/*
 * Covers the simple-machine components: lever, pulley, pulley block, spring scale and fixed
 * pulley. Some tests drive a component from C# and read its properties. Others do so from a Lua
 * script run by Scene.Run, with body ids passed in and results read back from Lua globals, where
 * numbers arrive as double. Expected values come from the balance of torques and forces, using
 * Scene.G and the masses given to _scene.Add.
 */
using AgentSystemExtension;
using UnityEngine;
using Xunit;

namespace Mechanics.Tests
{
    /// <summary>
    /// Lever, pulley, pulley block, spring scale, fixed pulley.
    /// </summary>
    public class MachineTests
    {
        private readonly Scene _scene = new Scene();

        [Fact]
        public void Leverage_BalancesEqualTorques_TiltsUnderMore_AndTellsTheLuaCallback()
        {
            Body light = _scene.Add("Light", new Vector3(-0.2f, 1, 0), 1, true);
            Body heavy = _scene.Add("Heavy", new Vector3(0.1f, 1, 0), 2, true);
            Body extra = _scene.Add("Extra", new Vector3(0.3f, 1, 0), 1, true);

            // The lever is built entirely in Lua: an agent with id 9000 and instance table ins,
            // plus a Leverage component bound to the engine object of the same id.
            var lua = Scene.Run(@"
                local ins = {}
                local agent = manager:CreateAgent(9000, GameObject('Lever'), ins)
                local lever = agent:AddComponent('Leverage')
                lever:Bind(engine:AddObject(9000, 0, true))
                angles = {}
                lever:AddOffsetAngularChangedCallback(function(self, angle)
                    table.insert(angles, angle)
                    fromInstance = self == ins
                end)
                lever:AddMechanicObject(light, -0.2)
                lever:AddMechanicObject(heavy, 0.1)
                balanced = lever.offsetAngular
                lever:AddMechanicObject(extra, 0.3)
                tilted = lever.offsetAngular
                lever:RemoveMechanicObject(extra)
                back = lever.offsetAngular",
                ("engine", _scene.Engine), ("light", light.Id), ("heavy", heavy.Id), ("extra", extra.Id));

            // The torques balance, since 1 kg at −0.2 and 2 kg at 0.1 each give 0.2, so the offset
            // angle is 0.
            Assert.Equal(0.0, lua["balanced"]);
            // One more kilogram at 0.3 tips the lever to a negative angle.
            Assert.True((double)lua["tilted"] < 0);
            Assert.Equal(0.0, lua["back"]);
            // The callback fires on each change: 15 with only the light body, 0 once the heavy one
            // balances it, the tilt after adding extra, and 0 again after removing it.
            Assert.Equal(new object[] { 15.0, 0.0, (double)lua["tilted"], 0.0 }, ((NLua.LuaTable)lua["angles"]).Values);
            // self in the callback is the instance table given to CreateAgent.
            Assert.Equal(true, lua["fromInstance"]);
        }

        [Fact]
        public void Pulley_FixedHoldsTheLeftLoadAlongTheRightRope_MovingHalvesLoadAndPulley()
        {
            Body ceiling = _scene.Add("Ceiling", new Vector3(0, 3, 0), 0, true);
            Body wheel = _scene.Add("Wheel", new Vector3(0, 2, 0), 1);
            Body load = _scene.Add("Load", new Vector3(-1, 0, 0), 2);
            Body puller = _scene.Add("Puller", new Vector3(1, 0, 0), 1);
            Body weight = _scene.Add("Weight", new Vector3(0, 1, 0), 4);
            var pulley = _scene.Bind<AgentComponent_Pulley>(wheel);

            pulley.SetUpObject(ceiling.Id);
            pulley.SetLeftObject(load.Id, "", "");
            pulley.SetRightObject(puller.Id, "", "");
            // An up object plus left and right objects gives type 1.
            Assert.Equal(1, pulley.PulleyType);
            // The rope runs from the wheel at (0, 2) to the puller at (1, 0), in direction (1,
            // −2), and holding the 2 kg load takes 2·G along it.
            Vector3 along = new Vector3(1, -2, 0).normalized * (2 * Scene.G);
            Assert.Equal(along.x, pulley.BalanceForce.x, 4);
            Assert.Equal(along.y, pulley.BalanceForce.y, 4);

            pulley.SetDownObject(weight.Id);
            pulley.RemoveUpObject();
            // A down weight with no up object gives type 2.
            Assert.Equal(2, pulley.PulleyType);
            // The movable pulley shares the 4 kg weight plus its own 1 kg between two rope
            // segments, giving 5·G/2.
            Assert.Equal(5 * Scene.G / 2, pulley.BalanceForce.magnitude, 4);

            pulley.RemoveDownObject();
            // With neither an up nor a down object, the type is 0.
            Assert.Equal(0, pulley.PulleyType);
        }

        [Fact]
        public void PulleyBlock_LineCountFromThePulleys_BalanceForceAndTheMeasuredPull()
        {
            Body block = _scene.Add("Block", new Vector3(0, 3, 0), 0, true);
            Body hook = _scene.Add("Hook", new Vector3(0, 1, 0), 1, true);
            Body scale = _scene.Add("Scale", new Vector3(0, 2, 0), 0.5f);
            var pulleyBlock = _scene.Bind<AgentComponent_PulleyBlock>(block);

            pulleyBlock.SetPulleyType(2, 2, false);
            Assert.Equal(4, pulleyBlock.LineCount);
            pulleyBlock.SetPulleyType(2, 1, true);
            Assert.Equal(5, pulleyBlock.LineCount);
            pulleyBlock.SetPulleyType(0, 1, true);
            Assert.Equal(1, pulleyBlock.LineCount);

            pulleyBlock.SetPulleyType(1, 1, false);
            pulleyBlock.SetHookObject(hook.Id);
            // With a 1 kg hook, the expected balance force is G.
            Assert.Equal(Scene.G, pulleyBlock.BalanceForce.y, 4);
            pulleyBlock.SetMeasureObject(block.Id, "", scale.Id, "");
            Scene.Step(0.5);
            // While the measure link holds, the 0.5 kg scale stays at its starting height of 2.
            Assert.Equal(2, scale.Position.y, 2);

            pulleyBlock.SetMovingPulleyMass(0.5f);
            // Giving the moving pulley 0.5 kg adds its weight, for 1.5·G in total.
            Assert.Equal(1.5f * Scene.G, pulleyBlock.BalanceForce.y, 4);
            pulleyBlock.RemoveMeasureObject();
            Scene.Step(0.5);
            // Once the measure link is removed, the scale falls freely below 1.
            Assert.True(scale.Position.y < 1);
        }

        [Fact]
        public void SpringDynamometer_WeighsTheHookedBody_AndItsRingMovesIt()
        {
            Body scaleBody = _scene.Add("SpringScale", new Vector3(0, 2, 0), 0.1f, true);
            Body hooked = _scene.Add("Hooked", new Vector3(0, 1, 0), 0.5f);
            Body ring = _scene.Add("Ring", new Vector3(0, 2.5f, 0), 0.1f, true);
            var scale = _scene.Bind<AgentComponent_SpringDynamometer>(scaleBody);

            // The script sets a spring constant of 50, hooks the 0.5 kg body to the scale and
            // steps. It then tries moving the scale 0.5 up, first without a ring object linked and
            // then with one.
            var lua = Scene.Run(@"
                scale:Set('elasticityCoefficien', 50)
                scale:AddDeformationChangedCallback(function(x) deformation = x end)
                scale:AddHookObjectPositionChangedCallback(function(p) hookY = p.y end)
                scale:SetHookLinkObject(scaleId, '', hookedId, '')
                Step(0.2)
                force = scale:Get('springForce')
                noRing = scale:SetMoveDistance(Vector3(0, 0.5, 0))
                scale:SetRingLinkObject(ringId)
                withRing = scale:SetMoveDistance(Vector3(0, 0.5, 0))
                Step(0.02)",
                ("scale", scale), ("scaleId", scaleBody.Id), ("hookedId", hooked.Id), ("ringId", ring.Id));

            // The spring carries the hooked weight, 0.5·G, and its extension is F/k = 0.5·G/50.
            Assert.Equal(0.5 * Scene.G, (double)lua["force"], 3);
            Assert.Equal(0.5 * Scene.G / 50, (double)lua["deformation"], 4);
            // SetMoveDistance returns false with no ring linked and true once one is.
            Assert.Equal(false, lua["noRing"]);
            Assert.Equal(true, lua["withRing"]);
            // The ring moves 0.5 up, from 2.5 to 3, and the hook position reported by the callback
            // moves from 1 to 1.5.
            Assert.Equal(3, ring.Position.y);
            Assert.Equal(1.5, (double)lua["hookY"], 3);
        }

        [Fact]
        public void FixedPulley_TwoBodiesOf3And1Kg_AccelerateAtHalfG()
        {
            Body wheel = _scene.Add("Wheel", new Vector3(0, 5, 0), 0, true);
            Body heavy = _scene.Add("Heavy", new Vector3(-0.5f, 3, 0), 3);
            Body light = _scene.Add("Light", new Vector3(0.5f, 3, 0), 1);
            var heavyMotion = _scene.Bind<AgentComponent_LinerMotion>(heavy);
            var lightMotion = _scene.Bind<AgentComponent_LinerMotion>(light);
            var pulley = _scene.Bind<AgentComponent_FixedPulley>(wheel);

            // Each body is pulled up along the rope on its own side of the fixed wheel.
            pulley.SetLeftForceObject(heavy.Id, Vector3.up);
            pulley.SetRightForceObject(light.Id, Vector3.up);
            Scene.Step(0.2);

            // This is an Atwood machine: a = (m₁ − m₂)/(m₁ + m₂)·G = (3 − 1)/4·G = G/2, with the
            // heavy body going down and the light one going up.
            Assert.Equal(-Scene.G / 2, heavyMotion.Acceleration.y, 4);
            Assert.Equal(Scene.G / 2, lightMotion.Acceleration.y, 4);
        }
    }
}

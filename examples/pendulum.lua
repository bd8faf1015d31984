-- A scene for the host: a hook and a ball, both added to the engine, a simple pendulum bound to
-- the ball; prints its period, then swings it 30 degrees and lets it go for a second.
import('Stubs', 'UnityEngine')

local hookObject = GameObject('Hook')
hookObject.transform.position = Vector3(0, 2, 0)
local ballObject = GameObject('Ball')
ballObject.transform.position = Vector3(0, 1, 0)

local scene = manager:CreateAgent(1, GameObject('Scene'), {})
local hook = manager:CreateAgent(2, hookObject, {})
local ball = manager:CreateAgent(3, ballObject, {})

local engine = scene:AddComponent('MechanicEngine')
local hookId = engine:AddObject(2, 0, true)
local ballId = engine:AddObject(3, 1, false)
engine:AddLink(ballId, hookId, Vector3.forward, 1)

local pendulum = ball:AddComponent('SimplePendulum')
pendulum:Bind(ballId)
pendulum:SetObject(hookId, ballId)
print(string.format('period: %.3f s', pendulum:GetZhouQi()))

pendulum:SetOffset(30)
engine:StartSimulation()
for i = 1, 4 do
    Step(0.25)
    local p = ballObject.transform.position
    print(string.format('t = %.2f s: ball at (%.3f, %.3f)', i * 0.25, p.x, p.y))
end

-- core.init: the globals that the C# side calls: timer.update (LuaEngine.Update, every frame)
-- and newobject (LuaEngine.NewLuaInstance).
timer = { time = 0, frames = 0 }

function timer.update(delta_time)
    timer.time = timer.time + delta_time
    timer.frames = timer.frames + 1
end

function newobject(class, ctor, ...)
    local instance = setmetatable({}, { __index = class })
    if ctor ~= nil and class[ctor] ~= nil then
        class[ctor](instance, ...)
    end
    return instance
end

-- core.pipeline: the first boot steps, one per frame (ScriptSystem.Boot iterates it as an
-- IEnumerator). The game's own scripts are not part of this code base; this is its plainest form.
local pipeline = { Current = nil, steps = {}, index = 0 }

function pipeline:MoveNext()
    self.index = self.index + 1
    local step = self.steps[self.index]
    if step == nil then
        return false
    end
    step()
    return true
end

function pipeline:Reset()
    self.index = 0
end

return pipeline

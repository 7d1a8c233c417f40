-- game.core.gameinit: declares the entry table Cs2Lua.Dalvivik.ScriptMain that ScriptSystem
-- reads after boot, and returns its own (empty) step list as an IEnumerator.
Cs2Lua = Cs2Lua or {}
Cs2Lua.Dalvivik = Cs2Lua.Dalvivik or {}

local ScriptMain = { initialized = false, initialized_after_update = false, quit = false }
Cs2Lua.Dalvivik.ScriptMain = ScriptMain

function ScriptMain.InitializeAfterUpdate()
    ScriptMain.initialized_after_update = true
end

function ScriptMain.Initialize()
    ScriptMain.initialized = true
end

function ScriptMain.OnQuit()
    ScriptMain.quit = true
end

return { Current = nil, MoveNext = function(self) return false end, Reset = function(self) end }

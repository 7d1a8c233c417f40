/*
 * Base class for the Take tests. Each instance starts the environment, checks that ScriptSystem
 * exists, hooks the log and installs a SoundSystem factory when none is set. Helpers build
 * TakeData, actors and trigger clips, and Own records every Unity object created so it can be
 * destroyed later. Script installs a Lua global table as the actor's script object; its callbacks
 * append to a log that Log reads back, and it can register a per-frame tick. Dispose unhooks the
 * log, removes the tick and the global, and destroys every owned object still alive.
 */
using System;
using System.Collections.Generic;
using Framework;
using Framework.Take;
using UnityEngine;

namespace Tests;

// Base of the Take tests: takes built as the editor saves them, an actor scripted by Lua as the
// game's battle scripts do (event receiver, spots, per-frame update), the error log.
public abstract class TakeKit : IDisposable
{
    /// <summary>
    /// Holds the message text of Error and Exception log entries only; warnings and other types are
    /// dropped.
    /// </summary>
    protected readonly List<string> Errors = new List<string>();
    readonly List<UnityEngine.Object> _owned = new List<UnityEngine.Object>();

    protected TakeKit()
    {
        TestEnvironment.Start();
        Xunit.Assert.NotNull(ScriptSystem.Instance);
        Application.logMessageReceived += _OnLog;
        // Assigned only when empty, so an existing factory is kept.
        if (GlobalClient.CreateSoundSystemClass == null) GlobalClient.CreateSoundSystemClass = () => new SoundSystem();   // as SoundSystem's start hook does
    }

    void _OnLog(string condition, string stack, LogType type)
    {
        if (type == LogType.Error || type == LogType.Exception) Errors.Add(condition);
    }

    protected static object[] Lua(string chunk) { return XLua.LuaEngine.DoString(chunk); }

    protected static TriggerClipData Trigger(TakeEventType type, float start, int param = 0, string text = null, bool flag = false)
    {
        // One int and one bool parameter; StringParams has two slots with the second left null.
        return new TriggerClipData { EventType = type, StartTime = start, IntParams = new[] { param }, StringParams = new[] { text, null }, BoolParams = new[] { flag } };
    }

    protected TakeData Take(float length, int priority, params TriggerClipData[] triggers)
    {
        var data = Own(ScriptableObject.CreateInstance<TakeData>());
        data.Length = length;
        data.Priority = priority;
        // A single actor group. Tests attach further tracks to ActorGroupData[0].
        data.ActorGroupData = new[] { new ActorGroupData { TriggerTrackDatas = new[] { new TriggerTrackData { TriggerClipDatas = triggers } } } };
        return data;
    }

    protected Actor NewActor(string name, Vector3 position = default(Vector3))
    {
        var go = Own(new GameObject(name));
        go.transform.position = position;
        return go.AddComponent<Actor>();
    }

    /// <summary>
    /// Returns the object so creation and registration fit in one expression.
    /// </summary>
    protected T Own<T>(T obj) where T : UnityEngine.Object { _owned.Add(obj); return obj; }

    protected static TakePlay Play(Actor actor, TakeData data, TakeType type = TakeType.Atk, params Actor[] hostile)
    {
        // Plays with no friendly actors; hostile targets are passed through as given.
        return actor.PlayTake(data, new Actor[0], hostile, type);
    }

    // Lua global 'take' becomes the actor's script object; GetSpot answers each target's slot.
    protected void Script(Actor actor, bool tick = true)
    {
        // GetSpot adds one MoveClipPointInfo per target, using the named slot's transform or the
        // actor's own when slot is nil, and logs the slot asked for. The tick runs
        // UpdateTakeEnterAndTick and then UpdateTake with the frame's delta.
        Lua(@"take = { log = {} }
            local function note(s) take.log[#take.log + 1] = s end
            function take:OnHit(t, point, targets) note('hit:' .. tostring(point) .. ':' .. (targets and targets.Length or 0)) end
            function take:OnBlood() note('blood') end
            function take:OnLogicEnd() note('logicend') end
            function take:OnPlayFinish() note('finish') end
            function take:OnWait() note('wait') end
            function take:OnFireHeroSpiritUI(v) note('spiritui:' .. tostring(v)) end
            function take:OnChangeToSpirit(v) note('spirit:' .. tostring(v)) end
            function take:OnPlayHeroSkill(v) note('skill:' .. tostring(v)) end
            function take:OnDestroy() end
            function take:GetSpot(type, side, targets, slot, use_range, infos)
                local list = targets.LstActor
                for i = 1, list.Count do
                    local info = CS.Framework.Take.MoveClipPointInfo()
                    info.Transforms = slot and list[i]:GetTransform(slot) or list[i].transform
                    infos:Add(info)
                end
                note('spot:' .. tostring(slot))
            end
            take.tick = function()
                local dt = CS.UnityEngine.Time.deltaTime
                take.actor:UpdateTakeEnterAndTick(dt)
                take.actor:UpdateTake(dt)
            end");
        // Set after the chunk runs because the chunk replaces the global take with a new table.
        XLua.LuaEngine.Set(XLua.LuaEngine.GetGlobalLuaTable("take"), "actor", actor);
        // Passing tick as false leaves the take to be stepped by the caller.
        Lua("take.actor:SetScriptObject(take)" + (tick ? " CS.Norribex.Main.Add_Update(take.tick)" : ""));
    }

    /// <summary>
    /// Entries are joined with commas, giving an empty string when nothing was logged.
    /// </summary>
    protected static string Log { get { return (string)Lua("return table.concat(take.log, ',')")[0]; } }

    public virtual void Dispose()
    {
        Application.logMessageReceived -= _OnLog;
        // The guard covers tests that never called Script, which leave no global take.
        Lua("if take then CS.Norribex.Main.Remove_Update(take.tick) end take = nil");
        foreach (var obj in _owned)
        {
            // Unity's bool conversion is false for destroyed objects, so anything a test already
            // removed is skipped.
            if (obj) UnityEngine.Object.DestroyImmediate(obj);
        }
    }
}

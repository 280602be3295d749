/*
 * Checks that skill timeline commands sort by start time and then by id, that a bullet command
 * reports its duration and state times, and that Clone copies a command's settings but not its
 * runtime state.
 */
using System.Collections.Generic;
using SkillEditor;
using SkillSystem;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 26: skill timeline commands sort by start time then id, clone their settings and time bullets.
/// </summary>
public class SkillEditorCommandTests
{
    [Fact]
    public void CommandsSortCloneAndTime()
    {
        List<Command> commands = new List<Command>
        {
            new Command { id = 2, startTime = 1f },
            new Command { id = 1, startTime = 1f },
            new Command { id = 3, startTime = 0.5f, type = "Bullet", moveDesition = 10f, durationTime = 2f, delayStart = 0.5f },
        };
        // The two commands that start at 1 s are ordered by id, so the expected order is 3 (0.5
        // s), then 1, then 2.
        commands.Sort();
        Assert.Equal(new[] { 3, 1, 2 }, commands.ConvertAll(c => c.id));

        Command bullet = commands[0];
        // For the bullet with moveDesition 10, durationTime 2 and delayStart 0.5, the expected
        // duration is 5.5.
        Assert.Equal(5.5f, bullet.dynamicDurationTime);
        bullet.dynamicTime = 0.25f;
        Assert.Equal(0.75f, bullet.dynamicStateTime);
        bullet.skill = new Skill { bulletTime = 2f };
        bullet.finishCount = 1;
        // Giving the command a skill with bulletTime 2 and one finished bullet raises the state
        // time from 0.75 to 2.5.
        Assert.Equal(2.5f, bullet.dynamicStateTime);

        bullet.referenceOffsets = new[] { Vector3.up };
        Command copy = bullet.Clone();
        Assert.Equal(bullet.startTime, copy.startTime);
        Assert.Equal("Bullet", copy.type);
        // The offsets array is shared with the copy, not duplicated.
        Assert.Same(bullet.referenceOffsets, copy.referenceOffsets);
        // The skill and finish count are left at their defaults on the copy.
        Assert.Null(copy.skill);
        Assert.Equal(0, copy.finishCount);
        // Equal start time and id make the copy compare as equal.
        Assert.Equal(0, bullet.CompareTo(copy));
    }
}

/*
 * xUnit tests drive SelectAllColonistsComponent against the Verse stubs: the constructor binds the
 * key from the mod's KeyBindings.xml, builds a map with one pawn per category plus an animal and
 * an enemy-faction colonist, and seeds the selector with "old". Press sets the pressed key, runs
 * one component update and returns the selection as a space-joined string, so each test compares
 * names.
 */
using System.IO;
using System.Xml.Linq;
using RimWorld;
using SelectAllColonistsKeybind;
using UnityEngine;
using Verse;
using Xunit;

public class ModTests
{
    /// <summary>
    /// A fresh random file name for each test instance keeps the files written by WriteSettings
    /// apart between tests.
    /// </summary>
    ModContentPack content = new() { settingsFile = Path.GetRandomFileName() };

    SelectAllColonistsMod mod;

    public ModTests()
    {
        XElement def = XElement.Load("../../../../Defs/KeyBindingDefs/KeyBindings.xml").Element("KeyBindingDef");
        typeof(KeyBindingDefOf).GetField((string)def.Element("defName")).SetValue(null, new KeyBindingDef { defaultKeyCodeA = (string)def.Element("defaultKeyCodeA") });
        mod = new(content);
        Current.ProgramState = ProgramState.Playing;
        Find.CurrentMap = new() { mapPawns =
        {
            new() { Name = "colonist", IsFreeNonSlaveColonist = true },
            new() { Name = "slave", IsSlaveOfColony = true },
            new() { Name = "ghoul", IsGhoul = true },
            new() { Name = "slaveGhoul", IsSlaveOfColony = true, IsGhoul = true },
            new() { Name = "mech", RaceProps = { IsMechanoid = true } },
            new() { Name = "animal" },
            new() { Name = "enemy", IsFreeNonSlaveColonist = true, Faction = new() }
        } };
        Find.Selector = new() { "old" };
    }

    string Press(string key = null)
    {
        // A null key presses the bound default, so JustPressed is true.
        KeyBindingDef.keyDown = key ?? KeyBindingDefOf.SelectAllColonists.defaultKeyCodeA;
        new SelectAllColonistsComponent(new Game()).GameComponentUpdate();
        return string.Join(" ", Find.Selector);
    }

    [Fact]
    public void KeyReplacesSelectionWithDefaultCategories() => Assert.Equal("colonist slave ghoul slaveGhoul", Press());

    [Fact]
    public void CheckboxClickEditsSettingsAndNextPressFollows()
    {
        StringWriter window = new();
        System.Console.SetOut(window);
        Listing_Standard.clicks.Add("Select mechs");
        mod.DoSettingsWindowContents(new Rect());
        // Only "Select mechs" was queued, so only that box flips; the other three print as already
        // checked.
        Assert.Equal("[x] Select colonists\n[x] Select slaves\n[x] Select ghouls\n[x] Select mechs\n", window.ToString());
        Assert.Equal("colonist slave ghoul slaveGhoul mech", Press());
    }

    [Fact]
    public void SavedSettingsAreLoadedAndOffCategoryStillTestsLaterOnes()
    {
        // Turning slaves off and reloading through a new mod drops slave but keeps slaveGhoul,
        // which still qualifies as a ghoul.
        SelectAllColonistsMod.settings.selectSlaves = false;
        mod.WriteSettings();
        new SelectAllColonistsMod(content);
        Assert.Equal("colonist ghoul slaveGhoul", Press());
    }

    [Fact]
    public void NothingHappensOutsidePlayWithNoMapOrAnotherKey()
    {
        Assert.Equal("old", Press("Other"));
        Current.ProgramState = ProgramState.Entry;
        Assert.Equal("old", Press());
        Current.ProgramState = ProgramState.Playing;
        Find.CurrentMap = null;
        Assert.Equal("old", Press());
    }
}

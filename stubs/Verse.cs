// Stand-in for the game's Verse assembly, written from the mod's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RimWorld;
using UnityEngine;

namespace Verse;

public enum ProgramState
{
    Entry,
    Playing
}

public static class Current
{
    public static ProgramState ProgramState;
}

public static class Find
{
    public static Map CurrentMap;

    public static Selector Selector = new();
}

public class Selector : List<object>
{
    public void ClearSelection() => Clear();

    public void Select(object obj) => Add(obj);
}

public class Map
{
    public MapPawns mapPawns = new();
}

public class MapPawns : List<Pawn>
{
    public IEnumerable<Pawn> SpawnedPawnsInFaction(Faction faction) => this.Where(p => p.Faction == faction);
}

public class Pawn
{
    public string Name;

    public Faction Faction = Faction.OfPlayer;

    public bool IsFreeNonSlaveColonist, IsSlaveOfColony, IsGhoul;

    public RaceProperties RaceProps = new();

    public override string ToString() => Name;
}

public class RaceProperties
{
    public bool IsMechanoid;
}

public class Game { }

public abstract class GameComponent
{
    public virtual void GameComponentUpdate() { }
}

public class KeyBindingDef
{
    public static string keyDown;

    public string defaultKeyCodeA;

    /// <summary>
    /// This stub compares the static keyDown string with defaultKeyCodeA, whereas the game reads
    /// the bound key's state from Unity input.
    /// </summary>
    public bool JustPressed => keyDown == defaultKeyCodeA;
}

public abstract class ModSettings
{
    public virtual void ExposeData() { }
}

public static class Scribe_Values
{
    internal static XElement node;

    internal static bool saving;

    public static void Look<T>(ref T value, string label, T defaultValue = default)
    {
        if (saving)
        {
            node.Add(new XElement(label, value));
        }
        else
        {
            value = node.Element(label) is XElement saved ? (T)Convert.ChangeType(saved.Value, typeof(T)) : defaultValue;
        }
    }
}

public class ModContentPack
{
    public string settingsFile;
}

public abstract class Mod
{
    string file;

    ModSettings settings;

    public Mod(ModContentPack content) => file = content.settingsFile;

    public T GetSettings<T>() where T : ModSettings, new()
    {
        settings = new T();
        Expose(false, File.Exists(file) ? XElement.Load(file) : new XElement("settings"));
        return (T)settings;
    }

    public void WriteSettings() => Expose(true, new XElement("settings")).Save(file);

    XElement Expose(bool saving, XElement node)
    {
        Scribe_Values.saving = saving;
        Scribe_Values.node = node;
        settings.ExposeData();
        return node;
    }

    public virtual string SettingsCategory() => "";

    public virtual void DoSettingsWindowContents(Rect inRect) { }
}

public class Listing_Standard
{
    public static List<string> clicks = new();

    public void Begin(Rect rect) { }

    public void End() { }

    public void CheckboxLabeled(string label, ref bool checkOn)
    {
        // This stub flips checkOn only when the label is queued in clicks and then prints the box,
        // whereas the game draws a checkbox that flips on a mouse click.
        if (clicks.Remove(label))
        {
            checkOn = !checkOn;
        }
        Console.WriteLine((checkOn ? "[x] " : "[ ] ") + label);
    }
}

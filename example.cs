/*
 * Command-line driver: args[0] is the pressed key, the args after it up to "--click" are pawn
 * kinds, and any after "--click" are checkbox labels to toggle. It binds the key from XML, shows
 * and saves the settings, fills a map with pawns, runs one component update and prints the
 * selection.
 */
#:project src/SelectAllColonistsKeybind.csproj
#:property NoWarn=NU1702;CS8600;CS8602;IL2026;IL2075
using System.Xml.Linq;
using RimWorld;
using SelectAllColonistsKeybind;
using UnityEngine;
using Verse;

XElement def = XElement.Load("Defs/KeyBindingDefs/KeyBindings.xml").Element("KeyBindingDef");
foreach (Type type in typeof(KeyBindingDefOf).Assembly.GetTypes().Where(t => t.IsDefined(typeof(DefOfAttribute), false)))
{
    type.GetField(def.Element("defName").Value)?.SetValue(null, new KeyBindingDef { defaultKeyCodeA = def.Element("defaultKeyCodeA").Value });
}
SelectAllColonistsMod mod = new(new() { settingsFile = "settings.xml" });
// For args K colonist mech --click "Select mechs", kinds holds colonist and mech, and Skip(4)
// leaves only the label; without "--click" no label is queued.
string[] kinds = args.Skip(1).TakeWhile(a => a != "--click").ToArray();
Listing_Standard.clicks.AddRange(args.Skip(kinds.Length + 2));
Console.WriteLine(mod.SettingsCategory());
mod.DoSettingsWindowContents(new Rect());
mod.WriteSettings();
Find.CurrentMap = new();
Find.CurrentMap.mapPawns.AddRange(kinds.Select((kind, i) => new Pawn { Name = kind + (i + 1), Faction = kind == "enemy" ? new() : Faction.OfPlayer, IsFreeNonSlaveColonist = kind is "colonist" or "enemy", IsSlaveOfColony = kind == "slave", IsGhoul = kind == "ghoul", RaceProps = { IsMechanoid = kind == "mech" } }));
Current.ProgramState = ProgramState.Playing;
KeyBindingDef.keyDown = args[0];
new SelectAllColonistsComponent(new Game()).GameComponentUpdate();
Find.Selector.ForEach(Console.WriteLine);

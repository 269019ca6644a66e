/*
 * Each frame during play, the component watches the select-all key binding; when it is pressed,
 * the selection is replaced by the player faction's spawned pawns on the current map whose
 * category is enabled in the settings. The settings live in one static instance that the mod's
 * constructor loads, and the mod settings window edits that instance through checkboxes. The
 * component reads the settings at every key press, so changes apply at once.
 */
using RimWorld;
using UnityEngine;
using Verse;

namespace SelectAllColonistsKeybind
{
    public class SelectAllColonistsComponent : GameComponent
    {
        public SelectAllColonistsComponent(Game game)
        {
        }

        public override void GameComponentUpdate()
        {
            // Skips menus and loading, where there is no map or selector to act on.
            if (Current.ProgramState != ProgramState.Playing)
            {
                return;
            }
            if (KeyBindingDefOf.SelectAllColonists.JustPressed)
            {
                Map currentMap = Find.CurrentMap;
                if (currentMap == null)
                {
                    return;
                }
                // Clearing first makes the key replace the selection rather than add to it; if no
                // pawn qualifies, the selection ends up empty.
                Find.Selector.ClearSelection();
                foreach (Pawn pawn in currentMap.mapPawns.SpawnedPawnsInFaction(Faction.OfPlayer))
                {
                    // The else-if chain selects each pawn at most once, and a pawn whose category
                    // is switched off is still tested against the later categories.
                    if (pawn.IsFreeNonSlaveColonist && SelectAllColonistsMod.settings.selectColonists)
                    {
                        Find.Selector.Select(pawn);
                    }
                    else if (pawn.IsSlaveOfColony && SelectAllColonistsMod.settings.selectSlaves)
                    {
                        Find.Selector.Select(pawn);
                    }
                    else if (pawn.IsGhoul && SelectAllColonistsMod.settings.selectGhouls)
                    {
                        Find.Selector.Select(pawn);
                    }
                    else if (pawn.RaceProps.IsMechanoid && SelectAllColonistsMod.settings.selectMechs)
                    {
                        Find.Selector.Select(pawn);
                    }
                }
            }
        }
    }

    public class SelectAllColonistsSettings : ModSettings
    {
        public bool selectColonists = true;

        public bool selectSlaves = true;

        public bool selectGhouls = true;

        /// <summary>
        /// Mechs default to off, unlike the others, and the Look call below passes no default, so
        /// both give false.
        /// </summary>
        public bool selectMechs;

        public override void ExposeData()
        {
            Scribe_Values.Look(ref selectColonists, "selectColonists", defaultValue: true);
            Scribe_Values.Look(ref selectSlaves, "selectSlaves", defaultValue: true);
            Scribe_Values.Look(ref selectGhouls, "selectGhouls", defaultValue: true);
            Scribe_Values.Look(ref selectMechs, "selectMechs");
        }
    }

    public class SelectAllColonistsMod : Mod
    {
        public static SelectAllColonistsSettings settings;

        public SelectAllColonistsMod(ModContentPack content)
            : base(content)
        {
            // Sets the static field that the component reads; it stays null until the mod is
            // constructed.
            settings = GetSettings<SelectAllColonistsSettings>();
        }

        public override string SettingsCategory()
        {
            return "Select All Pawns Keybind";
        }

        public override void DoSettingsWindowContents(Rect inRect)
        {
            Listing_Standard listing = new Listing_Standard();
            listing.Begin(inRect);
            listing.CheckboxLabeled("Select colonists", ref settings.selectColonists);
            listing.CheckboxLabeled("Select slaves", ref settings.selectSlaves);
            listing.CheckboxLabeled("Select ghouls", ref settings.selectGhouls);
            listing.CheckboxLabeled("Select mechs", ref settings.selectMechs);
            listing.End();
        }
    }

    [DefOf]
    public static class KeyBindingDefOf
    {
        /// <summary>
        /// DefOf binds this field to the key binding def that has the same name.
        /// </summary>
        public static KeyBindingDef SelectAllColonists;
    }
}

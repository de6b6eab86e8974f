/*
 * Keeps grid column visibility and the checked state of context-menu items in step for two grids,
 * the track grid and the player grid. Each grid has its own comma-separated setting of enabled
 * item indices. Initialize must run first to fill the item-to-column map. Refresh then reads a
 * setting and applies it, ColumnVisibilityChange toggles one item and writes the set back, and
 * GetModeFromSavedSettings classifies the saved settings as a mode. The current set for each grid
 * is held in a static field, so each toggle builds on the last applied state.
 */
namespace Norvovex.Components
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Norvovex.Properties;
    using System.Linq;

    internal static class InterfaceModeController
    {
        public enum InterfaceMode
        {
            Simple,
            Complete
        }

        /// <summary>
        /// Preset item sets for the two modes: Simple holds items 5 and 6, Complete holds all
        /// seven.
        /// </summary>
        private static HashSet<int> SimpleModeContextMenuItems = new HashSet<int>();
        private static HashSet<int> CompleteModeContextMenuItems = new HashSet<int>();

        /// <summary>
        /// The last applied item set for each grid. ApplyMode replaces these with copies, and
        /// ColumnVisibilityChange changes them in place.
        /// </summary>
        private static HashSet<int> CurrentTrackGridItems = new HashSet<int>();
        private static HashSet<int> CurrentPlayerItems = new HashSet<int>();

        /// <summary>
        /// The number of context menu items handled, so the valid indices into ContextItemToColumn
        /// are 0 to 6.
        /// </summary>
        private static int contextMenuLimit = 7;
        /// <summary>
        /// Maps a menu item index to a grid column index. Columns 0 and 4 have no item, so these
        /// methods never change them.
        /// </summary>
        private static Dictionary<int, int> ContextItemToColumn = new Dictionary<int, int>();

        public static void Initialize()
        {
            // Calling Initialize a second time throws, because Dictionary.Add rejects keys that
            // already exist.
            ContextItemToColumn.Add(0, 1);
            ContextItemToColumn.Add(1, 2);
            ContextItemToColumn.Add(2, 3);
            ContextItemToColumn.Add(3, 5);
            ContextItemToColumn.Add(4, 6);
            ContextItemToColumn.Add(5, 7);
            ContextItemToColumn.Add(6, 8);
            
            SimpleModeContextMenuItems.Add(5);
            SimpleModeContextMenuItems.Add(6);

            CompleteModeContextMenuItems.Add(0);
            CompleteModeContextMenuItems.Add(1);
            CompleteModeContextMenuItems.Add(2);
            CompleteModeContextMenuItems.Add(3);
            CompleteModeContextMenuItems.Add(4);
            CompleteModeContextMenuItems.Add(5);
            CompleteModeContextMenuItems.Add(6);
        }

        /// <summary>
        /// Takes as input a set that contains the numbers of the context menu strips that should be visible (the columns of the grid to be flagged are given by the map).
        /// </summary>
        private static void ApplyMode(DataGridView grid, ContextMenuStrip contextMenuStrip, HashSet<int> contextMenuItemHashSet, bool fromTrackGrid)
        {
            if (fromTrackGrid)
            {
                // A copy is stored so that later toggles don't alter the caller's set.
                CurrentTrackGridItems = new HashSet<int>(contextMenuItemHashSet);
            }
            else
            {
                CurrentPlayerItems = new HashSet<int>(contextMenuItemHashSet);
            }

            // Every item from 0 to 6 is set, so any index missing from the set is unchecked and
            // its column hidden. Indices outside 0 to 6 in the set are ignored.
            for (int i = 0; i < contextMenuLimit; ++i)
            {
                bool contains = contextMenuItemHashSet.Contains(i);

                ((ToolStripMenuItem)contextMenuStrip.Items[i]).Checked = contains;
                grid.Columns[ContextItemToColumn[i]].Visible = contains;
            }
        }

        public static void Refresh(DataGridView grid, ContextMenuStrip contextMenuStrip, bool fromTrackGrid)
        {
            string[] columnsEnabled;

            if (fromTrackGrid)
            {
                // For example, "5,6" enables items 5 and 6. RemoveEmptyEntries makes an empty
                // setting yield no items, which hides all mapped columns. int.Parse throws on any
                // entry that is not a number.
                columnsEnabled = Settings.Default.UI_GridColumnsEnabled.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                columnsEnabled = Settings.Default.UI_GridColumnsEnabledPlayer.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }

            HashSet<int> columnHashSet = new HashSet<int>();

            foreach (var item in columnsEnabled)
            {
                columnHashSet.Add(int.Parse(item));
            }

            ApplyMode(grid, contextMenuStrip, columnHashSet, fromTrackGrid);
        }
        
        internal static void ColumnVisibilityChange(DataGridView grid, ContextMenuStrip contextMenuStrip, int contextMenuIndex, bool fromTrackGrid)
        {

            // Uses the grid's live set. If Refresh has not run for this grid yet, toggles start
            // from an empty set.
            HashSet<int> items = CurrentPlayerItems;
            if (fromTrackGrid)
            {
                items = CurrentTrackGridItems;
            }

            ((ToolStripMenuItem)contextMenuStrip.Items[contextMenuIndex]).Checked = !((ToolStripMenuItem)contextMenuStrip.Items[contextMenuIndex]).Checked;
            // The new check state drives both the column's visibility and the set, keeping all
            // three in step.
            grid.Columns[ContextItemToColumn[contextMenuIndex]].Visible = ((ToolStripMenuItem)contextMenuStrip.Items[contextMenuIndex]).Checked;

            if (((ToolStripMenuItem)contextMenuStrip.Items[contextMenuIndex]).Checked)
            {
                items.Add(contextMenuIndex);
            }
            else
            {
                items.Remove(contextMenuIndex);
            }

            // Save to settings.
            string columnsEnabled = "";
            bool first = true;
            // The order follows the HashSet's enumeration and is not guaranteed to be ascending,
            // so the saved text may read "6,5".
            foreach (int item in items)
            {
                if (first)
                {
                    columnsEnabled += item.ToString();
                    first = false;
                }
                else
                {
                    columnsEnabled = columnsEnabled + "," + item.ToString();
                }
            }

            if (fromTrackGrid)
            {
                Settings.Default.UI_GridColumnsEnabled = columnsEnabled;
            }
            else
            {
                Settings.Default.UI_GridColumnsEnabledPlayer = columnsEnabled;
            }
            // Settings are saved at once, so each toggle survives a restart.
            Settings.Default.Save();
        }


        public static int GetModeFromSavedSettings()
        {
            // Differing track and player settings give 2, which matches neither enum member, since
            // those are 0 and 1.
            if (Settings.Default.UI_GridColumnsEnabled != Settings.Default.UI_GridColumnsEnabledPlayer)
            {
                return 2;
            }

            // The equality check above compares raw text, so the same items in a different order
            // count as differing.
            string [] items = Settings.Default.UI_GridColumnsEnabled.Split(',');

            // Any seven entries count as Complete, and their values are not checked.
            if (items.Length == contextMenuLimit)
            {
                return (int) InterfaceMode.Complete;
            }
            else if (items.Contains("5") && items.Contains("6") && items.Length == 2)
            {
                // This is reached only for exactly the two entries 5 and 6, in either order.
                return (int) InterfaceMode.Simple;
            }

            return 2;
        }
    }
}

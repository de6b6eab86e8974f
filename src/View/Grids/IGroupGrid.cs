/*
 * Defines a grid of grouped rows. It reports whether adding, removing and editing are allowed,
 * exposes its selected row indexes, row count, position and size, and raises events for selection
 * changes, for item adding, editing and removing, and for expanding and contracting, which Expand
 * and Contract trigger on request.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Norvovex.View.Grids
{
    public interface IGroupGrid
    {
        bool CanAdd { get; }
        bool CanRemove { get; }
        bool CanEdit { get; }
        bool ConsecutiveSelection { get; }

        List<int> SelectedIndexes { get; }
        int RowCount { get; }
        Point Location { get; set; }
        Size Size { get; set; }

        event EventHandler<EventArgs> SelectionChanged;
        event EventHandler<EventArgs> ItemAdding;
        event EventHandler<EventArgs> ItemEditing;
        event EventHandler<EventArgs> ItemRemoving;

        event EventHandler<EventArgs> Expanded;
        event EventHandler<EventArgs> Contracted;

        #region Methods
        void Expand();
        void Contract();
        #endregion
    }
}

/*
 * Lays out a square grid of IOptionTarget objects from a start point, offsetting each by whole
 * multiples of the target's own width and height. The size is passed in directly or, in the
 * name-based constructor, read from a single digit after a marker in the name, with a fallback of
 * 1. Populate spawns SelectorIndicator entities, and PopulateAndAdd builds GridAnchor objects.
 * Both append to the list that GetObjects exposes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FlatRedBall;

internal sealed class ObjectGrid
{
    private List<PositionedObject> _objects;

    private float _x;

    private float _y;

    private int _size = 1;

    private int _secondaryCount = 1;

    public ObjectGrid(float x, float y, string name)
    {
        int size = 1;
        try
        {
            int index = name.LastIndexOf(StringTable.Get(341925675), StringComparison.Ordinal);
            // Reads the one character two places after the start of the marker. A marker at index
            // 0 or a non-digit leaves size at 1. A name too short for Substring throws into the
            // catch, which logs the error and keeps the size read so far.
            if (index > 0 && !int.TryParse(name.Substring(index + 2, 1), out size))
            {
                size = 1;
            }

            index = name.LastIndexOf(StringTable.Get(341925584), StringComparison.Ordinal);
            if (index > 0 && !int.TryParse(name.Substring(index + 2, 1), out _secondaryCount))
            {
                _secondaryCount = 1;
            }
        }
        catch (Exception ex)
        {
            ErrorReporter.LogError(ex);
        }

        Initialize(x, y, size);
    }

    public ObjectGrid(float x, float y, int size = 1)
    {
        Initialize(x, y, size);
    }

    private void Initialize(float x, float y, int size)
    {
        _objects = new List<PositionedObject>();
        _size = size;
        _x = x;
        _y = y;
    }

    public IEnumerable<IOptionTarget> GetObjects()
    {
        return _objects.Cast<IOptionTarget>();
    }

    public void Populate(AnimationController controller)
    {
        for (var column = 0; column < _size; column++)
        {
            for (var row = 0; row < _size; row++)
            {
                SelectorIndicator indicator = controller.SpawnEntity<SelectorIndicator>(_x, _y, "TileRuntime");
                Place(row, column, indicator);
            }
        }
    }

    private void Place(int row, int column, IOptionTarget target)
    {
        // With size 2 and 16-unit-wide targets, the two columns sit at +0 and +16 from the spawn
        // X. The cast requires every target to be a PositionedObject.
        target.X += column*target.GetWidth();
        target.Y += row*target.GetHeight();
        _objects.Add((PositionedObject) target);
    }

    public void PopulateAndAdd(AnimationController controller)
    {
        for (var column = 0; column < _size; column++)
        {
            for (var row = 0; row < _size; row++)
            {
                var anchor = new GridAnchor("TileRuntime");
                anchor.X = _x;
                anchor.Y = _y;

                // Each anchor also joins the screen's enemy list.
                controller.currentScreen.GetEnemies().Add(anchor);
                Place(row, column, anchor);
            }
        }
    }
}

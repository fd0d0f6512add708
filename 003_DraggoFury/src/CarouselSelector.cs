/*
 * Keeps a vertical list of positioned objects with one selected index, and moves a cursor sprite
 * to the Y of the selected item whenever items are added or an Up/Down key release changes the
 * selection. After each move the two optional side targets are placed at the cursor's left and
 * right texture edges. When an Anchor is given, the cursor and side targets are detached, moved in
 * world space and attached to it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FlatRedBall.Input;
using Microsoft.Xna.Framework.Input;

public class CarouselSelector
{
    public int SelectedIndex;
    protected FlatRedBall.PositionedObject Anchor;
    public List<FlatRedBall.PositionedObject> Items = new List<FlatRedBall.PositionedObject>();
    private FlatRedBall.Sprite thisSprite;

    private IOptionTarget _leftAnchor;
    private IOptionTarget _rightAnchor;


    /// <summary>
    /// The cursor and Anchor are set before AddItems because AddItems repositions the cursor
    /// through ChangeBehaviorSetSelected, which reads both.
    /// </summary>
    public CarouselSelector(IEnumerable<FlatRedBall.PositionedObject> toBeContained, FlatRedBall.Sprite thisSprite, FlatRedBall.PositionedObject positionedObject)
    {
        SetCursorSprite(thisSprite);
        Anchor = positionedObject;
        AddItems(toBeContained);
    }

    public FlatRedBall.Sprite GetCursorSprite()
    {
        return thisSprite;
    }

    public void SetCursorSprite(FlatRedBall.Sprite duplicateOfItemToBeContained)
    {
        thisSprite = duplicateOfItemToBeContained;
    }


    public void AddItems(IEnumerable<FlatRedBall.PositionedObject> r)
    {
        // A null sequence is ignored; otherwise the items are appended and the cursor moves to the
        // currently selected item.
        if (r != null)
        {
            Items.AddRange(r);

            ChangeBehaviorSetSelected();
        }
    }

    public int GetItemCount()
    {
        return Items.Count;
    }

    public void HandleKeyboardNavigation()
    {
        if (InputManager.Keyboard.KeyReleased(Keys.Down) || InputManager.Keyboard.KeyReleased(Keys.Up))
        {
            // If Down and Up are released in the same frame, Down wins. With three items, index 2
            // plus Down gives 3, which wraps to 0; index 0 plus Up gives -1, which wraps to 2.
            int step = InputManager.Keyboard.KeyReleased(Keys.Down) ? 1 : -1;
            SelectedIndex += step;

            if (SelectedIndex >= Items.Count)
            {
                SelectedIndex = 0;
            }

            if (SelectedIndex < 0)
            {
                SelectedIndex = Items.Count - 1;
            }

            ChangeBehaviorSetSelected();
            MusicPlaylist.PlaySound(StringTable.Get(341914818));
        }
    }

    public virtual void OnCreated()
    {
    }

    public IOptionTarget GetLeftAnchor()
    {
        return _leftAnchor;
    }

    public void SetLeftAnchor(IOptionTarget tile)
    {
        _leftAnchor = tile;
    }

    public IOptionTarget GetRightAnchor()
    {
        return _rightAnchor;
    }

    public void SetRightAnchor(IOptionTarget tile)
    {
        _rightAnchor = tile;
    }

    private void PositionLeftAnchor()
    {
        if (_leftAnchor == null) return;

        if (Anchor != null)   GetLeftAnchor().Detach();

        // Texture.Width is an int, so the half width uses integer division: a 65-pixel texture
        // puts the target 32 units left of the cursor centre.
        GetLeftAnchor().X = thisSprite.X - thisSprite.Texture.Width/2;
        GetLeftAnchor().Y = thisSprite.Y;

        if (Anchor != null) GetLeftAnchor().AttachTo(Anchor, true);
    }

    private void PositionRightAnchor()
    {
        if (_rightAnchor == null) return;

        if (Anchor != null)  GetRightAnchor().Detach();

        GetRightAnchor().X = thisSprite.X + thisSprite.Texture.Width/2;
        GetRightAnchor().Y = thisSprite.Y;

        if (Anchor != null) GetRightAnchor().AttachTo(Anchor, true);
    }

    public virtual void ChangeBehaviorSetSelected()
    {
        // With no items there is nothing to point at, so the cursor is left where it is.
        if (Items.Count < 1) return;

        if (Anchor != null) thisSprite.Detach();

        // Only Y follows the selected item; the cursor keeps its own X.
        thisSprite.Y = Items[SelectedIndex].Y;
        if (Anchor != null) thisSprite.AttachTo(Anchor, true);

        PositionLeftAnchor();
        PositionRightAnchor();
    }
}


public sealed class SimpleCarouselSelector : CarouselSelector
{
    public SimpleCarouselSelector(IEnumerable<FlatRedBall.PositionedObject> toBeContained, FlatRedBall.Sprite duplicateOfItemToBeContained, FlatRedBall.PositionedObject positionedObject)
        : base(toBeContained, duplicateOfItemToBeContained, positionedObject)
    {
    }
}

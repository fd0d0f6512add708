/*
 * Holds one text made at construction and rewrites it on each Activity call from the character
 * passed in, which can be swapped through Character. Destroy removes the text from the
 * TextManager.
 */
using FlatRedBall.Graphics;
using FRBCytelor.Entities;

namespace FRBCytelor.HUD
{
    /// <summary>Debug builds only: a text showing the player's state, life, energy and place.</summary>
    public class DebugHUD
    {
        public DebugHUD(PlayerCharacter character)
        {
            Character = character;
            DebugText = TextManager.AddText("");
            // The text sits 20 units below GameConstant.Height.
            DebugText.Y = DataTypes.GameConstant.Height - 20;
        }

        public Text DebugText { get; private set; }
        public PlayerCharacter Character { get; set; }

        public void Activity()
        {
            // Positions are cast to int, so 12.7 shows as 12. Life and energy print unrounded.
            DebugText.DisplayText = Character.CurrentState + " Life " + Character.Life + " Energy " + Character.Energy +
                " X " + (int)Character.CharacterSprite.X + " Y " + (int)Character.CharacterSprite.Y;
        }

        public void Destroy()
        {
            TextManager.RemoveText(DebugText);
        }
    }
}

using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using StateInterpolationPlugin;

using FlatRedBall;
using FlatRedBall.Graphics;

using Kill2Kill_Linedup.GameObjects.Characters;

namespace Kill2Kill_Linedup.NonGameObjects
{
    /// <summary>
    /// Moves a camera after its player with a damped spring, keeps it inside the level, and owns
    /// the border and the damage flash sprites.
    /// </summary>
    public class CameraController
    {
        #region Settings

        /// <summary>
        /// With stiffness 2000, damping 300 and mass 20, the spring is underdamped (critical damping
        /// is 2 * sqrt(2000 * 20), about 400, more than 300), so it overshoots a little before it
        /// settles.
        /// </summary>
        private float fStiffness = 2000.0f; // Force which is towards target
        private float fMass = 20.0f;
        private float fDamping = 300.0f;  // Force which is inverse to velocity

        private float fDSAlphaRate = 2.0f; // The damage square's decay rate
        /// <summary>
        /// For example 20 damage adds 0.3 to the opacity.
        /// </summary>
        private float fDSDamageFactor = 0.015f; // Damage will be multiplied by this and added to the damage square's opacity (0.0f - 1.0f) 

        #endregion

        #region Members

        private Camera objCamera;
        private Player objPlayer;
        private Sprite objBorder;

        private float fXMinimum; // Min and max. x-coordinate of the camera.
        private float fXMaximum;
        private float fYMinimum;
        private float fYMaximum;

        Vector2 vecVelocity;
        Sprite objDamageSquare; // The damage square that will fade over the camera, representing its damage

        #endregion

        #region Properties

        public Camera objCamera_
        {
            get { return objCamera; }
        }

        #endregion


        /// <summary>
        /// Constructor, creates a new camera controller
        /// </summary>
        /// <param name="AObjPlayer">Player the camera will scroll to</param>
        /// <param name="AObjCamera">The camera which will be set up</param>
        public CameraController(Player AObjPlayer, Camera AObjCamera)
        {
            objPlayer = AObjPlayer;
            objCamera = AObjCamera;

            // Setup the z-offset
            objCamera.Z = 40.0f;

            // Calculate the minimum and maximum values for the distance the camera is allowed to travel from point 0 of the level
            fXMinimum = -objPlayer.objScrGame_.objGridController_.fGridWithUnits_ / 2.0f
                            + objCamera.RelativeXEdgeAt(objPlayer.Z)
                            - 7.0f / objCamera.PixelsPerUnitAt(objPlayer.Z);
            // The camera centre must stay at least half a view away from each level edge, with a
            // small offset in pixels converted to units at the player's depth.
            fXMaximum = objPlayer.objScrGame_.objGridController_.fGridWithUnits_ / 2.0f
                            - objCamera.RelativeXEdgeAt(objPlayer.Z)
                            - 7.0f / objCamera.PixelsPerUnitAt(objPlayer.Z);
            fYMinimum = -objPlayer.objScrGame_.objGridController_.fGridHeightUnits_ / 2.0f
                            + objCamera.RelativeYEdgeAt(objPlayer.Z)
                            - 8.0f / objCamera.PixelsPerUnitAt(objPlayer.Z);
            fYMaximum = objPlayer.objScrGame_.objGridController_.fGridHeightUnits_ / 2.0f
                            - objCamera.RelativeYEdgeAt(objPlayer.Z)
                            - 8.0f / objCamera.PixelsPerUnitAt(objPlayer.Z);

            // Create the border sprite
            objBorder = SpriteManager.AddSprite(Info.objContent.texSinglePixel, objCamera.Layer);
            objBorder.X = objCamera.X;
            // A camera whose top is at the screen top gets the border at its lower edge; the lower
            // camera gets it at its upper edge.
            if (objCamera.TopDestination <= 0) // Player 1 or player 1 and 2
                objBorder.Y = objCamera.Y - objCamera.RelativeYEdgeAt(objBorder.Z) + 0.0552f;
            else // Player 2
                objBorder.Y = objCamera.Y + objCamera.RelativeYEdgeAt(objBorder.Z);
            objBorder.Z = 0.012f;
            objBorder.ScaleX = objCamera.RelativeXEdgeAt(objBorder.Z);
            objBorder.ScaleY *= Info.fGENERALSCALING;
            // Attached with relative values kept, so the sprite stays fixed on screen as the
            // camera moves.
            objBorder.AttachTo(objCamera, true); //Don't move (well, or rotate) relative

            // Setup damage square handling
            vecVelocity = Vector2.Zero;

            objDamageSquare = SpriteManager.AddSprite(Info.objContent.texSinglePixel, objCamera.Layer);
            objDamageSquare.X = objCamera.X;
            objDamageSquare.Y = objCamera.Y;
            objDamageSquare.Z = 0.011f;
            objDamageSquare.AttachTo(objCamera, true);
            objDamageSquare.ScaleX = objCamera.RelativeXEdgeAt(objDamageSquare.Z);
            objDamageSquare.ScaleY = objCamera.RelativeYEdgeAt(objDamageSquare.Z);
            objDamageSquare.Alpha = 0.0f;
            objDamageSquare.Red = 1.0f;
            // Additive red, so opacity is how strongly the picture is tinted red.
            objDamageSquare.ColorOperation = ColorOperation.Add;
        }

        /// <summary>
        /// Updates the camera
        /// </summary>
        public void Update()
        {
            // Calculate distance between camera and target
            Vector2 vecDistance = new Vector2(objPlayer.X, objPlayer.Y)
                - new Vector2(objCamera.X, objCamera.Y);

            // Calculate force which is proportional with the distance (like a spring)
            Vector2 vecForce = fStiffness * vecDistance;

            // Calculate damping forces which are inverse to velocity
            vecForce -= fDamping * vecVelocity;

            // Calculate acceleration
            Vector2 vecAcceleration = vecForce / fMass;

            // Integrate the acceleration to gain velocity
            vecVelocity += vecAcceleration * TimeManager.SecondDifference;

            // Integrate velocity to gain offset distance
            Vector2 vecVelocityOffset = vecVelocity * TimeManager.SecondDifference;

            // Apply offset to camera
            objCamera.X += vecVelocityOffset.X;
            // Explicit Euler steps using the frame time; long frames make the spring less stable.
            objCamera.Y += vecVelocityOffset.Y;

            // Clamp to limits
            objCamera.X = MathHelper.Clamp(objCamera.X, fXMinimum, fXMaximum);
            // Clamping moves the position but leaves the velocity as it was.
            objCamera.Y = MathHelper.Clamp(objCamera.Y, fYMinimum, fYMaximum);

            // Check damage square's alpha rate
            if (objDamageSquare.AlphaRate != 0.0f)
            {
                // AlphaRate keeps fading on its own, so it is stopped here once the opacity leaves
                // 0 to 1; a rate already zero is left alone.
                if (objDamageSquare.Alpha <= 0.0f && objDamageSquare.AlphaRate < 0.0f)
                {
                    objDamageSquare.AlphaRate = 0.0f;
                    objDamageSquare.Alpha = 0.0f;
                }
                else if (objDamageSquare.Alpha >= 1.0f && objDamageSquare.AlphaRate > 0.0f)
                {
                    objDamageSquare.AlphaRate = 0.0f;
                    objDamageSquare.Alpha = 1.0f;
                }
            }
        }

        /// <summary>
        /// Destroys the CameraController
        /// </summary>
        public void Destroy()
        {
            // If not Player 1+2 mode (second camera doesn't have a valid border instance)
            if (objBorder != null)
            {
                // Only the border is null-checked; the damage square is always created in the
                // constructor.
                SpriteManager.RemoveSprite(objBorder);
            }
            SpriteManager.RemoveSprite(objDamageSquare);
        }

        /// <summary>
        /// Makes the damage square appear/update on top of the corresponding camera
        /// </summary>
        /// <param name="iDamage">Damage the player taken</param>
        /// <param name="bGameOver">If true, shows the whole thing</param>
        public void DrawDamageSquare(int iDamage, bool bGameOver)
        {
            if (bGameOver)
            {
                // Game over fades in at half the decay rate and Update stops it at full opacity.
                objDamageSquare.AlphaRate = fDSAlphaRate * 0.5f;
            }
            else
            {
                // Hits add up, capped at 1, and then fade out at fDSAlphaRate per second.
                objDamageSquare.Alpha += iDamage * fDSDamageFactor;
                if (objDamageSquare.Alpha > 1.0f)
                {
                    objDamageSquare.Alpha = 1.0f;
                }

                objDamageSquare.AlphaRate = -fDSAlphaRate;
            }
        }
    }
}

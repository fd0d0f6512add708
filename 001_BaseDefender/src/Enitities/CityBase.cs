/*
 * A city base in the world. It is made of a sprite whose texture tracks remaining hit points, a
 * shield sprite, an invisible collision rectangle, and a radar dot with a second edge dot for
 * wrap-around. BaseHit draws damage from the shield first and then from hit points, and copies
 * both values into Global.BaseData at Index. While the base is alive and UnderAttack, Activity
 * shows alert radar textures and plays an alert sound on a randomized timer; every Activity call
 * also repositions the radar dots. Destroy removes the sprites, the base itself and its collision
 * shape from the managers.
 */
using System;
using FlatRedBall;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Base_Defender.Data;

namespace Base_Defender.Enitities
{

	public class CityBase: FlatRedBall.PositionedObject
	{
		#region Fields

		SoundEffect soundAlert;
		Texture2D textureBaseShield;
		Texture2D textureBaseHealth100;
		Texture2D textureBaseHealth75;
		Texture2D textureBaseHealth50;
		Texture2D textureBaseHealth25;
		Texture2D textureBaseHealth10;
		Texture2D textureBaseDistroyed;

		Texture2D textureRadarDot;
		Texture2D textureRadarDotAlert;
		Texture2D textureRadarDotDistroyed;

		Sprite spriteEdgeRadarDot;
		Sprite spriteRadarDot;
		Sprite spriteCity;
		Sprite spriteCityShield;

		private float fAlertTimer;
		/// <summary>
		/// 2500 milliseconds converted to 2.5 seconds.
		/// </summary>
		private float fAlertRate=2500.0f * .001f;

		/// <summary>
		/// BaseDistroyed clears this flag, which stops all alert handling in Activity.
		/// </summary>
		private bool bAlive=true;

		int iIndex;
		int iHitPoints;
		int iShield;

		FlatRedBall.Math.Geometry.AxisAlignedRectangle rCityCollision;
		bool bAlert;

		#endregion


		#region Properties

		public int Index
		{
			get{return this.iIndex;}
			set{this.iIndex=value;}
		}

		public int HitPoints
		{
			get{return this.iHitPoints;}
			set{this.iHitPoints=value;}
		}

		public int Shield
		{
			get{return this.iShield;}
			set{this.iShield=value;}
		}

		public FlatRedBall.Math.Geometry.AxisAlignedRectangle Collision
		{
			get{return this.rCityCollision;}
		}

		public bool UnderAttack
		{
			get{return this.bAlert;}
			set{this.bAlert=value;}
		}


		#endregion


		#region Constructor

		public CityBase(string Contentmanager)
		{
			this.soundAlert=FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/BaseAlert", Contentmanager);

			this.textureRadarDot=FlatRedBallServices.Load<Texture2D>(@"Content/Textures/RadarBaseDot", Contentmanager);
			this.textureRadarDotAlert=FlatRedBallServices.Load<Texture2D>(@"Content/Textures/RadarBaseDotAlert", Contentmanager);
			this.textureRadarDotDistroyed=FlatRedBallServices.Load<Texture2D>(@"Content/Textures/RadarBaseDotDistroyed", Contentmanager);

			this.textureBaseHealth100=FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseNew", Contentmanager);
			this.textureBaseHealth75=FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseDmg1", Contentmanager);
			this.textureBaseHealth50=FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseDmg2", Contentmanager);
			this.textureBaseHealth25=FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseDmg3", Contentmanager);
			this.textureBaseHealth10=FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseDmg4", Contentmanager);
			this.textureBaseDistroyed=FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseDistroyed", Contentmanager);
			this.textureBaseShield=FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseShield", Contentmanager);

			this.spriteRadarDot=SpriteManager.AddSprite(this.textureRadarDot);
			this.spriteCity=SpriteManager.AddSprite(this.textureBaseHealth100);
			this.spriteCityShield=SpriteManager.AddSprite(this.textureBaseShield);

			// A second dot drawn on the opposite radar edge when the main dot crosses a bound. It
			// stays hidden until RadarDot needs it.
			this.spriteEdgeRadarDot=SpriteManager.AddSprite(this.textureRadarDot);
			this.spriteEdgeRadarDot.Visible=false;

			this.spriteEdgeRadarDot.PixelSize=0.5f;
			this.spriteRadarDot.PixelSize=0.5f;
			this.spriteCity.PixelSize=0.5f;
			this.spriteCityShield.PixelSize=0.5f;
			this.spriteCityShield.Visible=false;

			spriteCity.AttachTo(this, false);
			spriteCityShield.AttachTo(this, false);

			// Raises the shield sprite by half the base texture's height above the base's origin.
			spriteCityShield.RelativeY+=textureBaseHealth100.Height / 2;

			this.rCityCollision=ShapeManager.AddAxisAlignedRectangle();
			this.rCityCollision.AttachTo(this, false);

			this.rCityCollision.Visible=false;

			// For example, a 100 by 40 texture gives ScaleX 40 and ScaleY 50.
			this.rCityCollision.ScaleX=this.textureBaseHealth100.Width / 2.5f;
			this.rCityCollision.ScaleY=this.textureBaseHealth100.Height * 1.25f;
			// Places the base half its texture height above -WorldHeight.
			this.Y=(-Global.GameData.WorldHeight + textureBaseHealth100.Height / 2);

			// The radar Y is the world Y scaled by 0.1 and shifted down by RadarHeight, using the
			// same 0.1 factor RadarDot applies to X.
			this.spriteRadarDot.Y=(this.Y / 10) - (Global.GameData.RadarHeight);
			this.spriteEdgeRadarDot.Y=this.spriteRadarDot.Y;
		}

		#endregion


		#region Base has been hit

		/// <summary>
		/// While Shield is non-zero, all damage goes to the shield, even when it exceeds the
		/// shield; the excess is lost. For example, shield 10 and damage 25 leave shield 0 with the
		/// shield hidden and hit points unchanged.
		/// </summary>
		public void BaseHit(int Damage)
		{
			if (this.iShield==0)
			{
				this.iHitPoints-=Damage;
			}
			else
			{
				this.iShield-=Damage;
				if (this.iShield >0){SetShieldActive(true);}
				else
				{
					this.iShield=0;
					SetShieldActive(false);
				}

				Global.BaseData.Shield[this.iIndex]=this.iShield;
			}

			if (this.iHitPoints > 0)
			{
				// The texture is chosen by hit points divided by 25. For example, 80 gives 3 (the
				// 75 texture) and 24 gives 0 (the 10 texture). Values of 125 or more give 5 or
				// higher, which matches no case, so the texture is left as it is.
				ChangeCityTexture(this.iHitPoints / 25);
			}
			else
			{
				// At 0 or below, the destroyed visuals are applied and hit points are clamped to 0
				// before being stored.
				BaseDistroyed();
				this.iHitPoints=0;
			}

			Global.BaseData.HitPoints[this.iIndex]=this.iHitPoints;

		}
		#endregion


		#region Base Texture changed to normal at game start

		/// <summary>
		/// BaseAlertSound calls this on every alert. Because BaseUnderAttack sets the alert
		/// textures again on the next Activity, the normal dot shows only until then.
		/// </summary>
		public void BaseTextureNormal()
		{
			if (this.iHitPoints!=0)
			{
				this.spriteEdgeRadarDot.Texture=this.textureRadarDot;
				this.spriteRadarDot.Texture=this.textureRadarDot;
			}
			else
			{
				BaseDistroyed();
			}
		}

		#endregion


		#region Activity

		public void Activity()
		{

			if (this.bAlive==true)
			{
				if (this.bAlert==true){BaseUnderAttack();}
			}

			// The radar dots are repositioned even after the base is destroyed, so its destroyed
			// dot stays in place.
			RadarDot();
		}

		#endregion


		#region Destroy

		public void Destroy()
		{

			SpriteManager.RemoveSprite(this.spriteEdgeRadarDot);
			SpriteManager.RemoveSprite(this.spriteCity);
			SpriteManager.RemoveSprite(this.spriteCityShield);
			SpriteManager.RemoveSprite(this.spriteRadarDot);

			SpriteManager.RemovePositionedObject(this);
			ShapeManager.Remove(this.rCityCollision);
		}

		#endregion


		#region Base Sheild has been hit

		void SetShieldActive(bool Active)
		{
			this.spriteCityShield.Visible=Active;
		}

		#endregion


		#region change City Texture

		/// <summary>
		/// Values outside 0 to 4 leave the sprite's texture unchanged.
		/// </summary>
		void ChangeCityTexture(int BaseDamage)
		{
			switch (BaseDamage)
			{
				case 0: this.spriteCity.Texture=this.textureBaseHealth10; break;
				case 1: this.spriteCity.Texture=this.textureBaseHealth25; break;
				case 2: this.spriteCity.Texture=this.textureBaseHealth50; break;
				case 3: this.spriteCity.Texture=this.textureBaseHealth75; break;
				case 4: this.spriteCity.Texture=this.textureBaseHealth100; break;
			}
		}

		#endregion

		void BaseAlertSound()
		{
			if (TimeManager.CurrentTime > this.fAlertTimer)
			{
				soundAlert.Play();
				// The next alert comes 2.5 to 3.75 seconds after now.
				fAlertTimer= (float) TimeManager.CurrentTime + this.fAlertRate + ((float) FlatRedBallServices.Random.NextDouble() * this.fAlertRate/2);
				BaseTextureNormal();
			}
		}

		void BaseDistroyed()
		{
			this.spriteEdgeRadarDot.Texture=this.textureRadarDotDistroyed;
			this.spriteRadarDot.Texture=this.textureRadarDotDistroyed;
			this.spriteCity.Texture=this.textureBaseDistroyed;
			this.bAlive=false;
			this.bAlert=false;
		}

		void BaseUnderAttack()
		{
			this.spriteEdgeRadarDot.Texture=this.textureRadarDotAlert;
			this.spriteRadarDot.Texture=this.textureRadarDotAlert;
			BaseAlertSound();
		}

		/// <summary>
		/// The base's distance from the camera is shrunk by 0.1 around the camera, and the dot
		/// wraps by 2 times MapBounds when it leaves the radar. For example, WorldWidth 4000 gives
		/// MapBounds 400; with a 16-wide dot texture the half width is 8. With the camera at 0 and
		/// the base at X 3950, RadarX is 395. It does not wrap, but 395 + 8 passes 400, so the edge
		/// dot is shown at -405.
		/// </summary>
		void RadarDot()
		{
			float CameraPosition=SpriteManager.Camera.X;

			float WorldWidth=Global.GameData.WorldWidth;

			float RadarDotWidth=textureRadarDot.Width*0.5f;
			float MapBounds=WorldWidth * .1f;


			//update EdgeDot

			// Three sets of bounds for map: -Map, 0 to Map, Map
			// if Radar dot reachs 2 outter, go to the one on the other side 

			float RadarX=this.X - CameraPosition;
			RadarX=RadarX * 0.1f + CameraPosition;

			//Radar Max Start End
			if (RadarX - RadarDotWidth > CameraPosition + MapBounds)
			{
				// A dot lying entirely beyond the right bound moves one full radar span to the
				// left, and the next check does the same from the left.
				RadarX-=MapBounds * 2;
			}
			if (RadarX + RadarDotWidth < CameraPosition - MapBounds)
			{
				RadarX+=MapBounds * 2;
			}

			this.spriteRadarDot.X=RadarX;

			//DotEdge Max Start End

			if (RadarX + RadarDotWidth > CameraPosition + MapBounds)
			{
				// A dot only partly past a bound gets a copy on the opposite side, so it appears
				// split across both edges.
				this.spriteEdgeRadarDot.X=RadarX - MapBounds * 2;
				this.spriteEdgeRadarDot.Visible=true;
			}
			else if (RadarX - RadarDotWidth < CameraPosition - MapBounds)
			{
				this.spriteEdgeRadarDot.X=RadarX + MapBounds * 2;
				this.spriteEdgeRadarDot.Visible=true;
			}
			else
			{
				// A dot inside both bounds needs no copy.
				this.spriteEdgeRadarDot.Visible=false;
			}
		}

	}
}

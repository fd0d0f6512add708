/*
 * Hosts a MenuTypes menu entity as a pause overlay. Initialize creates the entity and adds it to
 * the layer. The caller then runs Init with a menu state, which sets the entity up for that state
 * and centres it on the camera. CurrentIndex exposes the menu's selection, and Activity updates
 * the menu only while the screen is not paused.
 */
namespace DraggoFury.Screens
{
using DraggoFury;
    using Microsoft.Xna.Framework.Graphics;
	using FlatRedBall;
	using FlatRedBall.Input;
	using FlatRedBall.Instructions;
	using FlatRedBall.Gui;
	using FlatRedBall.Graphics.Animation;
	using FlatRedBall.Graphics.Model;
	using FlatRedBall.Graphics.Particle;
	using FlatRedBall.Graphics;
	using FlatRedBall.Input;
	using FlatRedBall.IO;
	using FlatRedBall.Math;
	using FlatRedBall.Math.Geometry;
	using FlatRedBall.Math.Splines;
	using FlatRedBall.Audio;
public class PauseScreen : ScreenBase
	{
		
		MenuTypes menuEnt;
    private void CustomInitialize()
    { }
    private void CustomActivity(bool firstTimeCalled) { }

    private void CustomDestroy()
    { }

    private static void CustomLoadStaticContent(string contentManagerName)
    { }

    public int CurrentIndex
    {
      get {return MenuEnt.GetSelectedIndex(); }
    }

    /// <summary>
    /// Must follow Initialize, since it uses the entity created there. X is the camera X minus half
    /// the menu width; for example, camera X 0 and width 300 give -150. Y is the camera Y plus half
    /// of GetAdjustY times GetMaxItems. The content manager is kept when this screen is destroyed.
    /// </summary>
    public void Init(MenuTypes.MenuState mode)
    {
      MenuEnt.Init(mode); 

      MenuEnt.X = SpriteManager.Camera.X - MenuEnt.GetWidth() / 2f;
			MenuEnt.Y = SpriteManager.Camera.Y + MenuEnt.GetAdjustY() * MenuEnt.GetMaxItems() / 2f;
 
      UnloadsContentManagerWhenDestroyed(false);
    }

    public MenuTypes MenuEnt { get { return menuEnt; } }
        
        public  PauseScreen () : base ("PauseScreen")
        {
		}

        #region //Methods    
        
        public override void Initialize(bool addToManagers)
		{
			LoadStaticContent(GetContentManagerName());
			menuEnt = new MenuTypes(GetContentManagerName(), false);
			menuEnt.Name = "MenuEnt";
			
			
			PostInitialize();
			base.Initialize(addToManagers);
			if (addToManagers)
			{
				AddToManagers();
			}
		}

		public override void AddToManagers()
		{

            base.AddToManagers();
			AddToManagersBottomUp();
			CustomInitialize();
		}
		
		public override void Activity(bool firstTimeCalled)
		{
			if (!IsPaused)
			{
				MenuEnt.Activity();
            }
			base.Activity (firstTimeCalled);
			if (!IsActivityFinished())
			{
				
				CustomActivity(firstTimeCalled);
			}
			
		}

		public override void Destroy()
		{
            if (MenuEnt != null)
            {
				MenuEnt.Destroy();
				MenuEnt.Detach();
			}

			base.Destroy();
			CustomDestroy();
		}
		public virtual void PostInitialize()
		{
		}
		
		public virtual void AddToManagersBottomUp()
		{
			// Adds the entity created in Initialize, so Initialize must have run first.
			menuEnt.AddToManagers(mLayer);
		}
        public virtual void ConvertToManuallyUpdated()
        {
			MenuEnt.ConvertToManuallyUpdated();
        }
		public static void LoadStaticContent(string contentManagerName)
		{
			MenuTypes.LoadStaticContent(contentManagerName);
			CustomLoadStaticContent(contentManagerName);
		}

#endregion
	}
	
    
}

/*
 * Creates entities of type T through a constructor taking a content manager name and a bool. It
 * adds each entity to managers on the given layer and records it in a screen's list. Its state is
 * static and kept separately for each T. Initialize must come first, and CreateNew throws until it
 * has. Destroy clears the state, so a later screen has to initialize again.
 */
using ToJam10.Performance;
using System;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;

namespace ToJam10.Factories
{
	/// <summary>
	/// Creates entities of one type with the screen's content manager and puts them in the screen's list.
	/// </summary>
	public class EntityFactory<T> : IEntityFactory where T : PositionedObject
	{
		/// <summary>
		/// Static fields of a generic class are separate for each T, so every entity type's factory
		/// keeps its own manager and list.
		/// </summary>
		private static string mContentManagerName;
		private static PositionedObjectList<T> mScreenListReference;

		public static T CreateNew()
		{
			return CreateNew(null);
		}

		public static T CreateNew(Layer layer)
		{
			if (string.IsNullOrEmpty(mContentManagerName))
			{
				throw new Exception("You must first initialize the factory to use it.");
			}
			// Built with false so the constructor adds nothing to managers. AddToManagers then
			// runs through dynamic with the requested layer.
			T toReturn = (T)Activator.CreateInstance(typeof(T), mContentManagerName, false);
			((dynamic)toReturn).AddToManagers(layer);
			// Without a list the entity is still created and added to managers, but no list tracks
			// it.
			if (mScreenListReference != null)
			{
				mScreenListReference.Add(toReturn);
			}
			return toReturn;
		}

		public static void Initialize(PositionedObjectList<T> listFromScreen, string contentManager)
		{
			mContentManagerName = contentManager;
			mScreenListReference = listFromScreen;
		}

		public static void Destroy()
		{
			// After this, CreateNew throws until Initialize runs again.
			mContentManagerName = null;
			mScreenListReference = null;
		}

		object IEntityFactory.CreateNew()
		{
			return CreateNew();
		}

		object IEntityFactory.CreateNew(Layer layer)
		{
			return CreateNew(layer);
		}
	}
}

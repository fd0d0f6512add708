/*
 * Wraps one DirectInput gamepad, read through Nuclex.Input, and answers ButtonBinding queries
 * against it: pushed this frame, held, released, analog value, a signed direction from a pair of
 * bindings, and held-key repeat. Initialize must run first with the player index, and Update once
 * per frame after that. Update shifts the current state into the previous one, reads a fresh
 * state, and stamps TimeManager.CurrentTime for each input that just became active. The edge
 * queries compare the two states, while InputRepeatRate reads those stamps and writes its own.
 * ClearInput blanks both states and all stamps, and Pushed then returns false until two more
 * Updates have run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Nuclex.Input;

using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics;
using Nuclex.Input.Devices;




namespace MarchToTheMoon
{
	public class DirectInputGamepad
	{
		/// <summary>
		/// Current and previous snapshots; every "pushed" test is an edge between these two, so
		/// both must come from consecutive Update calls.
		/// </summary>
		Nuclex.Input.Devices.ExtendedGamePadState mDirectInputCurr = new Nuclex.Input.Devices.ExtendedGamePadState();
		Nuclex.Input.Devices.ExtendedGamePadState mDirectInputPrev = new Nuclex.Input.Devices.ExtendedGamePadState();
		/// <summary>
		/// Dead zone shared by PushedAnyVal, Any_Input and Value: axis readings with magnitude
		/// under 0.2 count as idle, so a stick resting at 0.15 reads 0 from Value.
		/// </summary>
		float mAxisSensitivity = .2f;
		/// <summary>
		/// Stays -1 until Initialize; Update casts it to ExtendedPlayerIndex, so Update must not
		/// run before Initialize.
		/// </summary>
		int mIndex = -1;
		// Lists of last ran item when input was pressed/repeatrate:
		Dictionary<int, double> mLastButtonPush = new Dictionary<int, double>();
		/// <summary>
		/// Each *RepeatRate dictionary holds the time InputRepeatRate last fired for that input; -1
		/// means it never has.
		/// </summary>
		Dictionary<int, double> mLastButtonRepeatRate = new Dictionary<int, double>();
		Dictionary<int, double> mLastAxisPush = new Dictionary<int, double>();
		Dictionary<int, double> mLastAxisRepeatRate = new Dictionary<int, double>();
		Dictionary<int, double> mLastSliderPush = new Dictionary<int, double>();
		Dictionary<int, double> mLastSliderRepeatRate = new Dictionary<int, double>();
		Dictionary<int, double> mLastPovPush = new Dictionary<int, double>();
		Dictionary<int, double> mLastPovRepeatRate = new Dictionary<int, double>();

		/// <summary>
		/// Rebuilds every dictionary from the device's reported capabilities, with -1 as "never".
		/// Buttons are keyed 0..ButtonCount-1. Axes and sliders are keyed by their flag value
		/// rather than a running index. PoV hats always get keys 1 to 4.
		/// </summary>
		public void Initialize(int index)
		{
			mIndex = index;
			mDirectInputCurr = Game1.DIManager.GetGamePad((Nuclex.Input.ExtendedPlayerIndex)mIndex).GetExtendedState();

			mLastAxisPush.Clear();
			mLastAxisRepeatRate.Clear();
			mLastButtonPush.Clear();
			mLastButtonRepeatRate.Clear();
			mLastPovPush.Clear();
			mLastPovRepeatRate.Clear();
			mLastSliderPush.Clear();
			mLastSliderRepeatRate.Clear();

			// Setup the Button Dictionaries:
			for (int i = 0; i < mDirectInputCurr.ButtonCount; i++)
			{
				// With -1 stored, CurrentTime - (-1) exceeds any small repeat delay, so the time
				// checks in InputRepeatRate pass until a real stamp is written.
				mLastButtonPush.Add(i, -1);
				mLastButtonRepeatRate.Add(i, -1);
			}

			// Only the enum members whose flags are all set in AvailableAxes get entries, so the
			// key for an axis is the same int that a ButtonBinding offset carries for it.
			ExtendedAxes[] ad = (ExtendedAxes[])Enum.GetValues(typeof(ExtendedAxes));
			foreach (ExtendedAxes e in ad)
			{
				if ((mDirectInputCurr.AvailableAxes & e) == e)
				{
					mLastAxisPush.Add((int)e, -1);
					mLastAxisRepeatRate.Add((int)e, -1);
				}
			}

			ExtendedSliders[] sl = (ExtendedSliders[])Enum.GetValues(typeof(ExtendedSliders));
			foreach (ExtendedSliders e in sl)
			{
				if ((mDirectInputCurr.AvailableSliders & e) == e)
				{
					mLastSliderPush.Add((int)e, -1);
					mLastSliderRepeatRate.Add((int)e, -1);
				}
			}

			// These four keys match the Pov1..Pov4 fields that Pushed and Update index by offset.
			for (int i = 1; i <= 4; i++)
			{
				mLastPovPush.Add(i, -1);
				mLastPovRepeatRate.Add(i, -1);
			}
		}

		/// <summary>
		/// The order matters: the previous state has to be saved before the new read, or every edge
		/// test would compare a state with itself.
		/// </summary>
		public void Update()
		{
			mDirectInputPrev = mDirectInputCurr;
			mDirectInputCurr = Game1.DIManager.GetGamePad((Nuclex.Input.ExtendedPlayerIndex)mIndex).GetExtendedState();

			// The dictionaries are sized from the device's counts; if a pad is swapped or
			// reconnects with different counts, rebuild them before this frame's push times are
			// stamped, so those are kept and indexing by offset does not throw.
			if (mLastButtonPush.Count != mDirectInputCurr.ButtonCount || mLastButtonRepeatRate.Count != mDirectInputCurr.ButtonCount ||
				mLastAxisPush.Count != mDirectInputCurr.AxisCount || mLastAxisRepeatRate.Count != mDirectInputCurr.AxisCount)
			{
				Initialize(mIndex);
			}
			// Check for button pushes:
			for (int i = 0; i < mDirectInputCurr.ButtonCount; i++)
			{
				// Buttons go through Pushed, so their push times are not stamped while justCleared
				// is set; axes, sliders and hats below go through PushedAnyVal, which has no such
				// gate.
				if (Pushed(new ButtonBinding(ButtonBinding.InputType.Button, i, 1)))
				{
					mLastButtonPush[i] = TimeManager.CurrentTime;
				}
			}
			ExtendedAxes[] ad = (ExtendedAxes[])Enum.GetValues(typeof(ExtendedAxes));
			foreach (ExtendedAxes a in ad)
			{
				if ((mDirectInputCurr.AvailableAxes & a) == a)
				{
					// The value 0 is ignored by PushedAnyVal for axes; any crossing of the dead
					// zone in either direction counts as a push.
					if (PushedAnyVal(new ButtonBinding(ButtonBinding.InputType.Axis, (int)a, 0)))
					{
						mLastAxisPush[(int)a] = TimeManager.CurrentTime;
					}
				}
			}

			ExtendedSliders[] sl = (ExtendedSliders[])Enum.GetValues(typeof(ExtendedSliders));
			foreach (ExtendedSliders s in sl)
			{
				if ((mDirectInputCurr.AvailableSliders & s) == s)
				{
					if (PushedAnyVal(new ButtonBinding(ButtonBinding.InputType.Slider, (int)s, 0)))
					{
						mLastSliderPush[(int)s] = TimeManager.CurrentTime;
					}
				}
			}

			// A hat counts as pushed when it leaves the centred reading of -1 in any direction.
			for (int i = 1; i <= mDirectInputCurr.PovCount; i++)
			{
				if (PushedAnyVal(new ButtonBinding(ButtonBinding.InputType.PoVHat, i, 0)))
				{
					mLastPovPush[i] = TimeManager.CurrentTime;
				}
			}

			// ClearInput resets clearCount to 0, so the flag drops at the end of the second Update
			// after it, by which time both snapshots have been read fresh from the device.
			if (justCleared)
			{
				clearCount++;
				if (clearCount == 2)
				{
					justCleared = false;
					clearCount = 0;
				}
			}
		}

		// If there's 0 axii and 0 buttons and 0 POVs then it's not connected.  I think...
		public bool IsConnected()
		{
			if (justCleared)
				return true;
			// Adds slider, button, axis and hat counts; the pad is reported missing only when all
			// four are zero. While justCleared is set, the method above returns true regardless of
			// those counts.
			return !(mDirectInputCurr.SliderCount + mDirectInputCurr.ButtonCount + mDirectInputCurr.AxisCount + mDirectInputCurr.PovCount == 0);
		}

		bool justCleared;
		int clearCount;
		/// <summary>
		/// Blanks both snapshots so that no edge spans the clear, and resets every stamp to -1.
		/// </summary>
		public void ClearInput()
		{
			mDirectInputPrev = new ExtendedGamePadState();
			mDirectInputCurr = new ExtendedGamePadState();
			// Keys are copied out first because writing a dictionary value through its indexer
			// while enumerating its Keys throws in .NET.
			List<int> c = new List<int>();
			foreach (int i in mLastAxisPush.Keys)
				c.Add(i);
			foreach (int i in c)
				mLastAxisPush[i] = -1;
			c.Clear();
			foreach (int i in mLastAxisRepeatRate.Keys)
				c.Add(i);
			foreach (int i in c)
				mLastAxisRepeatRate[i] = -1;
			c.Clear();
			foreach (int i in mLastButtonPush.Keys)
				c.Add(i);
			foreach (int i in c)
				mLastButtonPush[i] = -1;
			c.Clear();
			foreach (int i in mLastButtonRepeatRate.Keys)
				c.Add(i);
			foreach (int i in c)
				mLastButtonRepeatRate[i] = -1;
			c.Clear();
			foreach (int i in mLastPovPush.Keys)
				c.Add(i);
			foreach (int i in c)
				mLastPovPush[i] = -1;
			c.Clear();
			foreach (int i in mLastPovRepeatRate.Keys)
				c.Add(i);
			foreach (int i in c)
				mLastPovRepeatRate[i] = -1;
			c.Clear();
			foreach (int i in mLastSliderPush.Keys)
				c.Add(i);
			foreach (int i in c)
				mLastSliderPush[i] = -1;
			c.Clear();
			foreach (int i in mLastSliderRepeatRate.Keys)
				c.Add(i);
			foreach (int i in c)
				mLastSliderRepeatRate[i] = -1;
			justCleared = true;
			clearCount = 0;
		}

		/// <summary>
		/// Edge test against one exact value: true only on the frame the input reaches bb.value
		/// after having some other value in the previous snapshot.
		/// </summary>
		public bool Pushed(ButtonBinding bb)
		{
			if (justCleared)
				return false;
			switch (bb.inputType)
			{
				case ButtonBinding.InputType.Button:
					return (mDirectInputCurr.IsButtonDown(bb.offset) && mDirectInputPrev.IsButtonUp(bb.offset));
				case ButtonBinding.InputType.Axis:
					// The binding offset is cast back to the axis flag and only used if the device
					// has that axis. The match is exact: a binding with value 1 fires only when
					// the axis reads exactly 1, not 0.9.
					if ((mDirectInputCurr.AvailableAxes & (ExtendedAxes)bb.offset) == (ExtendedAxes)bb.offset)
						if (mDirectInputPrev.GetAxis((ExtendedAxes)bb.offset) != bb.value && mDirectInputCurr.GetAxis((ExtendedAxes)bb.offset) == bb.value)
							return true;
					break;
				// For hats, bb.value is a direction reading such as 9000, and bb.offset selects
				// Pov1..Pov4; offsets above PovCount fall through to false.
				case ButtonBinding.InputType.PoVHat:
					if (mDirectInputCurr.PovCount >= bb.offset)
					{
						switch (bb.offset)
						{
							case 1:
								if (mDirectInputCurr.Pov1 == bb.value && mDirectInputPrev.Pov1 != bb.value)
								{
									// Unlike the other branches, a hat push also stamps
									// mLastPovPush here, which feeds the initial-delay check in
									// InputRepeatRate.
									mLastPovPush[bb.offset] = TimeManager.CurrentTime;
									return true;
								}
								break;
							case 2:
								if (mDirectInputCurr.Pov2 == bb.value && mDirectInputPrev.Pov2 != bb.value)
								{
									mLastPovPush[bb.offset] = TimeManager.CurrentTime;
									return true;
								}
								break;
							case 3:
								if (mDirectInputCurr.Pov3 == bb.value && mDirectInputPrev.Pov3 != bb.value)
								{
									mLastPovPush[bb.offset] = TimeManager.CurrentTime;
									return true;
								}
								break;
							case 4:
								if (mDirectInputCurr.Pov4 == bb.value && mDirectInputPrev.Pov4 != bb.value)
								{
									mLastPovPush[bb.offset] = TimeManager.CurrentTime;
									return true;
								}
								break;
						}
					}
					break;
				case ButtonBinding.InputType.Slider:
					if ((mDirectInputCurr.AvailableSliders & (ExtendedSliders)bb.offset) == (ExtendedSliders)bb.offset)
						if (mDirectInputCurr.GetSlider((ExtendedSliders)bb.offset) == bb.value && mDirectInputPrev.GetSlider((ExtendedSliders)bb.offset) != bb.value)
							return true;
					break;
			}
			return false;
		}

		/// <summary>
		/// Like Pushed, but it ignores bb.value for axes, sliders and hats. It fires when an axis
		/// magnitude crosses the dead zone, a slider leaves 0, or a hat leaves centre. It is not
		/// gated by justCleared.
		/// </summary>
		public bool PushedAnyVal(ButtonBinding bb)
		{
			switch (bb.inputType)
			{
				case ButtonBinding.InputType.Button:
					return (mDirectInputCurr.IsButtonDown(bb.offset) && mDirectInputPrev.IsButtonUp(bb.offset));
				case ButtonBinding.InputType.Axis:
					if ((mDirectInputCurr.AvailableAxes & (ExtendedAxes)bb.offset) == (ExtendedAxes)bb.offset)
						if (System.Math.Abs(mDirectInputCurr.GetAxis((ExtendedAxes)bb.offset)) >= mAxisSensitivity && System.Math.Abs(mDirectInputPrev.GetAxis((ExtendedAxes)bb.offset)) < mAxisSensitivity)
							return true;
					break;
				case ButtonBinding.InputType.PoVHat:
					if (mDirectInputCurr.PovCount >= bb.offset)
					{
						switch (bb.offset)
						{
							case 1:
								if (mDirectInputCurr.Pov1 != -1 && mDirectInputPrev.Pov1 == -1)
								{
									return true;
								}
								break;
							case 2:
								if (mDirectInputCurr.Pov2 != -1 && mDirectInputPrev.Pov2 == -1)
								{
									return true;
								}
								break;
							case 3:
								if (mDirectInputCurr.Pov3 != -1 && mDirectInputPrev.Pov3 == -1)
								{
									return true;
								}
								break;
							case 4:
								if (mDirectInputCurr.Pov4 != -1 && mDirectInputPrev.Pov4 == -1)
								{
									return true;
								}
								break;
						}
					}
					break;
				case ButtonBinding.InputType.Slider:
					if ((mDirectInputCurr.AvailableSliders & (ExtendedSliders)bb.offset) == (ExtendedSliders)bb.offset)
						if (mDirectInputCurr.GetSlider((ExtendedSliders)bb.offset) > 0 && mDirectInputPrev.GetSlider((ExtendedSliders)bb.offset) == 0)
							return true;
					break;
			}
			return false;
		}

		/// <summary>
		/// Level test on the current snapshot only. Axis, slider and hat bindings need an exact
		/// value match, while a button binding ignores value.
		/// </summary>
		public bool Down(ButtonBinding bb)
		{
			switch (bb.inputType)
			{
				case ButtonBinding.InputType.Button:
					return (mDirectInputCurr.IsButtonDown(bb.offset));
				case ButtonBinding.InputType.Axis:
					if ((mDirectInputCurr.AvailableAxes & (ExtendedAxes)bb.offset) == (ExtendedAxes)bb.offset)
						if (mDirectInputCurr.GetAxis((ExtendedAxes)bb.offset) == bb.value)
							return true;
					break;
				case ButtonBinding.InputType.PoVHat:
					if (mDirectInputCurr.PovCount >= bb.offset)
					{
						switch (bb.offset)
						{
							case 1:
								return (mDirectInputCurr.Pov1 == bb.value);
							case 2:
								return (mDirectInputCurr.Pov2 == bb.value);
							case 3:
								return (mDirectInputCurr.Pov3 == bb.value);
							case 4:
								return (mDirectInputCurr.Pov4 == bb.value);
						}
					}
					break;
				case ButtonBinding.InputType.Slider:
					if ((mDirectInputCurr.AvailableSliders & (ExtendedSliders)bb.offset) == (ExtendedSliders)bb.offset)
						if (mDirectInputCurr.GetSlider((ExtendedSliders)bb.offset) == bb.value)
							return true;
					break;
				default:
					break;
			}
			return false;
		}

		/// <summary>
		/// Also a level test, not an edge: a button reads as released on every frame it is up. An
		/// axis, slider or hat reads as released whenever it differs from bb.value.
		/// </summary>
		public bool Released(ButtonBinding bb)
		{
			switch (bb.inputType)
			{
				case ButtonBinding.InputType.Button:
					return mDirectInputCurr.IsButtonUp(bb.offset);
				case ButtonBinding.InputType.Axis:
					if ((mDirectInputCurr.AvailableAxes & (ExtendedAxes)bb.offset) == (ExtendedAxes)bb.offset)
						if (mDirectInputCurr.GetAxis((ExtendedAxes)bb.offset) != bb.value)
							return true;
					break;
				case ButtonBinding.InputType.PoVHat:
					if (mDirectInputCurr.PovCount >= bb.offset)
					{
						switch (bb.offset)
						{
							case 1:
								return (mDirectInputCurr.Pov1 != bb.value);
							case 2:
								return (mDirectInputCurr.Pov2 != bb.value);
							case 3:
								return (mDirectInputCurr.Pov3 != bb.value);
							case 4:
								return (mDirectInputCurr.Pov4 != bb.value);
						}
					}
					break;
				case ButtonBinding.InputType.Slider:
					if ((mDirectInputCurr.AvailableSliders & (Nuclex.Input.Devices.ExtendedSliders)bb.offset) == (ExtendedSliders)bb.offset)
						if ((mDirectInputCurr.GetSlider((ExtendedSliders)bb.offset)) != bb.value)
							return true;
					break;
			}
			return false;
		}

		/// <summary>
		/// True if anything is active right now: an axis past the dead zone, a slider above 0, a
		/// button down, or a hat off centre.
		/// </summary>
		public bool Any_Input()
		{
			ExtendedAxes[] ad = (ExtendedAxes[])Enum.GetValues(typeof(ExtendedAxes));
			foreach (ExtendedAxes a in ad)
			{
				if ((mDirectInputCurr.AvailableAxes & a) == a)
					if (System.Math.Abs(mDirectInputCurr.GetAxis(a)) >= mAxisSensitivity)
						return true;
			}

			ExtendedSliders[] sl = (ExtendedSliders[])Enum.GetValues(typeof(ExtendedSliders));
			foreach (ExtendedSliders s in sl)
			{
				if ((mDirectInputCurr.AvailableSliders & s) == s)
					if (mDirectInputCurr.GetSlider(s) > 0)
						return true;
			}

			for (int i = 0; i < mDirectInputCurr.ButtonCount; i++)
			{
				if (mDirectInputCurr.IsButtonDown(i))
					return true;
			}
			// Each hat is checked only if PovCount covers it, so unused Pov fields on the state
			// are never read.
			if (mDirectInputCurr.Pov1 != -1 && mDirectInputCurr.PovCount > 0)
				return true;
			if (mDirectInputCurr.Pov2 != -1 && mDirectInputCurr.PovCount > 1)
				return true;
			if (mDirectInputCurr.Pov3 != -1 && mDirectInputCurr.PovCount > 2)
				return true;
			if (mDirectInputCurr.Pov4 != -1 && mDirectInputCurr.PovCount > 3)
				return true;


			return false;
		}

		/// <summary>
		/// An analog reading for the binding. Buttons give 1 or 0, axes give the raw signed reading
		/// outside the dead zone and 0 inside it, sliders give the raw reading, and hats give their
		/// raw direction reading, including -1 when centred.
		/// </summary>
		public float Value(ButtonBinding bb)
		{
			switch (bb.inputType)
			{
				case ButtonBinding.InputType.Button:
					if (mDirectInputCurr.IsButtonDown(bb.offset))
						return 1;
					return 0;
				case ButtonBinding.InputType.Axis:
					if ((mDirectInputCurr.AvailableAxes & (ExtendedAxes)bb.offset) == (ExtendedAxes)bb.offset)
						if (System.Math.Abs(mDirectInputCurr.GetAxis((ExtendedAxes)bb.offset)) >= mAxisSensitivity)
							return mDirectInputCurr.GetAxis((ExtendedAxes)bb.offset);
					break;
				case ButtonBinding.InputType.PoVHat:
					if (mDirectInputCurr.PovCount >= bb.offset)
					{
						switch (bb.offset)
						{
							case 1:
								// This raw reading is what DirectionalValue turns back into X and
								// Y components.
								return mDirectInputCurr.Pov1;
							case 2:
								return mDirectInputCurr.Pov2;
							case 3:
								return mDirectInputCurr.Pov3;
							case 4:
								return mDirectInputCurr.Pov4;
						}
					}
					break;
				case ButtonBinding.InputType.Slider:
					if ((mDirectInputCurr.AvailableSliders & (ExtendedSliders)bb.offset) == (ExtendedSliders)bb.offset)
						return mDirectInputCurr.GetSlider((ExtendedSliders)bb.offset);
					break;
			}
			return 0;
		}

		/// <summary>
		/// Combines a positive-direction binding and a negative-direction binding into one signed
		/// value: the magnitude of max's input, minus the magnitude of min's input. It returns 0
		/// while the game window is not active.
		/// </summary>
		public float DirectionalValue(ButtonBinding max, ButtonBinding min)
		{
			if (!FlatRedBall.FlatRedBallServices.Game.IsActive)
				return 0;

			// Product of two -1s isn't 1... 
			float returnVal = Value(max);
			float sub = Value(min);

			switch (max.inputType)
			{
				case ButtonBinding.InputType.Button:
					break;
				case ButtonBinding.InputType.Axis:
					// Keeps only readings on the side max is bound to, flipped to positive. With
					// max.value = -1 and a reading of -0.6, the result is 0.6; a reading of +0.4
					// gives 0.
					if (max.value < 0)
					{
						if (returnVal < 0)
							returnVal *= -1;
						else if (returnVal > 0)
							returnVal = 0;
					}
					else if (max.value > 0)
					{
						if (returnVal < 0)
							returnVal = 0;
					}
					break;
				case ButtonBinding.InputType.PoVHat:
					// The hat reading and the bound direction are both split into components, and
					// each component counts only where the two agree in sign. With max bound to
					// 9000 (X = 1) and the hat at 4500 (X ≈ 0.707), the X term adds about 0.707.
					float maxX = ConvertPovHatX(max.value);
					float maxY = ConvertPovHatY(max.value);
					float retX = ConvertPovHatX(returnVal);
					float retY = ConvertPovHatY(returnVal);
					returnVal = 0;
					// When both components are negative, Max picks the one nearer zero, and
					// subtracting it adds a positive magnitude, so returnVal never goes below 0
					// here.
					if (retX > 0 && maxX > 0)
						returnVal += System.Math.Min(retX, maxX);
					else if (retX < 0 && maxX < 0)
						returnVal -= System.Math.Max(retX, maxX);
					if (retY > 0 && maxY > 0)
						returnVal += System.Math.Min(retY, maxY);
					else if (retY < 0 && maxY < 0)
						returnVal -= System.Math.Max(retY, maxY);
					break;
				case ButtonBinding.InputType.Slider:
					break;
				default:
					break;
			}
			switch (min.inputType)
			{
				case ButtonBinding.InputType.Button:
					// A held min button gives -1, so holding both buttons nets 0.
					sub *= -1;
					break;
				case ButtonBinding.InputType.Axis:
					// Mirror of the max branch, so sub ends up at or below 0. Example: min.value =
					// -1 with a reading of -0.6 keeps -0.6, and with max bound to +1 on the same
					// axis, DirectionalValue returns 0 + (-0.6) = -0.6.
					if (min.value > 0)
					{
						if (sub > 0)
							sub *= -1;
						else if (sub < 0)
							sub = 0;
					}
					else if (min.value < 0)
					{
						if (sub > 0)
							sub = 0;
					}
					break;
				case ButtonBinding.InputType.PoVHat:
					float minX = ConvertPovHatX(min.value);
					float minY = ConvertPovHatY(min.value);
					float subX = ConvertPovHatX(sub);
					float subY = ConvertPovHatY(sub);
					sub = 0;
					// Same component matching as for max, but with the signs reversed so that sub
					// collects a non-positive magnitude.
					if (subX > 0 && minX > 0)
						sub -= System.Math.Min(subX, minX);
					else if (subX < 0 && minX < 0)
						sub += System.Math.Max(subX, minX);
					if (subY > 0 && minY > 0)
						sub -= System.Math.Min(subY, minY);
					else if (subY < 0 && minY < 0)
						sub += System.Math.Max(subY, minY);
					break;
				case ButtonBinding.InputType.Slider:
					break;
				default:
					break;
			}
			return returnVal + sub;
		}

		/// <summary>
		/// Uses the default timings: 0.35 of a time unit before repeating starts, then 0.12 between
		/// repeats.
		/// </summary>
		public bool InputRepeatRate(ButtonBinding bb)
		{
			return InputRepeatRate(bb, 0.35, 0.12);
		}
		public bool InputRepeatRate(ButtonBinding bb, double timeAfterPush, double timeBetweenRepeating)
		{
			// A fresh exact-value push fires immediately. Otherwise the input must still be held,
			// its last push must be older than timeAfterPush, and its last repeat older than
			// timeBetweenRepeating. Example: pushed at 10.0 and held, it fires again at about
			// 10.36, then after 10.48.
			if (Pushed(bb)) return true;
			switch (bb.inputType)
			{
				case ButtonBinding.InputType.Button:
					// The Count guard returns false while the dictionaries are empty; otherwise
					// bb.offset must be a key Initialize created, or the indexer throws.
					if (mLastButtonPush.Count == 0) return false;

					// True on the frame Update stamped this button's push, so the push frame also
					// fires and resets the repeat clock.
					bool pushedButton = mLastButtonPush[bb.offset] == TimeManager.CurrentTime;
					if (pushedButton || (Down(bb) &&
						TimeManager.CurrentTime - mLastButtonPush[bb.offset] > timeAfterPush &&
						TimeManager.CurrentTime - mLastButtonRepeatRate[bb.offset] > timeBetweenRepeating))
					{
						// Recording the repeat time is what spaces later repeats by
						// timeBetweenRepeating.
						mLastButtonRepeatRate[bb.offset] = TimeManager.CurrentTime;
						return true;
					}
					break;
				case ButtonBinding.InputType.Axis:
					if (mLastAxisPush.Count == 0) return false;
					bool pushedAxis = false;
					// For axes, hats and sliders, Down requires the exact bound value, so
					// repeating only runs while the input sits on that value.
					if (pushedAxis || (Down(bb) &&
						TimeManager.CurrentTime - mLastAxisPush[bb.offset] > timeAfterPush &&
						TimeManager.CurrentTime - mLastAxisRepeatRate[bb.offset] > timeBetweenRepeating))
					{
						mLastAxisRepeatRate[bb.offset] = TimeManager.CurrentTime;
						return true;
					}
					break;
				case ButtonBinding.InputType.PoVHat:
					if (mLastPovPush.Count == 0) return false;
					bool pushedPov = false;
					if (pushedPov || (Down(bb) &&
						TimeManager.CurrentTime - mLastPovPush[bb.offset] > timeAfterPush &&
						TimeManager.CurrentTime - mLastPovRepeatRate[bb.offset] > timeBetweenRepeating))
					{
						mLastPovRepeatRate[bb.offset] = TimeManager.CurrentTime;
						return true;
					}
					break;
				case ButtonBinding.InputType.Slider:
					if (mLastSliderPush.Count == 0) return false;
					// Compares with the stamp Update wrote this frame, which is exactly
					// CurrentTime only when the slider was pushed during this frame's Update.
					bool pushedSlider = mLastSliderPush[bb.offset] == TimeManager.CurrentTime;
					if (pushedSlider || (Down(bb) &&
						TimeManager.CurrentTime - mLastSliderPush[bb.offset] > timeAfterPush &&
						TimeManager.CurrentTime - mLastSliderRepeatRate[bb.offset] > timeBetweenRepeating))
					{
						mLastSliderRepeatRate[bb.offset] = TimeManager.CurrentTime;
						return true;
					}
					break;
				default:
					break;
			}
			return false;
		}

		/// <summary>
		/// Hat readings are in hundredths of a degree, clockwise from up, so sine gives the X
		/// component: 9000 becomes 90 degrees, then 0.5 of pi, and sin gives 1. A centred -1 gives
		/// 0.
		/// </summary>
		float ConvertPovHatX(float degrees)
		{
			if (degrees == -1)
				return 0;
			float returnVal = 0f;
			//100 "degrees" = 1 degree according to DirectInput
			degrees /= 100;
			//Convert degrees to percent
			degrees /= 180;
			returnVal = (float)System.Math.Sin(degrees * System.Math.PI);
			return returnVal;
		}

		float ConvertPovHatY(float degrees)
		{
			if (degrees == -1)
				return 0;
			float returnVal = 0f;
			//100 "degrees" = 1 degree according to DirectInput
			degrees /= 100;
			//Convert degrees to percent
			degrees /= 180;
			// Cosine gives the Y component with up positive: 0 gives 1, and 18000 gives cos(pi) =
			// -1.
			returnVal = (float)System.Math.Cos(degrees * System.Math.PI);
			return returnVal;
		}

		/// <summary>
		/// Lists a binding for each input that became active this frame, shaped so it can be stored
		/// and queried later. An axis gets ±1 from its sign, a slider gets 1, a button gets 1, and
		/// a hat gets its current direction reading.
		/// </summary>
		public List<ButtonBinding> GetPressedButtons()
		{
			List<ButtonBinding> returnList = new List<ButtonBinding>();

			ExtendedAxes[] ad = (ExtendedAxes[])Enum.GetValues(typeof(ExtendedAxes));
			foreach (ExtendedAxes a in ad)
			{
				if ((mDirectInputCurr.AvailableAxes & a) == a)
					if (System.Math.Abs(mDirectInputCurr.GetAxis(a)) >= .2f)
					{
						int value = 1;
						if (mDirectInputCurr.GetAxis(a) < 0)
							value = -1;
						if (PushedAnyVal(new ButtonBinding(ButtonBinding.InputType.Axis, (int)a, value)))
						{
							returnList.Add(new ButtonBinding(ButtonBinding.InputType.Axis, (int)a, value));
						}
					}
			}

			ExtendedSliders[] sl = (ExtendedSliders[])Enum.GetValues(typeof(ExtendedSliders));
			foreach (ExtendedSliders s in sl)
			{
				if ((mDirectInputCurr.AvailableSliders & s) == s)
					if (mDirectInputCurr.GetSlider(s) > 0 && PushedAnyVal(new ButtonBinding(ButtonBinding.InputType.Slider, (int)s, 1)))
					{
						returnList.Add(new ButtonBinding(ButtonBinding.InputType.Slider, (int)s, 1));
					}
			}

			for (int i = 0; i < mDirectInputCurr.ButtonCount; i++)
			{
				// Buttons and hats use Pushed, which returns false while justCleared is set, so
				// only axes and sliders can appear in the list right after ClearInput.
				if (mDirectInputCurr.IsButtonDown(i) && Pushed(new ButtonBinding(ButtonBinding.InputType.Button, i, 1)))
				{
					returnList.Add(new ButtonBinding(ButtonBinding.InputType.Button, i, 1));
				}
			}
			// Passing the current reading as the value makes Pushed fire only if the previous
			// reading differed, so holding one direction is reported once.
			if (mDirectInputCurr.Pov1 != -1 && mDirectInputCurr.PovCount > 0 && Pushed(new ButtonBinding(ButtonBinding.InputType.PoVHat, 1, mDirectInputCurr.Pov1)))
			{
				returnList.Add(new ButtonBinding(ButtonBinding.InputType.PoVHat, 1, mDirectInputCurr.Pov1));
			}
			if (mDirectInputCurr.Pov2 != -1 && mDirectInputCurr.PovCount > 1 && Pushed(new ButtonBinding(ButtonBinding.InputType.PoVHat, 2, mDirectInputCurr.Pov2)))
			{
				returnList.Add(new ButtonBinding(ButtonBinding.InputType.PoVHat, 2, mDirectInputCurr.Pov2));
			}
			if (mDirectInputCurr.Pov3 != -1 && mDirectInputCurr.PovCount > 2 && Pushed(new ButtonBinding(ButtonBinding.InputType.PoVHat, 3, mDirectInputCurr.Pov3)))
			{
				returnList.Add(new ButtonBinding(ButtonBinding.InputType.PoVHat, 3, mDirectInputCurr.Pov3));
			}
			if (mDirectInputCurr.Pov4 != -1 && mDirectInputCurr.PovCount > 3 && Pushed(new ButtonBinding(ButtonBinding.InputType.PoVHat, 4, mDirectInputCurr.Pov4)))
			{
				returnList.Add(new ButtonBinding(ButtonBinding.InputType.PoVHat, 4, mDirectInputCurr.Pov4));
			}

			return returnList;
		}

		/// <summary>
		/// Writes each active axis, slider, button and hat to the console with its offset and
		/// value, in the same form a binding would use.
		/// </summary>
		public void OutputInput()
		{
			ExtendedAxes[] ad = (ExtendedAxes[])Enum.GetValues(typeof(ExtendedAxes));
			foreach (ExtendedAxes a in ad)
			{
				if ((mDirectInputCurr.AvailableAxes & a) == a)
					if (System.Math.Abs(mDirectInputCurr.GetAxis(a)) >= .2f)
					{
						System.Console.WriteLine("Axis Down: {0}, Offset: {1}, Value: {2}.", a, (int)a, mDirectInputCurr.GetAxis(a));
					}
			}

			ExtendedSliders[] sl = (ExtendedSliders[])Enum.GetValues(typeof(ExtendedSliders));
			foreach (ExtendedSliders s in sl)
			{
				if ((mDirectInputCurr.AvailableSliders & s) == s)
					if (mDirectInputCurr.GetSlider(s) > 0)
					{
						System.Console.WriteLine("Slider Pressed: {0}, Offset: {1}, Value: {2}.", s, (int)s, mDirectInputCurr.GetSlider(s));
					}
			}

			for (int i = 0; i < mDirectInputCurr.ButtonCount; i++)
			{
				if (mDirectInputCurr.IsButtonDown(i))
				{
					System.Console.WriteLine("Button Down: {0}", i);
				}
			}
			if (mDirectInputCurr.Pov1 != -1)
			{
				System.Console.WriteLine("Pov Dow: Pov: {0}, Offset: {1}, Value: {2}.", 1, 1, mDirectInputCurr.Pov1);
			}
			if (mDirectInputCurr.Pov2 != -1)
			{
				System.Console.WriteLine("Pov Down: Pov: {0}, Offset: {1}, Value: {2}.", 2, 2, mDirectInputCurr.Pov2);
			}
			if (mDirectInputCurr.Pov3 != -1)
			{
				System.Console.WriteLine("Pov Down: Pov: {0}, Offset: {1}, Value: {2}.", 3, 3, mDirectInputCurr.Pov3);
			}
			if (mDirectInputCurr.Pov4 != -1)
			{
				System.Console.WriteLine("Pov Down: Pov: {0}, Offset: {1}, Value: {2}.", 4, 4, mDirectInputCurr.Pov4);
			}
		}
	}
}

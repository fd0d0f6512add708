namespace MarchToTheMoon
{
	/// <summary>
	/// One bindable input on a DirectInput pad: the kind of input, which one (offset) and the value
	/// that counts as pressed.
	/// </summary>
	public class ButtonBinding
	{
		public enum InputType
		{
			Button,
			Axis,
			Slider,
			PoVHat
		}

		// To not everything cause issues, if you set the input type you MUST set the offset and value.  If you don't, you'll likely screw yourself up.
		public ButtonBinding.InputType mInputType;
		/// <summary>
		/// Read-only views; the public m-fields can still be assigned directly.
		/// </summary>
		public ButtonBinding.InputType inputType
		{
			get { return mInputType; }
		}
		public int mOffset;
		public int offset
		{
			get { return mOffset; }
		}
		public int mValue;
		public int value
		{
			get { return mValue; }
		}

		/// <summary>
		/// Offset and value stay 0, so this binds button 0.
		/// </summary>
		public ButtonBinding()
		{
			mInputType = InputType.Button;
		}
		public ButtonBinding(ButtonBinding.InputType inputType, int offset, int value)
		{
			mInputType = inputType;
			mOffset = offset;
			mValue = value;
		}

		public override string ToString()
		{
			switch (mInputType)
			{
				case InputType.Axis:
					return "Axis " + mOffset + " (" + mValue + ")";
				case InputType.Button:
					return "Button " + mOffset;
				case InputType.PoVHat:
					return "PoV " + mOffset + " (" + mValue + ")";
				case InputType.Slider:
					return "Slider " + mOffset + " (" + mValue + ")";
				default:
					return "UNKNOWN INPUT TYPE";
			}
		}

	}
}

// Stand-in for the Nuclex.Input DirectInput pad manager (Windows-only DirectInput is not available here).
// A plain device stand-in: it reports no DirectInput pads, so every state it hands out is empty.
namespace Nuclex.Input
{
    /// <summary>Player slots 0..7 (4..7 the DirectInput pads), reached by number.</summary>
    public enum ExtendedPlayerIndex { }

    public class InputManager
    {
        readonly Devices.GamePad[] mPads = new Devices.GamePad[8];

        public InputManager()
        {
            for (int i = 0; i < mPads.Length; i++) mPads[i] = new Devices.GamePad();
        }

        public Devices.GamePad GetGamePad(ExtendedPlayerIndex index) { return mPads[(int)index]; }

        /// <summary>Polls the devices once a frame; with no DirectInput device there is nothing to poll.</summary>
        public void Update() { }
    }
}

namespace Nuclex.Input.Devices
{
    [System.Flags]
    public enum ExtendedAxes { X = 1, Y = 2, Z = 4, RotationX = 8, RotationY = 16, RotationZ = 32 }

    [System.Flags]
    public enum ExtendedSliders { Slider1 = 1, Slider2 = 2 }

    /// <summary>A pad slot with no device behind it.</summary>
    public class GamePad
    {
        public ExtendedGamePadState GetExtendedState() { return new ExtendedGamePadState(); }
    }

    /// <summary>The state of a DirectInput pad; a new one is the state of a slot with no device.</summary>
    public class ExtendedGamePadState
    {
        public int ButtonCount { get; private set; }
        public int AxisCount { get; private set; }
        public int SliderCount { get; private set; }
        public int PovCount { get; private set; }
        public ExtendedAxes AvailableAxes { get; private set; }
        public ExtendedSliders AvailableSliders { get; private set; }
        public int Pov1 { get; private set; } = -1;
        public int Pov2 { get; private set; } = -1;
        public int Pov3 { get; private set; } = -1;
        public int Pov4 { get; private set; } = -1;

        public bool IsButtonDown(int button) { return false; }
        public bool IsButtonUp(int button) { return !IsButtonDown(button); }
        public float GetAxis(ExtendedAxes axis) { return 0f; }
        public float GetSlider(ExtendedSliders slider) { return 0f; }
    }
}

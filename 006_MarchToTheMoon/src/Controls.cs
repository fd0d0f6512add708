/*
 * Translates game actions such as accept, cancel, move, pause and the abilities into checks on the
 * keyboard, XInput pads and DirectInput pads, all through static state. Initialize must run first,
 * because it fills the default binding tables and creates the four DirectInput wrappers.
 * LoadDefaultBindings then copies those defaults into GlobalData.saveData, which is where every
 * Input_ method reads its bindings. Update must run each frame: it polls the DirectInput wrappers
 * and marks controllers active, and the first controller to send input becomes the single default
 * pad. Each Input_ method ORs the keyboard with whichever kind of pad is the default, through
 * private helpers that return false or 0 when the game window is inactive or that device is muted
 * by an ignore flag.
 */
#region Using Statements

using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework.Input;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Utilities;
using Microsoft.Xna.Framework;
using Keyboard = Microsoft.Xna.Framework.Input.Keyboard;

#endregion

namespace MarchToTheMoon
{
    /// <summary>
    /// Static input layer shared by the whole game; it holds no instances, so every caller sees the
    /// same default pad, active flags and ignore flags.
    /// </summary>
    public class Controls
    {

        /// <summary>
        /// Stays -1 until Update sees the first controller input. Values 0 to 3 name an XInput pad,
        /// and values 4 to 7 name the DirectInput wrapper at mDIGamepads[value - 4]. Nothing in
        /// this class sets it back to -1, so the same slot stays the default even after a
        /// disconnect.
        /// </summary>
        private static int mPlayerIndex = -1; // The index of the player using the default controls
        private static InputType mHelpDisplayType = InputType.Keyboard; // Allows the menus to know what type of help to display

        /// <summary>
        /// Slots 0 to 3 track XInput pads and slots 4 to 7 track the DirectInput wrappers. Update
        /// sets a slot on the pad's first input, and ControllerDisconnected clears it. While the
        /// default slot is false, every pad helper returns false or 0.
        /// </summary>
        private static bool[] mActiveControllers = new bool[8]; // Array holding which controllers have been used
        /// <summary>
        /// Entry i is initialized with i + 4, so its position matches its mActiveControllers slot.
        /// </summary>
        private static DirectInputGamepad[] mDIGamepads = new DirectInputGamepad[4]; // Wrapper holding Direct Input device info

        // Bools to temporarily disallow input from a specific device
        public static bool ignoreDI = false;
        /// <summary>
        /// Every per-device helper checks its flag and then reports false, 0 or an empty list.
        /// Update still marks controllers active while a flag is set, and GetAnyInputType ignores
        /// the flags.
        /// </summary>
        public static bool ignoreXI = false;
        public static bool ignoreKeys = false;

        /// <summary>
        /// None is what GetAnyInputType returns when no device reported anything this frame;
        /// GetString also returns an empty string for it.
        /// </summary>
        public enum InputType
        {
            None,
            XInput,
            DirectInput,
            Keyboard
        }

        /// <summary>
        /// Each value is cast to int to index mDefaultKeyBindings, mDefaultButtonBindings,
        /// mXInputNames and the save data arrays. The enum has 20 members, which must stay equal to
        /// TotalBindActions or those lookups go out of range.
        /// </summary>
        public enum BindingAction
        {
            Up_1,
            Down_1,
            Right_1,
            Left_1,
            Up_2,
            Down_2,
            Right_2,
            Left_2,
            Accept,
            Cancel,
            Ability_1,
            Ability_2,
            Ability_3,
            Ability_4,
            Pause,
            Bind,
            Exit,
            Replay,
            Restart,
            Realloc
        }

        /// <summary>
        /// Down means held, Pushed means pressed this frame, and Released means let go this frame.
        /// AllPushed only differs in the combination helpers, where it requires every input to be
        /// pressed in the same frame; the single-input helpers treat it as Pushed.
        /// </summary>
        public enum ButtonMethod
        {
            Down,
            Pushed,
            Released,
            AllPushed
        }

        /// <summary>
        /// Sizes the three default tables; it must match the number of BindingAction members.
        /// </summary>
        public const int TotalBindActions = 20;

        /// <summary>
        /// Default keyboard bindings, copied into save data by LoadDefaultBindings; the Input_
        /// methods never read this table directly.
        /// </summary>
        private static Keys[] mDefaultKeyBindings = new Keys[TotalBindActions];
        /// <summary>
        /// Default DirectInput bindings, with one ButtonBinding per action, copied into save data
        /// by LoadDefaultBindings.
        /// </summary>
        private static ButtonBinding[] mDefaultButtonBindings = new ButtonBinding[TotalBindActions];
        /// <summary>
        /// Labels shown for XInput by GetString. The real XInput checks use fixed buttons inside
        /// each Input_ method, so editing a label here changes only the text shown.
        /// </summary>
        private static string[] mXInputNames = new string[TotalBindActions];

        /// <summary>
        /// Lets menus choose which kind of label GetString returns when no input type is passed.
        /// </summary>
        public static InputType HelpDisplayType
        {
            get { return mHelpDisplayType; }
            set { mHelpDisplayType = value; }
        }

        /// <summary>
        /// Fills the three default tables and creates the DirectInput wrappers. It must run before
        /// LoadDefaultBindings, Update or any Input_ call, because those index mDIGamepads and the
        /// tables.
        /// </summary>
        public static void Initialize()
        {
            // The first direction set is W, A, S, D; the second set, below, is the arrow keys.
            // Input_Direction_X and Input_Direction_Y add both sets together.
            mDefaultKeyBindings[(int)BindingAction.Up_1] = Keys.W;
            mDefaultKeyBindings[(int)BindingAction.Down_1] = Keys.S;
            mDefaultKeyBindings[(int)BindingAction.Left_1] = Keys.A;
            mDefaultKeyBindings[(int)BindingAction.Right_1] = Keys.D;

            mDefaultKeyBindings[(int)BindingAction.Up_2] = Keys.Up;
            mDefaultKeyBindings[(int)BindingAction.Down_2] = Keys.Down;
            mDefaultKeyBindings[(int)BindingAction.Left_2] = Keys.Left;
            mDefaultKeyBindings[(int)BindingAction.Right_2] = Keys.Right;

            mDefaultKeyBindings[(int)BindingAction.Accept] = Keys.Enter;
            mDefaultKeyBindings[(int)BindingAction.Cancel] = Keys.Escape;

            mDefaultKeyBindings[(int)BindingAction.Ability_1] = Keys.J;
            mDefaultKeyBindings[(int)BindingAction.Ability_2] = Keys.K;
            mDefaultKeyBindings[(int)BindingAction.Ability_3] = Keys.L;
            mDefaultKeyBindings[(int)BindingAction.Ability_4] = Keys.OemSemicolon;

            mDefaultKeyBindings[(int)BindingAction.Pause] = Keys.Space;

            mDefaultKeyBindings[(int)BindingAction.Bind] = Keys.RightShift;

            mDefaultKeyBindings[(int)BindingAction.Exit] = Keys.Q;
            mDefaultKeyBindings[(int)BindingAction.Replay] = Keys.R;
            // Replay and Restart share R, so a single press makes both Input_Replay and
            // Input_Restart return true in the same frame.
            mDefaultKeyBindings[(int)BindingAction.Restart] = Keys.R;
            mDefaultKeyBindings[(int)BindingAction.Realloc] = Keys.OemMinus;

            // Start with some default DirectInput bindings in anticipation for gamepads being plugged in
            mDefaultButtonBindings[(int)BindingAction.Up_1] = new ButtonBinding(ButtonBinding.InputType.Axis, 2, 1);
            // Axis bindings take an axis number and a sign: axis 2 carries Up (+1) and Down (-1),
            // and axis 1 carries Right (+1) and Left (-1).
            mDefaultButtonBindings[(int)BindingAction.Down_1] = new ButtonBinding(ButtonBinding.InputType.Axis, 2, -1);
            mDefaultButtonBindings[(int)BindingAction.Left_1] = new ButtonBinding(ButtonBinding.InputType.Axis, 1, -1);
            mDefaultButtonBindings[(int)BindingAction.Right_1] = new ButtonBinding(ButtonBinding.InputType.Axis, 1, 1);

            // Hat bindings compare against a hat value. Here Up is 0, Right 9000, Down 18000 and
            // Left 27000, so the value rises clockwise in steps of 9000.
            mDefaultButtonBindings[(int)BindingAction.Up_2] = new ButtonBinding(ButtonBinding.InputType.PoVHat, 1, 0);
            mDefaultButtonBindings[(int)BindingAction.Down_2] = new ButtonBinding(ButtonBinding.InputType.PoVHat, 1, 18000);
            mDefaultButtonBindings[(int)BindingAction.Right_2] = new ButtonBinding(ButtonBinding.InputType.PoVHat, 1, 9000);
            mDefaultButtonBindings[(int)BindingAction.Left_2] = new ButtonBinding(ButtonBinding.InputType.PoVHat, 1, 27000);

            // Accept and Ability_1 share button 1, and Cancel and Ability_2 share button 2,
            // matching how the XInput checks pair A and B with both actions.
            mDefaultButtonBindings[(int)BindingAction.Accept] = new ButtonBinding(ButtonBinding.InputType.Button, 1, 1);
            mDefaultButtonBindings[(int)BindingAction.Cancel] = new ButtonBinding(ButtonBinding.InputType.Button, 2, 1);

            mDefaultButtonBindings[(int)BindingAction.Ability_1] = new ButtonBinding(ButtonBinding.InputType.Button, 1, 1);
            mDefaultButtonBindings[(int)BindingAction.Ability_2] = new ButtonBinding(ButtonBinding.InputType.Button, 2, 1);
            mDefaultButtonBindings[(int)BindingAction.Ability_3] = new ButtonBinding(ButtonBinding.InputType.Button, 0, 1);
            mDefaultButtonBindings[(int)BindingAction.Ability_4] = new ButtonBinding(ButtonBinding.InputType.Button, 4, 1);

            // Pause, Bind and the remaining actions use single buttons. Exit shares button 0 with
            // Ability_3, Replay and Restart share button 3, and Realloc shares button 4 with
            // Ability_4.
            mDefaultButtonBindings[(int)BindingAction.Pause] = new ButtonBinding(ButtonBinding.InputType.Button, 9, 1);

            mDefaultButtonBindings[(int)BindingAction.Bind] = new ButtonBinding(ButtonBinding.InputType.Button, 7, 1);

            mDefaultButtonBindings[(int)BindingAction.Exit] = new ButtonBinding(ButtonBinding.InputType.Button, 0, 1);
            mDefaultButtonBindings[(int)BindingAction.Replay] = new ButtonBinding(ButtonBinding.InputType.Button, 3, 1);
            mDefaultButtonBindings[(int)BindingAction.Restart] = new ButtonBinding(ButtonBinding.InputType.Button, 3, 1);
            mDefaultButtonBindings[(int)BindingAction.Realloc] = new ButtonBinding(ButtonBinding.InputType.Button, 4, 1);

            // Replay and Restart both read "Y", and Bind and Realloc both read "Right Trigger",
            // the same buttons their Input_ methods check.
            mXInputNames[(int)BindingAction.Up_1] = "Up";
            mXInputNames[(int)BindingAction.Down_1] = "Down";
            mXInputNames[(int)BindingAction.Right_1] = "Right";
            mXInputNames[(int)BindingAction.Left_1] = "Left";

            mXInputNames[(int)BindingAction.Up_2] = "Up";
            mXInputNames[(int)BindingAction.Down_2] = "Down";
            mXInputNames[(int)BindingAction.Right_2] = "Right";
            mXInputNames[(int)BindingAction.Left_2] = "Left";

            mXInputNames[(int)BindingAction.Accept] = "A";
            mXInputNames[(int)BindingAction.Cancel] = "B";

            mXInputNames[(int)BindingAction.Ability_1] = "A";
            mXInputNames[(int)BindingAction.Ability_2] = "B";
            mXInputNames[(int)BindingAction.Ability_3] = "X";
            mXInputNames[(int)BindingAction.Ability_4] = "Y";

            mXInputNames[(int)BindingAction.Pause] = "Start";

            mXInputNames[(int)BindingAction.Bind] = "Right Trigger";

            mXInputNames[(int)BindingAction.Exit] = "X";
            mXInputNames[(int)BindingAction.Replay] = "Y";
            mXInputNames[(int)BindingAction.Restart] = "Y";
            mXInputNames[(int)BindingAction.Realloc] = "Right Trigger";

            // Creates all four wrappers up front, so Update and the helpers can index
            // mDIGamepads[0..3] without null checks whether or not pads are attached.
            for (int i = 0; i < 4; i++)
            {
                mDIGamepads[i] = new DirectInputGamepad();
                mDIGamepads[i].Initialize(i + 4);
            }
        }

        /// <summary>
        /// Replaces the save data binding arrays with new arrays as long as the default tables,
        /// then copies each entry across. Any bindings held in save data are discarded, and running
        /// this before Initialize copies unset defaults.
        /// </summary>
        public static void LoadDefaultBindings()
        {
            GlobalData.saveData.KeyBindings = new Keys[mDefaultKeyBindings.Length];
            for (int i = 0; i < mDefaultKeyBindings.Length; i++)
                GlobalData.saveData.KeyBindings[i] = mDefaultKeyBindings[i];

            GlobalData.saveData.ButtonBindings = new ButtonBinding[mDefaultButtonBindings.Length];
            for (int i = 0; i < mDefaultButtonBindings.Length; i++)
                GlobalData.saveData.ButtonBindings[i] = mDefaultButtonBindings[i];
        }

        /// <summary>
        /// Maps the default slot to an XNA PlayerIndex. Slots -1 and 4 to 7 are not XInput pads, so
        /// they fall back to PlayerIndex.One.
        /// </summary>
        public static PlayerIndex GetXNAPlayerIndex()
        {
            switch (mPlayerIndex)
            {
                case 0: return PlayerIndex.One;
                case 1: return PlayerIndex.Two;
                case 2: return PlayerIndex.Three;
                case 3: return PlayerIndex.Four;
                default: return PlayerIndex.One;
            }
        }        

        /// <summary>
        /// Uses the menu-wide HelpDisplayType set through the property.
        /// </summary>
        public static string GetString(BindingAction bindAction)
        {
            return GetString(bindAction, mHelpDisplayType);
        }

        /// <summary>
        /// Builds the on-screen label for an action. DirectInput shows the action name with
        /// underscores turned to spaces, so Ability_1 gives "Ability 1". Keyboard shows the bound
        /// key's enum name with "Oem" removed, so OemSemicolon gives "Semicolon" and OemMinus gives
        /// "Minus". XInput reads the fixed label table.
        /// </summary>
        public static string GetString(BindingAction bindAction, InputType inputType)
        {
            switch (inputType)
            {
                case InputType.DirectInput: return bindAction.ToString().Replace('_', ' ');
                case InputType.Keyboard: return GlobalData.saveData.KeyBindings[(int)bindAction].ToString().Replace("Oem", "");
                case InputType.XInput: return mXInputNames[(int)bindAction];
                default: return "";
            }
        }

        /// <summary>
        /// Scans all eight slots but only checks the ones marked active. On the first active pad
        /// that is no longer connected, it clears that slot and returns true at once, so each
        /// disconnect is reported once. A second lost pad is reported on a later call. Clearing the
        /// slot also switches off the default pad's input until Update sees it again.
        /// </summary>
        public static bool ControllerDisconnected()
        {
            for (int i = 0; i < 8; i++)
            {
                if (mActiveControllers[i])
                {
                    if (i < 4)
                    {
                        if (!InputManager.Xbox360GamePads[i].IsConnected)
                        {
                            mActiveControllers[i] = false;
                            return true;
                        }
                    }
                    else
                    {
                        if (!mDIGamepads[i - 4].IsConnected())
                        {
                            mActiveControllers[i] = false;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Must run once per frame before the Input_ methods. Polling the DirectInput wrappers here
        /// is what keeps their pushed and released state current.
        /// </summary>
        public static void Update()
        {
            for (int i = 0; i < 4; i++)
                mDIGamepads[i].Update();

            for (int i = 0; i < 4; i++)
            {
                if (!mActiveControllers[i])
                {
                    // A pad counts as in use when any button is pushed or either stick is off
                    // center by any amount.
                    if (InputManager.Xbox360GamePads[i].AnyButtonPushed() ||
                        InputManager.Xbox360GamePads[i].LeftStick.Magnitude > 0 ||
                        InputManager.Xbox360GamePads[i].RightStick.Magnitude > 0)
                    {
                        mActiveControllers[i] = true;

                        // The first pad to send input becomes the default and keeps that role.
                        // Within a frame, XInput pads are checked first and in index order, so pad
                        // 0 beats pad 2, and any XInput pad beats a DirectInput pad.
                        if (mPlayerIndex == -1)
                            mPlayerIndex = i;
                    }
                }
            }

            // DirectInput slots are 4 to 7, and the wrapper for slot i sits at mDIGamepads[i - 4].
            for (int i = 4; i <= 7; i++)
            {
                if (!mActiveControllers[i] && mDIGamepads[i - 4].Any_Input())
                {
                    mActiveControllers[i] = true;

                    if (mPlayerIndex == -1)
                        mPlayerIndex = i;
                }
            }
        }

        /// <summary>
        /// Lists the keys pressed this frame, for example to capture a new key binding. XNA
        /// supplies every key currently held, and the filter keeps only those that InputManager
        /// reports as pushed, so a key that stays held appears once, not every frame. It does not
        /// check whether the window is active.
        /// </summary>
        public static List<Keys> GetPressedKeys()
        {
            KeyboardState state = Keyboard.GetState();
            Keys[] pressedKeys = state.GetPressedKeys();
            List<Keys> retVal = new List<Keys>();

            // With keys muted, an empty list is returned rather than null, so callers can loop
            // without checking.
            if (ignoreKeys)
                return retVal;

            for (int i = 0; i < pressedKeys.Length; i++)
            {
                if (InputManager.Keyboard.KeyPushed(pressedKeys[i]))
                    retVal.Add(pressedKeys[i]);
            }

            return retVal;
        }

        /// <summary>
        /// Returns the default DirectInput pad's pressed buttons as bindings. It returns an empty
        /// list when DirectInput is muted or when the default pad is XInput, unset or inactive.
        /// </summary>
        public static List<ButtonBinding> GetPressedDI()
        {
            List<ButtonBinding> retVal = new List<ButtonBinding>();

            if (ignoreDI)
                return retVal;

            // The check keeps mPlayerIndex - 4 between 0 and 3 before indexing.
            if (DefaultDirectInputActive())
                retVal = mDIGamepads[mPlayerIndex - 4].GetPressedButtons();

            return retVal;
        }

        /// <summary>
        /// All three sources use the same method. XInput always checks A, while the keyboard and
        /// DirectInput read the current save data binding, so rebinding affects only those two.
        /// </summary>
        public static bool Input_Accept(ButtonMethod method)
        {
            bool retVal = SingleButton_XBOX(method, Xbox360GamePad.Button.A);
            retVal |= SingleKey_Keyboard(method, GlobalData.saveData.KeyBindings[(int)BindingAction.Accept]);
            retVal |= SingleButton_DI(method, GlobalData.saveData.ButtonBindings[(int)BindingAction.Accept]);

            return retVal;
        }

        /// <summary>
        /// Repeating checks are true on the first press and then again at the repeat rate while
        /// held. This suits menu cursors that should step repeatedly when a button is held.
        /// </summary>
        public static bool Input_Accept_Repeat()
        {
            bool retVal = Button_Repeating_XBOX(Xbox360GamePad.Button.A);
            retVal |= KeyRepeating(GlobalData.saveData.KeyBindings[(int)BindingAction.Accept]);
            retVal |= Button_Repeating_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Accept]);

            return retVal;
        }

        public static bool Input_Cancel(ButtonMethod method)
        {
            bool retVal = SingleButton_XBOX(method, Xbox360GamePad.Button.B);
            retVal |= SingleKey_Keyboard(method, GlobalData.saveData.KeyBindings[(int)BindingAction.Cancel]);
            retVal |= SingleButton_DI(method, GlobalData.saveData.ButtonBindings[(int)BindingAction.Cancel]);

            return retVal;
        }

        /// <summary>
        /// Pause fires only on the frame of the press, so holding the button does not toggle pause
        /// every frame.
        /// </summary>
        public static bool Input_Pause()
        {
            bool retVal = SingleButton_XBOX(ButtonMethod.Pushed, Xbox360GamePad.Button.Start);
            retVal |= SingleKey_Keyboard(ButtonMethod.Pushed, GlobalData.saveData.KeyBindings[(int)BindingAction.Pause]);
            retVal |= SingleButton_DI(ButtonMethod.Pushed, GlobalData.saveData.ButtonBindings[(int)BindingAction.Pause]);

            return retVal;
        }

        /// <summary>
        /// Combines six sources: the left stick read as a D-pad, the D-pad itself, both keyboard
        /// direction sets and both DirectInput direction bindings. Any one of them repeating makes
        /// the result true.
        /// </summary>
        public static bool Input_Up_Repeat()
        {
            bool retVal = DirectionAsDPad_Repeating_XBOX(Xbox360GamePad.Button.LeftStickButton, Xbox360GamePad.DPadDirection.Up);
            retVal |= Button_Repeating_XBOX(Xbox360GamePad.Button.DPadUp);
            retVal |= KeyRepeating(GlobalData.saveData.KeyBindings[(int)BindingAction.Up_1]);
            retVal |= KeyRepeating(GlobalData.saveData.KeyBindings[(int)BindingAction.Up_2]);
            retVal |= Button_Repeating_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Up_1]);
            retVal |= Button_Repeating_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Up_2]);

            return retVal;
        }

        public static bool Input_Down_Repeat()
        {
            bool retVal = DirectionAsDPad_Repeating_XBOX(Xbox360GamePad.Button.LeftStickButton, Xbox360GamePad.DPadDirection.Down);
            retVal |= Button_Repeating_XBOX(Xbox360GamePad.Button.DPadDown);
            retVal |= KeyRepeating(GlobalData.saveData.KeyBindings[(int)BindingAction.Down_1]);
            retVal |= KeyRepeating(GlobalData.saveData.KeyBindings[(int)BindingAction.Down_2]);
            retVal |= Button_Repeating_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Down_1]);
            retVal |= Button_Repeating_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Down_2]);

            return retVal;
        }

        public static bool Input_Left_Repeat()
        {
            bool retVal = DirectionAsDPad_Repeating_XBOX(Xbox360GamePad.Button.LeftStickButton, Xbox360GamePad.DPadDirection.Left);
            retVal |= Button_Repeating_XBOX(Xbox360GamePad.Button.DPadLeft);
            retVal |= KeyRepeating(GlobalData.saveData.KeyBindings[(int)BindingAction.Left_1]);
            retVal |= KeyRepeating(GlobalData.saveData.KeyBindings[(int)BindingAction.Left_2]);
            retVal |= Button_Repeating_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Left_1]);
            retVal |= Button_Repeating_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Left_2]);

            return retVal;
        }

        public static bool Input_Right_Repeat()
        {
            bool retVal = DirectionAsDPad_Repeating_XBOX(Xbox360GamePad.Button.LeftStickButton, Xbox360GamePad.DPadDirection.Right);
            retVal |= Button_Repeating_XBOX(Xbox360GamePad.Button.DPadRight);
            retVal |= KeyRepeating(GlobalData.saveData.KeyBindings[(int)BindingAction.Right_1]);
            retVal |= KeyRepeating(GlobalData.saveData.KeyBindings[(int)BindingAction.Right_2]);
            retVal |= Button_Repeating_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Right_1]);
            retVal |= Button_Repeating_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Right_2]);

            return retVal;
        }

        /// <summary>
        /// Every source is checked as held, so the result is true on every frame that right is held
        /// on the stick, D-pad, either key set or either DirectInput binding.
        /// </summary>
        public static bool Input_Right(ButtonMethod method)
        {
            bool retVal = DirectionAsDPad_XBOX(ButtonMethod.Down, Xbox360GamePad.Button.LeftStickButton, Xbox360GamePad.DPadDirection.Right);
            retVal |= SingleButton_XBOX(ButtonMethod.Down, Xbox360GamePad.Button.DPadRight);
            retVal |= SingleKey_Keyboard(ButtonMethod.Down, GlobalData.saveData.KeyBindings[(int)BindingAction.Right_1]);
            retVal |= SingleKey_Keyboard(ButtonMethod.Down, GlobalData.saveData.KeyBindings[(int)BindingAction.Right_2]);
            retVal |= SingleButton_DI(ButtonMethod.Down, GlobalData.saveData.ButtonBindings[(int)BindingAction.Right_1]);
            retVal |= SingleButton_DI(ButtonMethod.Down, GlobalData.saveData.ButtonBindings[(int)BindingAction.Right_2]);

            return retVal;
        }

        /// <summary>
        /// Like Input_Right, every source is read as held.
        /// </summary>
        public static bool Input_Left(ButtonMethod method)
        {
            bool retVal = DirectionAsDPad_XBOX(ButtonMethod.Down, Xbox360GamePad.Button.LeftStickButton, Xbox360GamePad.DPadDirection.Left);
            retVal |= SingleButton_XBOX(ButtonMethod.Down, Xbox360GamePad.Button.DPadLeft);
            retVal |= SingleKey_Keyboard(ButtonMethod.Down, GlobalData.saveData.KeyBindings[(int)BindingAction.Left_1]);
            retVal |= SingleKey_Keyboard(ButtonMethod.Down, GlobalData.saveData.KeyBindings[(int)BindingAction.Left_2]);
            retVal |= SingleButton_DI(ButtonMethod.Down, GlobalData.saveData.ButtonBindings[(int)BindingAction.Left_1]);
            retVal |= SingleButton_DI(ButtonMethod.Down, GlobalData.saveData.ButtonBindings[(int)BindingAction.Left_2]);

            return retVal;
        }

        /// <summary>
        /// Checked as held rather than pushed, so the result stays true for as long as the trigger,
        /// key or button is kept down.
        /// </summary>
        public static bool Input_Bind()
        {
            bool retVal = SingleButton_XBOX(ButtonMethod.Down, Xbox360GamePad.Button.RightTrigger);
            retVal |= SingleKey_Keyboard(ButtonMethod.Down, GlobalData.saveData.KeyBindings[(int)BindingAction.Bind]);
            retVal |= SingleButton_DI(ButtonMethod.Down, GlobalData.saveData.ButtonBindings[(int)BindingAction.Bind]);

            return retVal;
        }

        /// <summary>
        /// Ability 1 shares XInput A with Accept; Ability 2 through 4 follow on B, X and Y.
        /// </summary>
        public static bool Input_Ability1(ButtonMethod method)
        {
            bool retVal = SingleButton_XBOX(method, Xbox360GamePad.Button.A);
            retVal |= SingleKey_Keyboard(method, GlobalData.saveData.KeyBindings[(int)BindingAction.Ability_1]);
            retVal |= SingleButton_DI(method, GlobalData.saveData.ButtonBindings[(int)BindingAction.Ability_1]);

            return retVal;
        }

        public static bool Input_Ability2(ButtonMethod method)
        {
            bool retVal = SingleButton_XBOX(method, Xbox360GamePad.Button.B);
            retVal |= SingleKey_Keyboard(method, GlobalData.saveData.KeyBindings[(int)BindingAction.Ability_2]);
            retVal |= SingleButton_DI(method, GlobalData.saveData.ButtonBindings[(int)BindingAction.Ability_2]);

            return retVal;
        }

        public static bool Input_Ability3(ButtonMethod method)
        {
            bool retVal = SingleButton_XBOX(method, Xbox360GamePad.Button.X);
            retVal |= SingleKey_Keyboard(method, GlobalData.saveData.KeyBindings[(int)BindingAction.Ability_3]);
            retVal |= SingleButton_DI(method, GlobalData.saveData.ButtonBindings[(int)BindingAction.Ability_3]);

            return retVal;
        }

        public static bool Input_Ability4(ButtonMethod method)
        {
            bool retVal = SingleButton_XBOX(method, Xbox360GamePad.Button.Y);
            retVal |= SingleKey_Keyboard(method, GlobalData.saveData.KeyBindings[(int)BindingAction.Ability_4]);
            retVal |= SingleButton_DI(method, GlobalData.saveData.ButtonBindings[(int)BindingAction.Ability_4]);

            return retVal;
        }

        public static bool Input_Replay()
        {
            bool retVal = SingleButton_XBOX(ButtonMethod.Pushed, Xbox360GamePad.Button.Y);
            retVal |= SingleKey_Keyboard(ButtonMethod.Pushed, GlobalData.saveData.KeyBindings[(int)BindingAction.Replay]);
            retVal |= SingleButton_DI(ButtonMethod.Pushed, GlobalData.saveData.ButtonBindings[(int)BindingAction.Replay]);

            return retVal;
        }

        /// <summary>
        /// Uses the repeat checks, so holding the trigger, key or button fires again at the repeat
        /// rate rather than only once.
        /// </summary>
        public static bool Input_Realloc()
        {
            bool retVal = Button_Repeating_XBOX(Xbox360GamePad.Button.RightTrigger);
            retVal |= KeyRepeating(GlobalData.saveData.KeyBindings[(int)BindingAction.Realloc]);
            retVal |= Button_Repeating_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Realloc]);

            return retVal;
        }

        /// <summary>
        /// Exit uses XInput X, the same button as Ability 3, so callers must check them in
        /// different game states to keep them apart.
        /// </summary>
        public static bool Input_Exit()
        {
            bool retVal = SingleButton_XBOX(ButtonMethod.Pushed, Xbox360GamePad.Button.X);
            retVal |= SingleKey_Keyboard(ButtonMethod.Pushed, GlobalData.saveData.KeyBindings[(int)BindingAction.Exit]);
            retVal |= SingleButton_DI(ButtonMethod.Pushed, GlobalData.saveData.ButtonBindings[(int)BindingAction.Exit]);

            return retVal;
        }

        public static bool Input_Restart()
        {
            bool retVal = SingleButton_XBOX(ButtonMethod.Pushed, Xbox360GamePad.Button.Y);
            retVal |= SingleKey_Keyboard(ButtonMethod.Pushed, GlobalData.saveData.KeyBindings[(int)BindingAction.Restart]);
            retVal |= SingleButton_DI(ButtonMethod.Pushed, GlobalData.saveData.ButtonBindings[(int)BindingAction.Restart]);

            return retVal;
        }

        /// <summary>
        /// Fires when C and V are held together on the keyboard, or LeftTrigger and Back on the
        /// default XInput pad, on the frame the second key or button completes the combination.
        /// Both combinations are evaluated every call.
        /// </summary>
        public static bool Input_CheatXP()
        {
            List<Keys> keyListCheatXP = new List<Keys>();
            keyListCheatXP.Add(Keys.C);
            keyListCheatXP.Add(Keys.V);
            bool retVal1 = KeyCombinations_Keyboard(ButtonMethod.Pushed, keyListCheatXP); // OR above or below combos

            List<Xbox360GamePad.Button> buttonListCheatXP = new List<Xbox360GamePad.Button>();
            buttonListCheatXP.Add(Xbox360GamePad.Button.LeftTrigger);
            buttonListCheatXP.Add(Xbox360GamePad.Button.Back);
            bool retVal2 = ButtonCombinations_XBOX(ButtonMethod.Pushed, buttonListCheatXP);

            // Returning the keyboard result when it is true and the pad result otherwise gives a
            // logical OR of the two.
            if (retVal1)
                return retVal1;
            return retVal2;
        }

        /// <summary>
        /// Same shape as Input_CheatXP, using C and X, or LeftShoulder and Back.
        /// </summary>
        public static bool Input_CheatLevel()
        {
            List<Keys> keyListCheatLevel = new List<Keys>();
            keyListCheatLevel.Add(Keys.C);
            keyListCheatLevel.Add(Keys.X);
            bool retVal1 = KeyCombinations_Keyboard(ButtonMethod.Pushed, keyListCheatLevel); // OR above or below combos

            List<Xbox360GamePad.Button> buttonListCheatLevel = new List<Xbox360GamePad.Button>();
            buttonListCheatLevel.Add(Xbox360GamePad.Button.LeftShoulder);
            buttonListCheatLevel.Add(Xbox360GamePad.Button.Back);
            bool retVal2 = ButtonCombinations_XBOX(ButtonMethod.Pushed, buttonListCheatLevel);

            if (retVal1)
                return retVal1;
            return retVal2;
        }

        /// <summary>
        /// Sums every horizontal source into one value clamped to -1..1, with right positive. For
        /// example, a stick at 0.4 with D held gives 1.4, which clamps to 1. Holding both A and D
        /// adds 0 from that key pair.
        /// </summary>
        public static float Input_Direction_X()
        {
            float  axisVal = DirectionalValueX_XBOX(Xbox360GamePad.Button.LeftStickButton);

            // Left is tested first, so if both D-pad sides read as down, only left counts.
            if (SingleButton_XBOX(ButtonMethod.Down, Xbox360GamePad.Button.DPadLeft))
                axisVal--;
            else if (SingleButton_XBOX(ButtonMethod.Down, Xbox360GamePad.Button.DPadRight))
                axisVal++;

            // Right is passed as the positive key and Left as the negative, so right adds 1 and
            // left subtracts 1.
            axisVal += DirectionalValue_Keyboard(  GlobalData.saveData.KeyBindings[(int)BindingAction.Right_1], GlobalData.saveData.KeyBindings[(int)BindingAction.Left_1]);
            axisVal += DirectionalValue_Keyboard(GlobalData.saveData.KeyBindings[(int)BindingAction.Right_2], GlobalData.saveData.KeyBindings[(int)BindingAction.Left_2]);

            axisVal += DirectionalValue_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Right_1], GlobalData.saveData.ButtonBindings[(int)BindingAction.Left_1]);
            axisVal += DirectionalValue_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Right_2], GlobalData.saveData.ButtonBindings[(int)BindingAction.Left_2]);

            // The clamp keeps stacked sources from going past full tilt; without it, a stick, the
            // D-pad and a key together could reach 3.
            return MathHelper.Clamp(axisVal, -1, 1);
        }

        /// <summary>
        /// Same as the X version, but Up is positive and D-pad down subtracts.
        /// </summary>
        public static float Input_Direction_Y()
        {
            float axisVal = DirectionalValueY_XBOX(Xbox360GamePad.Button.LeftStickButton);

            // Down is tested first, so it wins if both up and down read as down on the D-pad.
            if (SingleButton_XBOX(ButtonMethod.Down, Xbox360GamePad.Button.DPadDown))
                axisVal--;
            else if (SingleButton_XBOX(ButtonMethod.Down, Xbox360GamePad.Button.DPadUp))
                axisVal++;

            axisVal += DirectionalValue_Keyboard(GlobalData.saveData.KeyBindings[(int)BindingAction.Up_1], GlobalData.saveData.KeyBindings[(int)BindingAction.Down_1]);
            axisVal += DirectionalValue_Keyboard(GlobalData.saveData.KeyBindings[(int)BindingAction.Up_2], GlobalData.saveData.KeyBindings[(int)BindingAction.Down_2]);

            axisVal += DirectionalValue_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Up_1], GlobalData.saveData.ButtonBindings[(int)BindingAction.Down_1]);
            axisVal += DirectionalValue_DI(GlobalData.saveData.ButtonBindings[(int)BindingAction.Up_2], GlobalData.saveData.ButtonBindings[(int)BindingAction.Down_2]);

            return MathHelper.Clamp(axisVal, -1, 1);
        }

        /// <summary>
        /// Each pad helper comes in two forms. The short form checks that the default pad is an
        /// active pad of its kind and then passes mPlayerIndex to the long form, so the long form
        /// never sees a DirectInput slot number for an XInput pad.
        /// </summary>
        private static bool SingleButton_XBOX(ButtonMethod method, Xbox360GamePad.Button xBoxButton)
        {
            if (DefaultXInputActive())
                return SingleButton_XBOX(method, xBoxButton, mPlayerIndex);
            return false;
        }

        /// <summary>
        /// Returns false while the game window is not active, so input from other windows is not
        /// acted on. For a single button, AllPushed behaves like Pushed.
        /// </summary>
        private static bool SingleButton_XBOX(ButtonMethod method, Xbox360GamePad.Button xBoxButton, int playerIndex)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreXI)
                return false;

            switch (method)
            {
                case ButtonMethod.Pushed:
                case ButtonMethod.AllPushed:
                    return InputManager.Xbox360GamePads[playerIndex].ButtonPushed(xBoxButton);

                case ButtonMethod.Down:
                    return InputManager.Xbox360GamePads[playerIndex].ButtonDown(xBoxButton);

                case ButtonMethod.Released:
                    return InputManager.Xbox360GamePads[playerIndex].ButtonReleased(xBoxButton);
            }

            return false;
        }

        /// <summary>
        /// The keyboard has no default-pad gate and is always checked, limited only by window focus
        /// and ignoreKeys.
        /// </summary>
        private static bool SingleKey_Keyboard(ButtonMethod method, Keys keyboardKey)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreKeys)
                return false;

            switch (method)
            {
                case ButtonMethod.Pushed:
                case ButtonMethod.AllPushed:
                    return InputManager.Keyboard.KeyPushed(keyboardKey);

                case ButtonMethod.Down:
                    return InputManager.Keyboard.KeyDown(keyboardKey);

                case ButtonMethod.Released:
                    return InputManager.Keyboard.KeyReleased(keyboardKey);
            }

            return false;
        }

        private static bool SingleButton_DI(ButtonMethod method, ButtonBinding bb)
        {
            if (DefaultDirectInputActive())
                return SingleButton_DI(method, bb, mPlayerIndex);
            return false;
        }

        /// <summary>
        /// playerIndex must be 4 to 7, since it is turned into a wrapper index by subtracting 4.
        /// </summary>
        private static bool SingleButton_DI(ButtonMethod method, ButtonBinding bb, int playerIndex)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreDI)
                return false;

            switch (method)
            {
                case ButtonMethod.Pushed:
                case ButtonMethod.AllPushed:
                    return mDIGamepads[playerIndex - 4].Pushed(bb);

                case ButtonMethod.Down:
                    return mDIGamepads[playerIndex - 4].Down(bb);

                case ButtonMethod.Released:
                    return mDIGamepads[playerIndex - 4].Released(bb);
            }

            return false;
        }

        /// <summary>
        /// Reports which kind of device sent input this frame, checking XInput pads, then
        /// DirectInput pads, then the keyboard, and returning the first that matched. Unlike the
        /// Input_ helpers, it checks all pads rather than just the default one, and ignores the
        /// ignore flags and window focus.
        /// </summary>
        public static InputType GetAnyInputType()
        {
            for (int i = 0; i < 4; i++)
            {
                if (InputManager.Xbox360GamePads[i].AnyButtonPushed() ||
                    InputManager.Xbox360GamePads[i].LeftStick.Magnitude > 0 ||
                    InputManager.Xbox360GamePads[i].RightStick.Magnitude > 0)
                    return InputType.XInput;
            }

            for (int i = 0; i < 4; i++)
            {
                if (mDIGamepads[i].Any_Input())
                    return InputType.DirectInput;
            }

            if (AnyKeyboardKeyPushed())
                return InputType.Keyboard;

            return InputType.None;
        }

        /// <summary>
        /// True if any listed key matches the method. AllPushed has no case here, so it falls
        /// through and returns false.
        /// </summary>
        private static bool AnyKey_Keyboard(ButtonMethod method, List<Keys> keyboardKeys)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreKeys)
                return false;

            switch (method)
            {
                case ButtonMethod.Pushed:
                    foreach (Keys key in keyboardKeys)
                    {
                        if (InputManager.Keyboard.KeyPushed(key))
                            return true;
                    }
                    break;
                case ButtonMethod.Released:
                    foreach (Keys key in keyboardKeys)
                    {
                        if (InputManager.Keyboard.KeyReleased(key))
                            return true;
                    }
                    break;
                case ButtonMethod.Down:
                    foreach (Keys key in keyboardKeys)
                    {
                        if (InputManager.Keyboard.KeyDown(key))
                            return true;
                    }
                    break;
            }

            return false;
        }

        private static bool AnyButton_XBOX(ButtonMethod method, List<Xbox360GamePad.Button> xBoxButtons)
        {
            if (DefaultXInputActive())
                return AnyButton_XBOX(method, xBoxButtons, mPlayerIndex);
            return false;
        }

        /// <summary>
        /// As with the keyboard version, AllPushed has no case and returns false.
        /// </summary>
        private static bool AnyButton_XBOX(ButtonMethod method, List<Xbox360GamePad.Button> xBoxButtons, int playerIndex)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreXI)
                return false;

            switch (method)
            {
                case ButtonMethod.Pushed:
                    foreach (Xbox360GamePad.Button button in xBoxButtons)
                    {
                        if (InputManager.Xbox360GamePads[playerIndex].ButtonPushed(button))
                            return true;
                    }
                    break;
                case ButtonMethod.Released:
                    foreach (Xbox360GamePad.Button button in xBoxButtons)
                    {
                        if (InputManager.Xbox360GamePads[playerIndex].ButtonReleased(button))
                            return true;
                    }
                    break;
                case ButtonMethod.Down:
                    foreach (Xbox360GamePad.Button button in xBoxButtons)
                    {
                        if (InputManager.Xbox360GamePads[playerIndex].ButtonDown(button))
                            return true;
                    }
                    break;
            }

            return false;
        }

        private static bool AnyButton_DI(ButtonMethod method, List<ButtonBinding> bbs)
        {
            if (DefaultDirectInputActive())
                return AnyButton_DI(method, bbs, mPlayerIndex);

            return false;
        }

        /// <summary>
        /// Here AllPushed shares the Pushed case, so it is true if any one binding was pushed.
        /// </summary>
        private static bool AnyButton_DI(ButtonMethod method, List<ButtonBinding> bbs, int playerIndex)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreDI)
                return false;

            switch (method)
            {
                case ButtonMethod.Pushed:
                case ButtonMethod.AllPushed:
                    foreach (ButtonBinding bb in bbs)
                    {
                        if (mDIGamepads[playerIndex - 4].Pushed(bb))
                            return true;
                    }
                    break;
                case ButtonMethod.Down:
                    foreach (ButtonBinding bb in bbs)
                    {
                        if (mDIGamepads[playerIndex - 4].Down(bb))
                            return true;
                    }
                    break;
                case ButtonMethod.Released:
                    foreach (ButtonBinding bb in bbs)
                    {
                        if (mDIGamepads[playerIndex - 4].Released(bb))
                            return true;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// True only when every listed key matches. An empty list gives false for Pushed but true
        /// for Released, Down and AllPushed, because retVal starts true and no key clears it.
        /// </summary>
        private static bool KeyCombinations_Keyboard(ButtonMethod method, List<Keys> keyboardKeys)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreKeys)
                return false;

            bool retVal = true;

            switch (method)
            {
                case ButtonMethod.Pushed:
                    // Pushed means all keys are held and at least one of them went down this
                    // frame. Holding C and then pressing V fires once, on V's frame, and does not
                    // fire again while both stay held.
                    bool pushedOnce = false;
                    foreach (Keys key in keyboardKeys)
                    {
                        if (!InputManager.Keyboard.KeyDown(key))
                        {
                            retVal = false;
                            break;
                        }

                        if (InputManager.Keyboard.KeyPushed(key))
                            pushedOnce = true;
                    }

                    if (retVal)
                        return pushedOnce;

                    return false;
                // Released requires every key to be let go in the same frame.
                case ButtonMethod.Released:
                    foreach (Keys key in keyboardKeys)
                    {
                        if (!InputManager.Keyboard.KeyReleased(key))
                        {
                            retVal = false;
                            break;
                        }
                    }

                    return retVal;
                case ButtonMethod.Down:
                    foreach (Keys key in keyboardKeys)
                    {
                        if (!InputManager.Keyboard.KeyDown(key))
                        {
                            retVal = false;
                            break;
                        }
                    }

                    return retVal;
                // AllPushed requires every key to go down in the very same frame, which is much
                // stricter than Pushed.
                case ButtonMethod.AllPushed:
                    foreach (Keys key in keyboardKeys)
                    {
                        if (!InputManager.Keyboard.KeyPushed(key))
                        {
                            retVal = false;
                            break;
                        }
                    }

                    return retVal;
            }

            return false;
        }

        private static bool ButtonCombinations_XBOX(ButtonMethod method, List<Xbox360GamePad.Button> xBoxButtons)
        {
            if (DefaultXInputActive())
                return ButtonCombinations_XBOX(method, xBoxButtons, mPlayerIndex);
            return false;
        }

        /// <summary>
        /// Same rules as KeyCombinations_Keyboard. In the Pushed case the loop keeps going after a
        /// button that is not held, but the result is still false once any button is up.
        /// </summary>
        private static bool ButtonCombinations_XBOX(ButtonMethod method, List<Xbox360GamePad.Button> xBoxButtons, int playerIndex)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreXI)
                return false;

            bool retVal = true;

            switch (method)
            {
                case ButtonMethod.Pushed:
                    bool pushedOnce = false;
                    foreach (Xbox360GamePad.Button button in xBoxButtons)
                    {
                        if (!InputManager.Xbox360GamePads[playerIndex].ButtonDown(button))
                            retVal = false;

                        if (InputManager.Xbox360GamePads[playerIndex].ButtonPushed(button))
                            pushedOnce = true;
                    }

                    if (retVal)
                        return pushedOnce;

                    return false;
                case ButtonMethod.Released:
                    foreach (Xbox360GamePad.Button button in xBoxButtons)
                    {
                        if (!InputManager.Xbox360GamePads[playerIndex].ButtonReleased(button))
                        {
                            retVal = false;
                            break;
                        }
                    }

                    return retVal;
                case ButtonMethod.Down:
                    foreach (Xbox360GamePad.Button button in xBoxButtons)
                    {
                        if (!InputManager.Xbox360GamePads[playerIndex].ButtonDown(button))
                        {
                            retVal = false;
                            break;
                        }
                    }

                    return retVal;
                case ButtonMethod.AllPushed:
                    foreach (Xbox360GamePad.Button button in xBoxButtons)
                    {
                        if (!InputManager.Xbox360GamePads[playerIndex].ButtonPushed(button))
                        {
                            retVal = false;
                            break;
                        }
                    }

                    return retVal;
            }

            return false;
        }

        private static bool ButtonCombinations_DI(ButtonMethod method, List<ButtonBinding> bbs)
        {
            if (DefaultDirectInputActive())
                return ButtonCombinations_DI(method, bbs, mPlayerIndex);
            return false;
        }

        /// <summary>
        /// Same combination rules as the keyboard and XInput versions, applied to the bindings of
        /// the default DirectInput wrapper.
        /// </summary>
        private static bool ButtonCombinations_DI(ButtonMethod method, List<ButtonBinding> bbs, int playerIndex)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreDI)
                return false;

            bool retVal = true;

            switch (method)
            {
                case ButtonMethod.Pushed:
                    bool pushedOnce = false;
                    foreach (ButtonBinding bb in bbs)
                    {
                        if (!mDIGamepads[playerIndex - 4].Down(bb))
                            retVal = false;

                        if (mDIGamepads[playerIndex - 4].Pushed(bb))
                            pushedOnce = true;
                    }

                    if (retVal)
                        return pushedOnce;

                    return false;
                case ButtonMethod.Released:
                    foreach (ButtonBinding bb in bbs)
                    {
                        if (!mDIGamepads[playerIndex - 4].Released(bb))
                        {
                            retVal = false;
                            break;
                        }
                    }

                    return retVal;
                case ButtonMethod.Down:
                    foreach (ButtonBinding bb in bbs)
                    {
                        if (!mDIGamepads[playerIndex - 4].Down(bb))
                        {
                            retVal = false;
                            break;
                        }
                    }

                    return retVal;
                case ButtonMethod.AllPushed:
                    foreach (ButtonBinding bb in bbs)
                    {
                        if (!mDIGamepads[playerIndex - 4].Pushed(bb))
                        {
                            retVal = false;
                            break;
                        }
                    }

                    return retVal;
            }

            return false;
        }

        private static bool Button_Repeating_DI(ButtonBinding bb)
        {
            if (DefaultDirectInputActive())
                return Button_Repeating_DI(bb, mPlayerIndex);
            return false;
        }

        /// <summary>
        /// Repeat timing comes from the wrapper's InputRepeatRate.
        /// </summary>
        private static bool Button_Repeating_DI(ButtonBinding bb, int playerIndex)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreDI)
                return false;

            return mDIGamepads[playerIndex - 4].InputRepeatRate(bb);
        }

        private static bool Button_Repeating_XBOX(Xbox360GamePad.Button button)
        {
            if (DefaultXInputActive())
                return Button_Repeating_XBOX(button, mPlayerIndex);
            return false;
        }

        /// <summary>
        /// Repeat timing comes from InputManager's ButtonRepeatRate for the pad.
        /// </summary>
        private static bool Button_Repeating_XBOX(Xbox360GamePad.Button button, int playerIndex)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreXI)
                return false;

            return InputManager.Xbox360GamePads[playerIndex].ButtonRepeatRate(button);
        }

        private static bool DirectionAsDPad_Repeating_XBOX(Xbox360GamePad.Button stick, Xbox360GamePad.DPadDirection direction)
        {
            if (DefaultXInputActive())
                return DirectionAsDPad_Repeating_XBOX(stick, direction, mPlayerIndex);
            return false;
        }

        /// <summary>
        /// The stick is chosen through the matching stick-button value, and the direction is tested
        /// as if the stick were a D-pad, repeating while held. Any other button value returns
        /// false.
        /// </summary>
        private static bool DirectionAsDPad_Repeating_XBOX(Xbox360GamePad.Button stick,
            Xbox360GamePad.DPadDirection direction, int playerIndex)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreXI)
                return false;
                
            switch (stick)
            {
                case Xbox360GamePad.Button.LeftStickButton:
                    return InputManager.Xbox360GamePads[playerIndex].LeftStick.AsDPadPushedRepeatRate(direction);
 
                case Xbox360GamePad.Button.RightStickButton:
                    return InputManager.Xbox360GamePads[playerIndex].RightStick.AsDPadPushedRepeatRate(direction);
            }

            return false;
        }        

        /// <summary>
        /// Uses KeyTyped, so the repeat behaviour for held keys follows InputManager's typing
        /// repeat.
        /// </summary>
        private static bool KeyRepeating(Keys key)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreKeys)
                return false;

            return InputManager.Keyboard.KeyTyped(key);
        }

        private static bool DirectionAsDPad_XBOX(ButtonMethod method, Xbox360GamePad.Button stick, Xbox360GamePad.DPadDirection direction)
        {
            if (DefaultXInputActive())
                return DirectionAsDPad_XBOX(method, stick, direction, mPlayerIndex);
            return false;
        }

        /// <summary>
        /// Down means the stick is held in the direction, and Pushed or AllPushed means it just
        /// moved into it. Released has no case for either stick and returns false.
        /// </summary>
        private static bool DirectionAsDPad_XBOX(ButtonMethod method, Xbox360GamePad.Button stick,
            Xbox360GamePad.DPadDirection direction, int playerIndex)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreXI)
                return false;

            switch (stick)
            {
                case Xbox360GamePad.Button.LeftStickButton:
                    switch (method)
                    {
                        case ButtonMethod.Down:
                            return InputManager.Xbox360GamePads[playerIndex].LeftStick.AsDPadDown(direction);
                        case ButtonMethod.Pushed:
                        case ButtonMethod.AllPushed:
                            return InputManager.Xbox360GamePads[playerIndex].LeftStick.AsDPadPushed(direction);
                    }
                    break;
                case Xbox360GamePad.Button.RightStickButton:
                    switch (method)
                    {
                        case ButtonMethod.Down:
                            return InputManager.Xbox360GamePads[playerIndex].RightStick.AsDPadDown(direction);
                        case ButtonMethod.Pushed:
                        case ButtonMethod.AllPushed:
                            return InputManager.Xbox360GamePads[playerIndex].RightStick.AsDPadPushed(direction);
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Each held key contributes ±1, so the result is -1, 0 or 1. With both keys held it is 0,
        /// because the minus and plus cancel.
        /// </summary>
        private static float DirectionalValue_Keyboard(Keys positive, Keys negative)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreKeys)
                return 0;

            float axisVal = 0;
            if (InputManager.Keyboard.KeyDown(negative))
                axisVal--;
            if (InputManager.Keyboard.KeyDown(positive))
                axisVal++;

            return axisVal;
        }

        private static float DirectionalValueX_XBOX(Xbox360GamePad.Button stick)
        {
            if (DefaultXInputActive())
                return DirectionalValueX_XBOX(stick, mPlayerIndex);
            return 0;
        }

        /// <summary>
        /// Returns the stick's raw X position with no dead zone applied here; the caller adds other
        /// sources and clamps.
        /// </summary>
        private static float DirectionalValueX_XBOX(Xbox360GamePad.Button stick, int playerIndex)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreXI)
                return 0;

            switch (stick)
            {
                case Xbox360GamePad.Button.LeftStickButton:
                    return InputManager.Xbox360GamePads[playerIndex].LeftStick.Position.X;

                case Xbox360GamePad.Button.RightStickButton:
                    return InputManager.Xbox360GamePads[playerIndex].RightStick.Position.X;
            }

            return 0;
        }

        private static float DirectionalValueY_XBOX(Xbox360GamePad.Button stick)
        {
            if (DefaultXInputActive())
                return DirectionalValueY_XBOX(stick, mPlayerIndex);
            return 0;
        }

        /// <summary>
        /// Returns the stick's raw Y position; Input_Direction_Y treats positive Y as up.
        /// </summary>
        private static float DirectionalValueY_XBOX(Xbox360GamePad.Button stick, int playerIndex)
        {
            if (!FlatRedBallServices.Game.IsActive || ignoreXI)
                return 0;

            switch (stick)
            {
                case Xbox360GamePad.Button.LeftStickButton:
                    return InputManager.Xbox360GamePads[playerIndex].LeftStick.Position.Y;
                case Xbox360GamePad.Button.RightStickButton:
                    return InputManager.Xbox360GamePads[playerIndex].RightStick.Position.Y;
            }

            return 0;
        }

        /// <summary>
        /// Delegates to the default wrapper's DirectionalValue, which is given the positive binding
        /// first. It returns 0 when the default pad is not an active DirectInput pad or DirectInput
        /// is muted.
        /// </summary>
        private static float DirectionalValue_DI(ButtonBinding positive, ButtonBinding negative)
        {
            if (DefaultDirectInputActive() && !ignoreDI)
                return mDIGamepads[mPlayerIndex - 4].DirectionalValue(positive, negative);

            return 0;
        }

        /// <summary>
        /// Checks every value of the Keys enum against InputManager each call, so the cost grows
        /// with the size of the enum.
        /// </summary>
        private static bool AnyKeyboardKeyPushed()
        {
            Keys[] keys = (Keys[])Enum.GetValues(typeof(Keys));
            foreach (Keys key in keys)
            {
                if (InputManager.Keyboard.KeyPushed(key))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Clears the stored input on all four wrappers, attached or not.
        /// </summary>
        public static void ClearDirectInputGamepads()
        {
            for (int i = 0; i < 4; i++)
                mDIGamepads[i].ClearInput();
        }

        /// <summary>
        /// The range test must come before the array read, so that an unset -1 never indexes
        /// mActiveControllers.
        /// </summary>
        private static bool DefaultDirectInputActive()
        {
            return (mPlayerIndex >= 4 && mPlayerIndex <= 7 && mActiveControllers[mPlayerIndex]);
        }

        /// <summary>
        /// Requires an index of 0 to 3 whose slot is still marked active, which
        /// ControllerDisconnected can clear.
        /// </summary>
        private static bool DefaultXInputActive()
        {
            return (mPlayerIndex > -1 && mPlayerIndex < 4 && mActiveControllers[mPlayerIndex]);
        }
    }
}

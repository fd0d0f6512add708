// Stand-in for the FlatRedBall engine (see README): obj.Call(action).After(seconds) runs the action on
// the object's own instruction list that many seconds from now.
using System;

namespace FlatRedBall.Instructions
{
    public static class InstructionExtensions
    {
        /// <summary>Queues the action on the object's instructions, due now unless After moves it.</summary>
        public static DelegateInstruction Call(this PositionedObject instructable, Action action)
        {
            var instruction = new DelegateInstruction(action) { TimeToExecute = TimeManager.CurrentTime, Target = instructable };
            instructable.Instructions.Add(instruction);
            return instruction;
        }

        public static Instruction After(this Instruction instruction, double seconds)
        {
            instruction.TimeToExecute = TimeManager.CurrentTime + seconds;
            return instruction;
        }
    }
}

// Stand-in for the FlatRedBall engine (see README): instructions run at a time, and the engine pause.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace FlatRedBall.Instructions
{
    public abstract class Instruction
    {
        public double TimeToExecute;
        public object Target;
        public abstract void Execute();
    }

    public class DelegateInstruction : Instruction
    {
        readonly Action mAction;
        public DelegateInstruction(Action action) { mAction = action; }
        public override void Execute() => mAction();
    }

    public class DelegateInstruction<T> : Instruction
    {
        readonly Action<T> mAction; readonly T mArgument;
        public DelegateInstruction(Action<T> action, T argument) { mAction = action; mArgument = argument; }
        public override void Execute() => mAction(mArgument);
    }

    public class StaticMethodInstruction : Instruction
    {
        readonly MethodInfo mMethod; readonly object[] mArguments;
        public StaticMethodInstruction(MethodInfo method, object[] arguments, double timeToExecute)
        {
            mMethod = method; mArguments = arguments; TimeToExecute = timeToExecute;
        }
        public override void Execute() => mMethod.Invoke(null, mArguments);
    }

    public class MethodInstruction<T> : Instruction
    {
        readonly MethodInfo mMethod; readonly object[] mArguments;
        public MethodInstruction(T target, string methodName, object[] arguments, double timeToExecute)
        {
            Target = target; mArguments = arguments; TimeToExecute = timeToExecute;
            mMethod = typeof(T).GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
        public override void Execute() => mMethod.Invoke(Target, mArguments);
    }

    public class InstructionList : List<Instruction>
    {
        public void Execute() { foreach (var i in ToArray()) i.Execute(); }
        /// <summary>
        /// This stub removes every instruction whose time has passed and then runs it, and it never
        /// re-queues one. FlatRedBall's Instruction has a CycleTime, and the engine moves an
        /// instruction with a nonzero cycle time forward by that time instead of removing it.
        /// </summary>
        public void ExecuteAndRemoveOrCyclePassedInstructions(double currentTime)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].TimeToExecute <= currentTime)
                {
                    var instruction = this[i];
                    RemoveAt(i); i--;
                    instruction.Execute();
                }
            }
        }
    }

    public static class InstructionManager
    {
        static readonly InstructionList mInstructions = new InstructionList();
        static readonly InstructionList mUnpauseInstructions = new InstructionList();
        static readonly HashSet<object> mIgnoredForPausing = new HashSet<object>();

        public static bool IsEnginePaused { get; private set; }

        public static void Add(Instruction instruction) => mInstructions.Add(instruction);

        public static void IgnorePausingFor<T>(T objectToIgnore) { if (objectToIgnore != null) mIgnoredForPausing.Add(objectToIgnore); }
        public static void IgnorePausingFor<T>(IEnumerable<T> list) { foreach (var item in list) IgnorePausingFor(item); }

        /// <summary>Stops every managed object (velocities frozen) except those ignored for pausing.</summary>
        public static void PauseEngine() => PauseEngine(true);

        /// <summary>
        /// The argument is ignored in this stub, so the unpause instructions are always collected.
        /// In FlatRedBall, false skips storing the instructions that put paused objects back in
        /// motion on UnpauseEngine.
        /// </summary>
        public static void PauseEngine(bool storeUnpauseInstructions)
        {
            if (IsEnginePaused) return;
            IsEnginePaused = true;
            mUnpauseInstructions.Clear();
            foreach (var po in SpriteManager.AllManagedObjects())
                if (!mIgnoredForPausing.Contains(po)) po.Pause(mUnpauseInstructions);
            TimeManager.OnPause();
        }

        public static void UnpauseEngine()
        {
            if (!IsEnginePaused) return;
            IsEnginePaused = false;
            mUnpauseInstructions.Execute();
            mUnpauseInstructions.Clear();
            mIgnoredForPausing.Clear();
            TimeManager.OnUnpause();
        }

        internal static void Reset()
        {
            mInstructions.Clear(); mUnpauseInstructions.Clear(); mIgnoredForPausing.Clear();
            if (IsEnginePaused) { IsEnginePaused = false; TimeManager.OnUnpause(); }
        }

        internal static bool IsIgnored(object o) => mIgnoredForPausing.Contains(o);

        internal static void Update()
        {
            mInstructions.ExecuteAndRemoveOrCyclePassedInstructions(TimeManager.CurrentTime);
            foreach (var po in SpriteManager.AllManagedObjects())
                if (po.Instructions.Count != 0 && (!IsEnginePaused || IsIgnored(po)))
                    po.Instructions.ExecuteAndRemoveOrCyclePassedInstructions(TimeManager.CurrentTime);
        }
    }
}

// Stand-in for the FlatRedBall engine (see README): particle emitters. Emitter files (.emix) are not
// shipped and particles are not drawn: an emitter keeps its place and settings and emits nothing visible.
using System;
using FlatRedBall.Math;

namespace FlatRedBall.Graphics.Particle
{
    public partial class Emitter : PositionedObject
    {
        public bool TimedEmission { get; set; }
        public int NumberPerEmission { get; set; } = 1;
        public Layer LayerToEmitOn { get; set; }

        public void Emit() { }
        public void TimedEmit() { if (TimedEmission) Emit(); }
        public Emitter Clone() { var clone = (Emitter)MemberwiseClone(); clone.ResetCloneLists(); return clone; }
    }

    public partial class EmitterList : PositionedObjectList<Emitter>
    {
        /// <summary>Loaded from a file that is not shipped: asking for an emitter by name makes a blank one.</summary>
        internal bool IsPlaceholder;
        public new Emitter FindByName(string name)
        {
            var found = base.FindByName(name);
            if (found == null && IsPlaceholder) Add(found = new Emitter { Name = name });
            return found;
        }
        public void AddToManagers(Layer layer) { foreach (var e in this) SpriteManager.AddEmitter(e, layer); }
        public void RemoveFromManagers(bool clearThis) { foreach (var e in ToArray()) SpriteManager.RemoveEmitter(e); if (clearThis) Clear(); }
        public void AttachAllDetachedTo(PositionedObject parent, bool changeRelative) { foreach (var e in this) if (e.Parent == null) e.AttachTo(parent, changeRelative); }
        public void CopyAbsoluteToRelative() { foreach (var e in this) e.CopyAbsoluteToRelative(); }
        public void Emit() { foreach (var e in this) e.Emit(); }
        public void TimedEmit() { foreach (var e in this) e.TimedEmit(); }
        public EmitterList Clone() { var clone = new EmitterList { Name = Name }; foreach (var e in this) clone.Add(e.Clone()); return clone; }
    }
}

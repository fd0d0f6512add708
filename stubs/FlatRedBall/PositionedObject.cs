// Stand-in for the FlatRedBall engine (see README): positioned objects with velocity, acceleration,
// drag, rotation and parent/child attachment, updated once a frame by the managers.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FlatRedBall.Instructions;
using FlatRedBall.Math;

namespace FlatRedBall
{
    public interface INameable { string Name { get; set; } }

    public partial class PositionedObject : INameable
    {
        public Vector3 Position;
        public Vector3 Velocity;
        public Vector3 Acceleration;
        public Vector3 RelativePosition;
        public Vector3 RelativeVelocity;
        public Vector3 RelativeAcceleration;
        public float Drag;

        public string Name { get; set; }
        public PositionedObject Parent { get; private set; }
        public PositionedObjectList<PositionedObject> Children { get; private set; } = new PositionedObjectList<PositionedObject>();
        public List<IAttachableRemovable> ListsBelongingTo { get; private set; } = new List<IAttachableRemovable>();
        public InstructionList Instructions { get; private set; } = new InstructionList();
        public bool ParentRotationChangesPosition = true;
        public bool ParentRotationChangesRotation = true;
        public bool IgnoresParentVisibility;
        public string ContentManagerName { get; set; }

        public float X { get => Position.X; set => Position.X = value; }
        public float Y { get => Position.Y; set => Position.Y = value; }
        public float Z { get => Position.Z; set => Position.Z = value; }
        public float XVelocity { get => Velocity.X; set => Velocity.X = value; }
        public float YVelocity { get => Velocity.Y; set => Velocity.Y = value; }
        public float XAcceleration { get => Acceleration.X; set => Acceleration.X = value; }
        public float YAcceleration { get => Acceleration.Y; set => Acceleration.Y = value; }
        public float RelativeX { get => RelativePosition.X; set => RelativePosition.X = value; }
        public float RelativeY { get => RelativePosition.Y; set => RelativePosition.Y = value; }
        public float RelativeZ { get => RelativePosition.Z; set => RelativePosition.Z = value; }
        public float RelativeYVelocity { get => RelativeVelocity.Y; set => RelativeVelocity.Y = value; }

        public float RotationX { get; set; }
        public float RotationY { get; set; }
        public float RotationZ { get; set; }
        public float RotationXVelocity { get; set; }
        public float RotationYVelocity { get; set; }
        public float RotationZVelocity { get; set; }
        public float RelativeRotationZ { get; set; }
        public float RelativeRotationZVelocity { get; set; }

        public Matrix RotationMatrix
        {
            get => Matrix.CreateRotationX(RotationX) * Matrix.CreateRotationY(RotationY) * Matrix.CreateRotationZ(RotationZ);
            set
            {
                // Only the z rotation is read back; the games turn objects in 2D.
                RotationZ = (float)System.Math.Atan2(value.M12, value.M11);
            }
        }

        public PositionedObject() { }

        /// <summary>Gives a memberwise clone its own lists, detached.</summary>
        protected void ResetCloneLists()
        {
            Children = new PositionedObjectList<PositionedObject>();
            ListsBelongingTo = new List<IAttachableRemovable>();
            Instructions = new InstructionList();
            Parent = null;
        }

        /// <summary>
        /// Empty in this stub; FlatRedBall's version resets the object's fields, and its
        /// ListsBelongingTo when asked.
        /// </summary>
        public virtual void Initialize(bool initializeListsBelongingTo) { }

        public void AttachTo(PositionedObject newParent, bool changeRelative)
        {
            if (Parent != null) Detach();
            if (newParent == null) return;
            Parent = newParent;
            newParent.Children.AddOneWay(this);
            if (changeRelative) SetRelativeFromAbsolute();
        }

        public void Detach()
        {
            if (Parent == null) return;
            Parent.Children.RemoveOneWay(this);
            Parent = null;
        }

        public void SetRelativeFromAbsolute()
        {
            if (Parent == null) return;
            var inverse = Matrix.Invert(Parent.RotationMatrix);
            RelativePosition = Vector3.Transform(Position - Parent.Position, inverse);
            RelativeRotationZ = RotationZ - Parent.RotationZ;
        }

        public void CopyAbsoluteToRelative() { CopyAbsoluteToRelative(true); }

        public void CopyAbsoluteToRelative(bool includeRotation)
        {
            RelativePosition = Position;
            if (includeRotation) RelativeRotationZ = RotationZ;
        }

        public virtual void ForceUpdateDependencies()
        {
            if (Parent == null) return;
            Parent.ForceUpdateDependencies();
            UpdateFromParent();
        }

        public void ForceUpdateDependenciesDeep()
        {
            ForceUpdateDependencies();
            foreach (var child in Children.ToArray()) child.ForceUpdateDependenciesDeep();
        }

        internal void UpdateFromParent()
        {
            if (Parent == null) return;
            if (ParentRotationChangesPosition)
                Position = Parent.Position + Vector3.Transform(RelativePosition, Parent.RotationMatrix);
            else
                Position = Parent.Position + RelativePosition;
            if (ParentRotationChangesRotation)
                RotationZ = Parent.RotationZ + RelativeRotationZ;
        }

        /// <summary>Moves the object by its velocity and acceleration for one frame.</summary>
        public virtual void TimedActivity(float secondDifference, double secondDifferenceSquaredDividedByTwo, float secondsPassedLastFrame)
        {
            if (Parent == null)
            {
                Position += Velocity * secondDifference + Acceleration * (float)secondDifferenceSquaredDividedByTwo;
                Velocity += Acceleration * secondDifference;
                if (Drag != 0) Velocity -= Velocity * Drag * secondDifference;
            }
            else
            {
                RelativePosition += RelativeVelocity * secondDifference + RelativeAcceleration * (float)secondDifferenceSquaredDividedByTwo;
                RelativeVelocity += RelativeAcceleration * secondDifference;
                RelativeRotationZ += RelativeRotationZVelocity * secondDifference;
            }
            RotationX += RotationXVelocity * secondDifference;
            RotationY += RotationYVelocity * secondDifference;
            RotationZ += RotationZVelocity * secondDifference;
        }

        public virtual void UpdateDependencies(double currentTime) => UpdateFromParent();

        public void RemoveSelfFromListsBelongingTo()
        {
            for (int i = ListsBelongingTo.Count - 1; i >= 0 && i < ListsBelongingTo.Count; i--)
                ListsBelongingTo[i].RemoveGuaranteedContain(this);
            ListsBelongingTo.Clear();
        }

        public virtual void Pause(InstructionList instructions)
        {
            // Freezes movement; the returned instructions restore it on unpause.
            var velocity = Velocity; var acceleration = Acceleration; var rotationZVelocity = RotationZVelocity;
            instructions.Add(new DelegateInstruction(() => { Velocity = velocity; Acceleration = acceleration; RotationZVelocity = rotationZVelocity; }));
            Velocity = Vector3.Zero; Acceleration = Vector3.Zero; RotationZVelocity = 0;
        }

        public override string ToString() => Name ?? base.ToString();
    }
}

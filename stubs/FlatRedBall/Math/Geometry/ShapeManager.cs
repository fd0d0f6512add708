// Stand-in for the FlatRedBall engine (see README): the shape manager. It moves the shapes added to
// it once a frame (velocity, acceleration, attachment) and keeps the lists of visible shapes; it draws
// nothing. Its lists are two-way, so removing a shape from every list (RemoveSelfFromListsBelongingTo)
// also takes it out of the manager.
using FlatRedBall.Graphics;
using FlatRedBall.Math;

namespace FlatRedBall.Math.Geometry
{
    public static class ShapeManager
    {
        public static bool SuppressAddingOnVisibilityTrue { get; set; }

        public static PositionedObjectList<PositionedObject> AutomaticallyUpdatedShapes { get; } = new PositionedObjectList<PositionedObject>();
        public static PositionedObjectList<AxisAlignedRectangle> VisibleRectangles { get; } = new PositionedObjectList<AxisAlignedRectangle>();
        public static PositionedObjectList<Circle> VisibleCircles { get; } = new PositionedObjectList<Circle>();
        public static PositionedObjectList<Polygon> VisiblePolygons { get; } = new PositionedObjectList<Polygon>();
        public static PositionedObjectList<Line> VisibleLines { get; } = new PositionedObjectList<Line>();

        public static AxisAlignedRectangle AddAxisAlignedRectangle() => Add(new AxisAlignedRectangle());
        public static void AddAxisAlignedRectangle(AxisAlignedRectangle rectangle) => Add(rectangle);
        public static Circle AddCircle() => Add(new Circle());
        public static void AddCircle(Circle circle) => Add(circle);
        public static Polygon AddPolygon() => Add(new Polygon());
        public static void AddPolygon(Polygon polygon) => Add(polygon);
        public static Line AddLine() => Add(new Line());

        static T Add<T>(T shape) where T : ShapeBase
        {
            if (!AutomaticallyUpdatedShapes.Contains(shape)) AutomaticallyUpdatedShapes.Add(shape);
            shape.SetVisibleFlag(true);
            UpdateVisibleList(shape, true);
            return shape;
        }

        /// <summary>Adds the shape to the manager; the layer only orders drawing, which the stand-in skips.</summary>
        public static void AddToLayer(ShapeBase shape, Layer layer)
        {
            if (!AutomaticallyUpdatedShapes.Contains(shape)) AutomaticallyUpdatedShapes.Add(shape);
            if (shape.Visible) UpdateVisibleList(shape, true);
        }

        public static void Remove(AxisAlignedRectangle rectangle) => RemoveShape(rectangle);
        public static void Remove(Circle circle) => RemoveShape(circle);
        public static void Remove(Polygon polygon) => RemoveShape(polygon);
        public static void Remove(Line line) => RemoveShape(line);

        /// <summary>Takes the shape out of the manager and out of every two-way list holding it.</summary>
        internal static void RemoveShape(ShapeBase shape)
        {
            shape.SetVisibleFlag(false);
            shape.RemoveSelfFromListsBelongingTo();
        }

        /// <summary>Takes the shape out of the manager only; other lists keep it.</summary>
        public static void RemoveOneWay(ShapeBase shape)
        {
            AutomaticallyUpdatedShapes.Remove(shape);
            UpdateVisibleList(shape, false);
        }

        /// <summary>Starts from an empty manager (a new Game in the same process starts clean).</summary>
        internal static void Reset()
        {
            AutomaticallyUpdatedShapes.Clear();
            VisibleRectangles.Clear(); VisibleCircles.Clear(); VisiblePolygons.Clear(); VisibleLines.Clear();
            SuppressAddingOnVisibilityTrue = false;
        }

        internal static void UpdateVisibleList(ShapeBase shape, bool listed)
        {
            switch (shape)
            {
                case AxisAlignedRectangle r: Toggle(VisibleRectangles, r, listed); break;
                case Circle c: Toggle(VisibleCircles, c, listed); break;
                case Polygon p: Toggle(VisiblePolygons, p, listed); break;
                case Line l: Toggle(VisibleLines, l, listed); break;
            }
        }

        static void Toggle<T>(PositionedObjectList<T> list, T shape, bool listed) where T : ShapeBase
        {
            if (!listed) list.Remove(shape);
            else if (!list.Contains(shape)) list.Add(shape);
        }

        /// <summary>Called once a frame after time advances: moves the managed shapes and brings
        /// attached ones to their parents.</summary>
        public static void Update()
        {
            float seconds = TimeManager.SecondDifference;
            foreach (var shape in AutomaticallyUpdatedShapes.ToArray())
            {
                shape.TimedActivity(seconds, seconds * seconds / 2.0, seconds);
                shape.UpdateDependencies(TimeManager.CurrentTime);
            }
        }
    }
}

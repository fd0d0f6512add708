// Stand-in for the FlatRedBall engine (see README): a group of shapes, loaded from a .shcx file.
// The stand-in reads the plainest XML form of that file, one element per shape, positions absolute:
//   <ShapeCollection>
//     <AxisAlignedRectangle Name="Goal" X="10" Y="-4" ScaleX="8" ScaleY="2" />
//     <Circle Name="Ball" X="0" Y="0" Radius="3" />
//     <Polygon Name="Ramp" X="0" Y="0" Points="0,0 10,0 10,5 0,0" />   (points relative to X,Y)
//     <Line Name="Edge" X1="0" Y1="0" X2="5" Y2="5" />
//   </ShapeCollection>
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using FlatRedBall.Graphics;

namespace FlatRedBall.Math.Geometry
{
    public class ShapeCollection
    {
        public PositionedObjectList<AxisAlignedRectangle> AxisAlignedRectangles { get; } = new PositionedObjectList<AxisAlignedRectangle>();
        public PositionedObjectList<Circle> Circles { get; } = new PositionedObjectList<Circle>();
        public PositionedObjectList<Polygon> Polygons { get; } = new PositionedObjectList<Polygon>();
        public PositionedObjectList<Line> Lines { get; } = new PositionedObjectList<Line>();

        ShapeBase[] All() =>
            AxisAlignedRectangles.Cast<ShapeBase>().Concat(Circles).Concat(Polygons).Concat(Lines).ToArray();

        public bool Visible
        {
            set { foreach (var shape in All()) shape.Visible = value; }
        }

        public void AddToManagers() => AddToManagers(null);

        public void AddToManagers(Layer layer)
        {
            foreach (var shape in All()) ShapeManager.AddToLayer(shape, layer);
        }

        /// <summary>Takes the shapes out of the manager; clearAssets also empties the collection.</summary>
        public void RemoveFromManagers(bool clearAssets)
        {
            foreach (var shape in All())
            {
                if (clearAssets) ShapeManager.RemoveShape(shape);
                else ShapeManager.RemoveOneWay(shape);
            }
            if (clearAssets) { AxisAlignedRectangles.Clear(); Circles.Clear(); Polygons.Clear(); Lines.Clear(); }
        }

        public void MakeOneWay()
        {
            AxisAlignedRectangles.MakeOneWay(); Circles.MakeOneWay(); Polygons.MakeOneWay(); Lines.MakeOneWay();
        }

        /// <summary>Reads a .shcx file (see the top of this file); a missing file gives an empty collection.</summary>
        internal static ShapeCollection FromFile(string assetName)
        {
            var collection = new ShapeCollection();
            string file = Content.ContentLoader.ResolvePath(assetName, ".shcx");
            if (file == null) return collection;
            foreach (var element in XDocument.Load(file).Root.Elements())
            {
                float Get(string name) => float.Parse((string)element.Attribute(name) ?? "0", CultureInfo.InvariantCulture);
                ShapeBase shape;
                switch (element.Name.LocalName)
                {
                    case "AxisAlignedRectangle":
                        var rectangle = new AxisAlignedRectangle(Get("ScaleX"), Get("ScaleY"));
                        collection.AxisAlignedRectangles.Add(rectangle);
                        shape = rectangle;
                        break;
                    case "Circle":
                        var circle = new Circle { Radius = Get("Radius") };
                        collection.Circles.Add(circle);
                        shape = circle;
                        break;
                    case "Polygon":
                        var polygon = new Polygon
                        {
                            Points = ((string)element.Attribute("Points") ?? "").Split(' ', System.StringSplitOptions.RemoveEmptyEntries)
                                .Select(p => p.Split(',')).Select(xy => new Point(
                                    double.Parse(xy[0], CultureInfo.InvariantCulture), double.Parse(xy[1], CultureInfo.InvariantCulture))).ToArray()
                        };
                        collection.Polygons.Add(polygon);
                        shape = polygon;
                        break;
                    case "Line":
                        var line = new Line();
                        line.SetFromAbsoluteEndpoints(new Vector3(Get("X1"), Get("Y1"), 0), new Vector3(Get("X2"), Get("Y2"), 0));
                        collection.Lines.Add(line);
                        shape = line;
                        break;
                    default:
                        continue;
                }
                if (!(shape is Line)) shape.Position = new Vector3(Get("X"), Get("Y"), Get("Z"));
                shape.Name = (string)element.Attribute("Name");
                shape.SetVisibleFlag(true);
            }
            return collection;
        }
    }
}

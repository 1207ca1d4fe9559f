// Stand-ins for AutoCAD namespaces that the plug-in imports and calls nothing of: one empty type
// each, so that its using lines compile. Point3d is the position of a new block reference.
namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z) { }
    }
}

namespace Autodesk.AutoCAD.Colors { public class Placeholder { } }

namespace Autodesk.AutoCAD.ExtensionLoader { public class Placeholder { } }

namespace Autodesk.AutoCAD.Windows { public class Placeholder { } }

namespace Autodesk.Windows { public class Placeholder { } }

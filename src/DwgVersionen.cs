/*
 * Gives release-named shortcuts to four DwgVersion enum values and gathers them into one list.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;
static class DwgVersionen
{
  public static DwgVersion AutoCAD_2000
  {
    get { return DwgVersion.AC1015; }
  }

  public static DwgVersion AutoCAD_2004
  {
    get { return DwgVersion.AC1800; }
  }

  public static DwgVersion AutoCAD_2007
  {
    get { return DwgVersion.AC1021; }
  }

  public static DwgVersion AutoCAD_2010
  {
    get { return DwgVersion.AC1024; }
  }

  /// <summary>
  /// Each read builds a fresh list, so callers may change it without affecting other callers.
  /// </summary>
  public static List<DwgVersion> DwgVersions
  {
    get
    {
      // Index 0 is AutoCAD_2000 and index 3 is AutoCAD_2010.
      return new List<DwgVersion>()
        {
          DwgVersionen.AutoCAD_2000,
          DwgVersionen.AutoCAD_2004,
          DwgVersionen.AutoCAD_2007,
          DwgVersionen.AutoCAD_2010
      };
    }
  }
}

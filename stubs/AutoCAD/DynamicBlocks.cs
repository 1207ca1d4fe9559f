// Stand-in for AutoCAD's dynamic block objects, in the namespace that the plug-in imports for them:
// the evaluation graph of a dynamic block and its visibility parameter with the states.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Internal.DatabaseServices
{
    public class EvalGraph : DBObject
    {
        private readonly DBObject[] _nodes;

        internal EvalGraph(params DBObject[] nodes) { _nodes = nodes; }

        public int[] GetAllNodes() => Enumerable.Range(0, _nodes.Length).ToArray();

        public DBObject GetNode(uint nodeId, OpenMode mode, Transaction transaction) => _nodes[nodeId];
    }

    public class Block1PointParameter : DBObject
    {
        public BlockParameterPropertyDescriptorCollection PropertyDescription { get; } = new BlockParameterPropertyDescriptorCollection();
    }

    /// <summary>Its RX class is AcDbBlockVisibilityParameter.</summary>
    internal class BlockVisibilityParameter : Block1PointParameter
    {
        internal const string PropertyName = "Sichtbarkeit1";

        internal BlockVisibilityParameter(string[] states)
        {
            PropertyDescription.Add(new BlockParameterPropertyDescriptor(PropertyName, states));
        }
    }

    public class BlockParameterPropertyDescriptorCollection : List<BlockParameterPropertyDescriptor>
    {
    }

    public class BlockParameterPropertyDescriptor
    {
        internal BlockParameterPropertyDescriptor(string name, Array valueSetValues)
        {
            Name = name;
            ValueSetValues = valueSetValues;
        }

        public string Name { get; }

        public Array ValueSetValues { get; }
    }
}
